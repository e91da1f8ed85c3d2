/*
 * Registers the pre-invoice list report on a database view. GetReportItem uses the supervisory
 * table variant, taking the group before the name, to describe a table of pre-invoices with their
 * acceptance fields.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class PreInvoiceListSeeder : ViewReportItemSeeder
    {
        public PreInvoiceListSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.PreInvoiceList;
        }
        protected override string GetViewQuery()
        {
            return CreateViews.PreInvoiceList;
        }
        protected override ReportItem GetReportItem()
        {
            // Passes the number 10, then nine header items. The customer's remaining balance sits
            // beside the pre-invoice total, and the can-accept and can-reject items come last.
            return ReportItemFactory.MakeSupervisoryReportTable(ReportGroupsSeeder.Items.PreInvoiceList,
                ReportItemNames.PreInvoiceList, 10, ReportHeadersSeeder.Items.PreInvoiceId,
                ReportHeadersSeeder.Items.PreInvoiceSaleAccept, ReportHeadersSeeder.Items.VisitorName,
                ReportHeadersSeeder.Items.CustomerName, ReportHeadersSeeder.Items.CustomerRemain,
                ReportHeadersSeeder.Items.PreInvoiceDate, ReportHeadersSeeder.Items.PreInvoiceTotal,
                ReportHeadersSeeder.Items.PreInvoiceCanAccept, ReportHeadersSeeder.Items.PreInvoiceCanReject);
        }
    }
}
