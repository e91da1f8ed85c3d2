/*
 * Entity for one report item in a group: the database object it reads, an optional parts object,
 * its item type, and its headers, chart data sets, actions and parts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportItem : BaseModel
    {
        [Required, MaxLength(100)]
        public String Name { get; set; }
        [Required, MaxLength(100)]
        public String Title { get; set; }
        [Required, MaxLength(100)]
        public String DbObjectName { get; set; }
        public String PartsDbObjectName { get; set; }
        public int DbObjectType { get; set; }
        public Boolean HasSupervisory { get; set; }
        public int Order { get; set; }
        [DefaultValue(true)]
        public Boolean IsActive { get; set; } = true;

        public int ReportGroupId { get; set; }
        public ReportGroup ReportGroup { get; set; }
        public int ReportItemTypeId { get; set; }
        public ReportItemType ReportItemType { get; set; }

        public ICollection<ReportItemHeader> ReportItemHeaders { get; set; }
        public ICollection<ReportChartDataSet> ReportChartDataSets { get; set; }
        public ICollection<ReportAction> ReportActions { get; set; }
        public ICollection<ReportPart> ReportParts { get; set; }

        /// <summary>
        /// Reads through the ReportItemType navigation, so that property must be loaded first or
        /// this throws. A PresentType of 0 gives true.
        /// </summary>
        public bool IsSingleSet() {
            return this.ReportItemType.PresentType == 0;
        }
        public bool IsViewReport()
        {
            // DbObjectType 0 gives true. The seeders pass 1 for function-backed items, which gives
            // false here.
            return DbObjectType == 0;
        }
        public bool HasParts() {
            // Null, empty or whitespace-only names give false; for example, "  " trims to length
            // 0.
            return PartsDbObjectName != null && PartsDbObjectName.Trim().Length > 0;
        }
    }
}
