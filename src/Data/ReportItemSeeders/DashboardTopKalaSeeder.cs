/*
 * Seeds the dashboard's bar chart of top kala on a database function, recreated through the
 * inherited MakeDbObject. GetReportItem builds a ReportItem with one data set that, unlike the
 * other dashboard charts, turns on dynamic labels instead of price formatting.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class DashboardTopKalaSeeder : FunctionReportItemSeeder
    {
        public DashboardTopKalaSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.Dashboard.DashboardTopKala;
        }
        protected override string GetCreateFunctionQuery()
        {
            return CreateFunctions.Dashboard.DashboardTopKala;
        }
        protected override ReportItem GetReportItem()
        {
            // Order 4 makes this the last of the dashboard seeders. The Chart12Bar type differs
            // from the Chart8Bar used by the top beds chart.
            return new ReportItem
            {
                Title = ReportItemNames.Dashboard.TopKala,
                Name = DbObjectNames.Dashboard.DashboardTopKala,
                DbObjectName = GetDbObjectName(),
                Order = 4,
                ReportItemType = ItemTypesSeeder.GetItem(ItemTypesSeeder.Items.Chart12Bar),
                DbObjectType = 1,
                ReportGroup = ReportGroupsSeeder.GetItem(ReportGroupsSeeder.Items.Dashboard),
                ReportChartDataSets = new List<ReportChartDataSet>
                {
                    new ReportChartDataSet
                    {
                        // HasDynamicLabel is set and NeedPriceFormat is not, so this is the only
                        // dashboard data set here without price formatting. It is drawn with the
                        // OrdinalColorWhiteBoarder style.
                        Label = ReportItemNames.Dashboard.TopKala,
                        HasDynamicLabel = true,
                        ReportChartStyle = ChartStylesSeeder.GetItem(ChartStylesSeeder
                            .Items.OrdinalColorWhiteBoarder)
                    }
                }
            };
        }
    }
}
