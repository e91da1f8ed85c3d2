/*
 * Entity for a reusable report filter: name, title, an optional view and dependent filter, options
 * text, a comparison operator and a filter type. Groups attach it through ReportGroupFilter rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using DaldaRel.Data.Models.DTO;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportFilter : BaseModel
    {
        [Required, MaxLength(100)]
        public String Name { get; set; }
        [Required, MaxLength(100)]
        public String Title { get; set; }
        public String ViewName { get; set; }
        public String DependentFilterName { get; set; }
        public String Options { get; set; }
        public Boolean Required { get; set; }
        /// <summary>
        /// A newly constructed filter compares with EQ until a different operator is set.
        /// </summary>
        public ReportQueryFilter.QueryOperator Operator { get; set; } = ReportQueryFilter.QueryOperator.EQ;
        public int Order { get; set; }
        [DefaultValue(true)]
        public Boolean IsActive { get; set; } = true;

        public int ReportFilterTypeId { get; set; }
        public ReportFilterType ReportFilterType { get; set; }
        public virtual ICollection<ReportGroupFilter> ReportGroupFilter { get; set; }
    }
}
