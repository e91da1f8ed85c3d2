/*
 * Defines the reject-pre-invoice action as a stored-procedure action, together with its report
 * action row on the pre-invoice list.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;

    public class RejectPreInvoiceSeeder : ProcActionSeeder
    {
        public RejectPreInvoiceSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder)
        {
        }

        protected override ReportActionsSeeder.Items GetActionItem()
        {
            return ReportActionsSeeder.Items.RejectPreInvoice;
        }

        protected override string GetDeclareQuery()
        {
            // Uses ProcActionSeeder's GetDbObjectName. The object name is placed between the
            // create fragment and the reject fragment.
            return $@"{CreateProcObjectsQuery}{GetDbObjectName()}{RejectProcObjectsQuery}";
        }

        protected override ReportAction GetReportItem()
        {
            // Binds to the header-enum MakeAction overload, carrying the can-reject activation
            // header and the portal-id flag. No inputs are attached.
            return this.MakeAction(ReportGroupsSeeder.Items.PreInvoiceList, "ردیف پیش فاکتور", ReportHeadersSeeder.Items.PreInvoiceId, ReportHeadersSeeder.Items.PreInvoiceCanReject, ReportAction.NeedPortalIdFlag);
        }
    }

}
