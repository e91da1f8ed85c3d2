/*
 * Defines the ReceivedCheques view, which lists cheque details from Cheque with a computed row
 * number, and builds a supervisory report table on top of that view.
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
    public class ReceivedChequeSeeder : ViewReportItemSeeder
    {
        public ReceivedChequeSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder, ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder, ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder) { }

        public override string GetDbObjectName() => "ReceivedCheques";

        /// <summary>
        /// row_number numbers all Cheque rows with the newest Date first and DateServer breaking
        /// ties, so Row 1 is the latest cheque. Filtering the view afterwards can leave gaps in
        /// Row.
        /// </summary>
        protected override string GetViewQuery() =>
            @"SELECT row_number() over(order by Date desc, DateServer desc) as Row, ReceiveDate, DueDate, CustomerCode, Counterparty, BankName, BranchName, AccountNumber, ChequeSerial,
                     Description, ChequePrice, Status, ChequeReturnedStatus, UserName, Comment
              FROM Cheque";

        /// <summary>
        /// Passes the ReceivedCheques group, a title and 30 to the table factory. The headers
        /// follow the view's column order, starting with Row.
        /// </summary>
        protected override ReportItem GetReportItem() =>
            ReportItemFactory.MakeSupervisoryReportTable(ReceivedCheques,
                "فهرست چک های دریافتی روزانه",
                30,
                Row, ReceiveDate, DueDate, CustomerCode, Counterparty, BankName, BranchName, AccountNumber, ChequeSerial, Description, ChequePrice, Status, ChequeReturnedStatus, UserName, Comment);
    }
}
