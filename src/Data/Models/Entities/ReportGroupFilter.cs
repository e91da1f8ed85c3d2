/*
 * Join entity that places a ReportFilter in a ReportGroup with its own order, class list, default
 * value and required flag. This lets one filter be set up differently in each group.
 */
using System;
using System.ComponentModel;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportGroupFilter : BaseModel
    {
        public int Order { get; set; }
        public int ReportFilterId { get; set; }
        public String ClassList { get; set; }
        public String DefaultValue { get; set; }
        public Boolean Required { get; set; }
        public ReportFilter ReportFilter { get; set; }
        public int ReportGroupId { get; set; }
        public ReportGroup ReportGroup { get; set; }
        [DefaultValue(true)]
        public Boolean IsActive { get; set; } = true;
    }
}
