/*
 * Entity whose properties mirror chart.js data-set style options, one row per named style.
 */
namespace DaldaRel.Data.Models.Entities
{
    /// <summary>
    /// chart.js data-set style.
    /// </summary>
    public class ReportChartStyle : BaseModel
    {
        /// <summary>
        /// ChartStylesSeeder matches rows on this, so it is unique per seeded style.
        /// </summary>
        public string Name { get; set; }
        public bool Fill { get; set; }
        public string BackgroundColor { get; set; }
        public string BorderColor { get; set; }
        public int BorderWidth { get; set; }
        /// <summary>
        /// This is the only numeric option ChartStylesSeeder leaves unset, so seeded styles keep 0.
        /// </summary>
        public float BorderDashOffset { get; set; }
        public string PointBackgroundColor { get; set; }
        public string PointBorderColor { get; set; }
        public string PointHoverBackgroundColor { get; set; }
        public int PointBorderWidth { get; set; }
        public int PointHoverRadius { get; set; }
        public int PointHoverBorderWidth { get; set; }
        public int PointRadius { get; set; }
    }
}
