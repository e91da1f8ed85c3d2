/*
 * Registers the payment list report on a database view and describes a table built by
 * MakeReportTable, with the report group before the report name.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class PaymentListSeeder : ViewReportItemSeeder
    {
        public PaymentListSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.PaymentList;
        }
        protected override string GetViewQuery()
        {
            return CreateViews.PaymentList;
        }
        protected override ReportItem GetReportItem()
        {
            // Passes the number 20, then eleven header items. The total price comes before the
            // cash, remittance, POS and cheque amounts, and the cheque count follows the cheque
            // price.
            return ReportItemFactory.MakeReportTable(ReportGroupsSeeder.Items.PaymentList, ReportItemNames.PaymentList, 20,
                ReportHeadersSeeder.Items.Date, ReportHeadersSeeder.Items.ReceiptCode,
                ReportHeadersSeeder.Items.Counterparty, ReportHeadersSeeder.Items.TotalPrice,
                ReportHeadersSeeder.Items.CashPrice, ReportHeadersSeeder.Items.RemittancePrice,
                ReportHeadersSeeder.Items.POSPrice, ReportHeadersSeeder.Items.ChequePrice,
                ReportHeadersSeeder.Items.ChequeCount, ReportHeadersSeeder.Items.Description,
                ReportHeadersSeeder.Items.UserName);
        }
    }
}
