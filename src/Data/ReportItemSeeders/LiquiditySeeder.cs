/*
 * Registers the liquidity report on a database function, dropped and recreated by the inherited
 * MakeDbObject from CreateFunctions.Liquidity. Unlike the customer seeders, GetReportItem uses the
 * plain MakeReportItem with a Row12 item type rather than a table.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class LiquiditySeeder : FunctionReportItemSeeder
    {
        public LiquiditySeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.Liquidity;
        }
        protected override string GetCreateFunctionQuery()
        {
            return CreateFunctions.Liquidity;
        }
        protected override ReportItem GetReportItem()
        {
            // The numbers 10 and 1 come before thirteen liquidity header items: chest, cheque,
            // bank, moeen, visitor, worker and store sums, then Darayi and the total. The Total
            // item is last in the list.
            return ReportItemFactory.MakeReportItem(ReportItemNames.Liquidity, ItemTypesSeeder.Items.Row12,
                ReportGroupsSeeder.Items.Liquidity, 10, 1,
                ReportHeadersSeeder.Items.LiquidityChestRemain, 
                ReportHeadersSeeder.Items.LiquidityReceivedChequesSum, 
                ReportHeadersSeeder.Items.LiquidityPaymentChequesSum, 
                ReportHeadersSeeder.Items.LiquidityBanksRemain,
                ReportHeadersSeeder.Items.LiquidityBedMoeensSum,
                ReportHeadersSeeder.Items.LiquidityBesMoeensSum, 
                ReportHeadersSeeder.Items.LiquidityBedVisitorsSum, 
                ReportHeadersSeeder.Items.LiquidityBesVisitorsSum, 
                ReportHeadersSeeder.Items.LiquidityBedWorkersSum,
                ReportHeadersSeeder.Items.LiquidityBesWorkersSum,
                ReportHeadersSeeder.Items.LiquidityStoresSum,
                ReportHeadersSeeder.Items.LiquidityDarayi,
                ReportHeadersSeeder.Items.LiquidityTotal) ;
        }
    }
}
