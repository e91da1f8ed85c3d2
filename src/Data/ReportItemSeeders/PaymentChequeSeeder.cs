/*
 * Registers the payment cheques report on a database view. GetReportItem uses MakeReportTable,
 * whose parameters put the report group first and the report name second, the reverse of
 * MakeReportItem.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class PaymentChequeSeeder : ViewReportItemSeeder
    {
        public PaymentChequeSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.PaymentCheques;
        }
        protected override string GetViewQuery()
        {
            return CreateViews.PaymentCheques;
        }
        protected override ReportItem GetReportItem()
        {
            // Passes the number 40, then twelve header items that begin with Row and end with
            // UserName and Comment. The cheque price comes right after the description.
            return ReportItemFactory.MakeReportTable(ReportGroupsSeeder.Items.PaymentCheques, ReportItemNames.PaymentCheques, 40,
                ReportHeadersSeeder.Items.Row, ReportHeadersSeeder.Items.PayDate, ReportHeadersSeeder.Items.DueDate,
                ReportHeadersSeeder.Items.Counterparty, ReportHeadersSeeder.Items.BankName, ReportHeadersSeeder.Items.AccountNumber,
                ReportHeadersSeeder.Items.ChequeSerial, ReportHeadersSeeder.Items.Status, 
                ReportHeadersSeeder.Items.Description, ReportHeadersSeeder.Items.ChequePrice, ReportHeadersSeeder.Items.UserName,
                ReportHeadersSeeder.Items.Comment);
        }
    }
}
