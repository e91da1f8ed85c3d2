/*
 * Defines the accept-pre-invoice action as a stored-procedure action, together with the single
 * report action row that exposes it on the pre-invoice list.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;

    public class AcceptPreInvoiceSeeder : ProcActionSeeder
    {
        public AcceptPreInvoiceSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder)
        {
        }

        protected override ReportActionsSeeder.Items GetActionItem()
        {
            return ReportActionsSeeder.Items.AcceptPreInvoice;
        }

        protected override string GetDeclareQuery()
        {
            // GetDbObjectName resolves to ProcActionSeeder's version here. The name placed between
            // the create and register fragments is therefore ProcTemplateName followed by
            // AcceptPreInvoice.
            return $@"{CreateProcObjectsQuery}{GetDbObjectName()}{RegisterProcObjectsQuery}";
        }

        protected override ReportAction GetReportItem()
        {
            // Binds to the MakeAction overload that takes header enums and a flag. The result has
            // dbObjectType 0 and no action inputs.
            return this.MakeAction(ReportGroupsSeeder.Items.PreInvoiceList, "تنفیذ و صدور پیش فاکتور", ReportHeadersSeeder.Items.PreInvoiceId, ReportHeadersSeeder.Items.PreInvoiceCanAccept, ReportAction.NeedPortalIdFlag);
        }
    }
}
