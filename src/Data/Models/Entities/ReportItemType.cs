/*
 * Entity for a report item type (name, order, layout span, chart type and presentation mode), plus
 * shared item-type and chart-type name constants read from string resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportItemType : BaseModel
    {
        [Required, MaxLength(100)]
        public String Name { get; set; }
        public int Order { get; set; }
        [Range(1,12)]
        public int SpanSize { get; set; }
        public Boolean HasStaticLabels { get; set; }
        public String ChartType { get; set; }
        [Range(0,2)]
        public int PresentType  { get; set; }

        public ICollection<ReportItem> ReportItems { get; set; }

        /// <summary>
        /// Static, so Entity Framework does not map these as columns. They are read once from
        /// Strings when the type is first used.
        /// </summary>
        public static readonly String TYPE_TABLE = Strings.ReportItemType_Table;
        public static readonly String TYPE_CHART = Strings.ReportItemType_Chart;
        public static readonly String TYPE_ROW = Strings.ReportItemType_Row;
        public static readonly String TYPE_MAP = Strings.ReportItemType_Map;


        public static readonly String PIE_CHART = Strings.ChartType_Pie;
        public static readonly String LINE_CHART = Strings.ChartType_Line;
        public static readonly String BAR_CHART = Strings.ChartType_Bar;
        public static readonly String DOUGHNUT_CHART = Strings.ChartType_Doughnut;

    }
}
