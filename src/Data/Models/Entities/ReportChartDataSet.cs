/*
 * Entity for one chart data set of a report item: its label, whether that label is dynamic,
 * whether its values need price formatting, and the chart style it uses.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportChartDataSet: BaseModel
    {
        [Required, MaxLength(100)]
        public String Label { get; set; }
        public Boolean HasDynamicLabel { get; set; }
        public Boolean NeedPriceFormat { get; set; }
        [DefaultValue(true)]
        public Boolean IsActive { get; set; } = true;

        public int ReportChartStyleId { get; set; }
        public ReportChartStyle ReportChartStyle { get; set; }

        public int ReportItemId { get; set; }
        public ReportItem ReportItem { get; set; }
    }
}
