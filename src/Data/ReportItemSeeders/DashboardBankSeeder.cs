/*
 * Seeds the dashboard's pie chart item on a database view. GetReportItem builds the ReportItem by
 * hand instead of through ReportItemFactory, so the chart type, group, order and data sets are all
 * set right here. The view name is reused for Name and DbObjectName.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class DashboardBankSeeder : ViewReportItemSeeder
    {
        public DashboardBankSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.Dashboard.DashboardBank;
        }
        protected override string GetViewQuery()
        {
            return CreateViews.Dashboard.DashboardBank;
        }
        protected override ReportItem GetReportItem()
        {
            // Order 2 places this item between the sale chart (Order 1) and the top beds chart
            // (Order 3). Unlike the function-based dashboard seeders, this one leaves DbObjectType
            // unset.
            return new ReportItem
            {
                Title = ReportItemNames.Dashboard.Sarmayeh,
                Name = DbObjectNames.Dashboard.DashboardBank,
                DbObjectName = GetDbObjectName(),
                Order = 2,
                ReportItemType = ItemTypesSeeder.GetItem(ItemTypesSeeder.Items.Chart4PieSectioned),
                ReportGroup = ReportGroupsSeeder.GetItem(ReportGroupsSeeder.Items.Dashboard),
                ReportChartDataSets = new List<ReportChartDataSet>
                {
                    new ReportChartDataSet
                    {
                        // Two data sets are defined, each labeled with a header item's
                        // description. Both use price formatting and the RandomColor style.
                        Label = ReportHeadersSeeder.Items.BalanceCredit.GetDescription(),
                        NeedPriceFormat = true,
                        ReportChartStyle = ChartStylesSeeder.GetItem(ChartStylesSeeder.Items.RandomColor)
                    },
                    new ReportChartDataSet
                    {
                        Label = ReportHeadersSeeder.Items.BalanceDebt.GetDescription(),
                        NeedPriceFormat = true,
                        ReportChartStyle = ChartStylesSeeder.GetItem(ChartStylesSeeder.Items.RandomColor)
                    }
                }
            };
        }
    }
}
