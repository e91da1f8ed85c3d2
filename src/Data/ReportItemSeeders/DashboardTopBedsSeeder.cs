/*
 * Seeds the dashboard's bar chart of top beds on a database function, which is dropped and
 * recreated through the inherited MakeDbObject. GetReportItem builds the ReportItem by hand, with
 * a single price-formatted data set.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class DashboardTopBedsSeeder : FunctionReportItemSeeder
    {
        public DashboardTopBedsSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.Dashboard.DashboardTopBeds;
        }
        protected override string GetCreateFunctionQuery()
        {
            return CreateFunctions.Dashboard.DashboardTopBeds;
        }
        protected override ReportItem GetReportItem()
        {
            // Order 3 places this chart after the sale and bank items. DbObjectType 1 matches the
            // other function-based dashboard seeders.
            return new ReportItem
            {
                Title = ReportItemNames.Dashboard.TopBeds,
                Name = DbObjectNames.Dashboard.DashboardTopBeds,
                DbObjectName = GetDbObjectName(),
                Order = 3,
                ReportItemType = ItemTypesSeeder.GetItem(ItemTypesSeeder.Items.Chart8Bar),
                DbObjectType = 1,
                ReportGroup = ReportGroupsSeeder.GetItem(ReportGroupsSeeder.Items.Dashboard),
                ReportChartDataSets = new List<ReportChartDataSet>
                {
                    new ReportChartDataSet
                    {
                        // The label reuses the report title, ReportItemNames.Dashboard.TopBeds,
                        // rather than a header item description as the sale and bank charts do.
                        Label = ReportItemNames.Dashboard.TopBeds,
                        NeedPriceFormat = true,
                        ReportChartStyle = ChartStylesSeeder.GetItem(ChartStylesSeeder.Items.Default)
                    }
                }
            };
        }
    }
}
