/*
 * Join entity that places a ReportHeader on a ReportItem, with its own display order and active
 * flag.
 */
using System;
using System.ComponentModel;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportItemHeader: BaseModel
    {
        public int Order { get; set; }
        [DefaultValue(true)]
        public Boolean IsActive { get; set; } = true;

        public int ReportItemId { get; set; }
        public ReportItem ReportItem { get; set; }
        public int ReportHeaderId { get; set; }
        public ReportHeader ReportHeader { get; set; }
    }
}
