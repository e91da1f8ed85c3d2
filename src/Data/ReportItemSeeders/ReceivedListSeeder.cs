/*
 * Defines the RecivedLists view over ReceiveList rows, each a receipt with totals split into cash,
 * remittance, POS and cheque amounts and counts, and builds a supervisory report table that shows
 * them.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Repository;
using static DaldaRel.Data.ChartStylesSeeder.Items;
using static DaldaRel.Data.ItemTypesSeeder.Items;
using static DaldaRel.Data.ReportGroupsSeeder.Items;
using static DaldaRel.Data.ReportHeadersSeeder.Items;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class ReceivedListSeeder : ViewReportItemSeeder
    {
        public ReceivedListSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder, ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder, ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder) { }

        public override string GetDbObjectName() => "RecivedLists";

        /// <summary>
        /// Date passes through the database function FormatDateG2J and is cast to nvarchar(10), so
        /// at most ten characters of its result reach the report. DateServer is returned unchanged.
        /// </summary>
        protected override string GetViewQuery() =>
            @"SELECT cast (FormatDateG2J(date) as nvarchar(10)) as Date, DateServer,ReciptCode ,Counterparty , TotalPrice , CashPrice , RemittacePrice ,POSPrice , ChequePrice , RemittaceCount ,POSCount , ChequeCount , RialDiscount , SalePriceAfterDiscount,Description, UserName
              FROM ReceiveList";

        /// <summary>
        /// Passes the ReceivedList group, the title and 10 to the table factory, followed by the
        /// headers in display order.
        /// </summary>
        protected override ReportItem GetReportItem() =>
            ReportItemFactory.MakeSupervisoryReportTable(ReceivedList,
                "فهرست دریافتی روزانه",
                10,
                Date, DateServer, ReceiptCode, Counterparty, TotalPrice, CashPrice, RemittancePrice, POSPrice, ChequePrice, RemittanceCount, POSCount, ChequeCount, RialDiscount, Description, UserName);
    }
}
