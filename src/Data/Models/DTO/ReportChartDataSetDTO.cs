/*
 * Flattens a stored chart data set and its chart style into one object of plain values. The
 * constructor is the only place these values come from: the label and the two flags are read from
 * the data set itself, and every styling value is read from its ReportChartStyle. The result holds
 * values, not references to the entities.
 */
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportChartDataSetDTO
    {
        public string Label { get; set; }

        public string Name { get; set; }
        public bool Fill { get; set; }
        public string BackgroundColor { get; set; }
        public string BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public float BorderDashOffset { get; set; }
        public string PointBackgroundColor { get; set; }
        public string PointBorderColor { get; set; }
        public string PointHoverBackgroundColor { get; set; }
        public int PointBorderWidth { get; set; }
        public int PointHoverRadius { get; set; }
        public int PointHoverBorderWidth { get; set; }
        public int PointRadius { get; set; }
        public bool HasDynamicLabel { get; set; }
        public bool NeedPriceFormat { get; set; }

        /// <summary>
        /// The data set must arrive with ReportChartStyle loaded; if the style is null, the first
        /// style read throws NullReferenceException after Label and the two flags are already set.
        /// </summary>
        public ReportChartDataSetDTO(ReportChartDataSet reportDataSet)
        {
            Label = reportDataSet.Label;
            HasDynamicLabel = reportDataSet.HasDynamicLabel;
            NeedPriceFormat = reportDataSet.NeedPriceFormat;
            // From here on, each property is copied from the style property of the same name, with
            // no conversion.
            Name = reportDataSet.ReportChartStyle.Name;
            Fill = reportDataSet.ReportChartStyle.Fill;
            BackgroundColor = reportDataSet.ReportChartStyle.BackgroundColor;
            BorderColor = reportDataSet.ReportChartStyle.BorderColor;
            BorderWidth = reportDataSet.ReportChartStyle.BorderWidth;
            BorderDashOffset = reportDataSet.ReportChartStyle.BorderDashOffset;
            PointBackgroundColor = reportDataSet.ReportChartStyle.PointBackgroundColor;
            PointBorderColor = reportDataSet.ReportChartStyle.PointBorderColor;
            PointHoverBackgroundColor = reportDataSet.ReportChartStyle.PointHoverBackgroundColor;
            PointBorderWidth = reportDataSet.ReportChartStyle.PointBorderWidth;
            PointHoverRadius = reportDataSet.ReportChartStyle.PointHoverRadius;
            PointHoverBorderWidth = reportDataSet.ReportChartStyle.PointHoverBorderWidth;
            PointRadius = reportDataSet.ReportChartStyle.PointRadius;
        }
    }
}
