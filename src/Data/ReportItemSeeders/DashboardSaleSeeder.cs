/*
 * Seeds the dashboard's line chart item on a database function. MakeDbObject, inherited from
 * FunctionReportItemSeeder, drops and recreates the function from
 * CreateFunctions.Dashboard.DashboardSale. GetReportItem then builds the ReportItem directly, with
 * one price-formatted data set.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class DashboardSaleSeeder : FunctionReportItemSeeder
    {
        public DashboardSaleSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.Dashboard.DashboardSale;
        }
        protected override string GetCreateFunctionQuery()
        {
            return CreateFunctions.Dashboard.DashboardSale;
        }
        protected override ReportItem GetReportItem()
        {
            // Order 1 puts this chart first among the dashboard seeders, which use Orders 1 to 4.
            // DbObjectType is set to 1 here, as in the other function-based dashboard seeders and
            // unlike the view-based DashboardBank.
            return new ReportItem
            {
                Title = ReportItemNames.Dashboard.NetSaleDaily30,
                Name = DbObjectNames.Dashboard.DashboardSale,
                DbObjectName = GetDbObjectName(),
                Order = 1,
                DbObjectType = 1,
                ReportItemType = ItemTypesSeeder.GetItem(ItemTypesSeeder.Items.Chart12Line),
                ReportGroup = ReportGroupsSeeder.GetItem(ReportGroupsSeeder.Items.Dashboard),
                ReportChartDataSets = new List<ReportChartDataSet>
                {
                    new ReportChartDataSet
                    {
                        // The only data set takes its label from the DayString header description
                        // and uses the SignedPrice style.
                        Label = ReportHeadersSeeder.Items.DayString.GetDescription(),
                        NeedPriceFormat = true,
                        ReportChartStyle = ChartStylesSeeder.GetItem(ChartStylesSeeder.Items.SignedPrice)
                    }
                }
            };
        }
    }
}
