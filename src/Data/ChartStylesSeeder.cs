/*
 * Seeds chart.js data-set styles and hands stored ones to other seeders by Items member. Every
 * seed is built by one factory, so all styles share the same widths and radii.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data
{
    /// <summary>
    /// One chart.js data-set style per Items member, matched by Name.
    /// </summary>
    public class ChartStylesSeeder : BaseSeeder<ReportChartStyle>
    {
        public enum Items
        {
            Default,
            RandomColor,
            SignedPrice,
            OrdinalColorWhiteBoarder
        }

        public ChartStylesSeeder(AdminContext context) : base(context)
        {
        }

        public override List<ReportChartStyle> GetSeeds()
        {
            return new List<ReportChartStyle>()
            {
                Make(Items.Default, "rgba(54, 162, 235, 0.2)", "rgba(54, 162, 235, 1)"),
                // The client picks a colour per point for the random style.
                Make(Items.RandomColor, "random", "random"),
                Make(Items.SignedPrice, "rgba(75, 192, 192, 0.2)", "rgba(75, 192, 192, 1)", fill: true),
                Make(Items.OrdinalColorWhiteBoarder, "ordinal", "#ffffff"),
            };
        }

        /// <summary>
        /// The border colour is reused for the point fill and point border, and the background for
        /// the hover fill. For example, Default gets PointBackgroundColor rgba(54, 162, 235, 1) and
        /// PointHoverBackgroundColor rgba(54, 162, 235, 0.2). BorderDashOffset is not set, so it
        /// stays 0.
        /// </summary>
        private static ReportChartStyle Make(Items item, string background, string border, bool fill = false)
        {
            return new ReportChartStyle()
            {
                Name = item.ToString(), Fill = fill, BackgroundColor = background, BorderColor = border, BorderWidth = 1,
                PointBackgroundColor = border, PointBorderColor = border, PointHoverBackgroundColor = background,
                PointBorderWidth = 1, PointHoverRadius = 5, PointHoverBorderWidth = 2, PointRadius = 3
            };
        }

        protected override bool ItemIsEqual(ReportChartStyle item1, ReportChartStyle item2)
        {
            // ItemIsUpdated is not overridden, so colour changes made here reach only rows that
            // are not stored yet.
            return item1.Name == item2.Name;
        }

        public ReportChartStyle GetItem(Items style)
        {
            // Returns null until Seed has stored the style.
            return GetItem(new ReportChartStyle() { Name = style.ToString() });
        }
    }
}
