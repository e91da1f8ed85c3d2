/*
 * Declares the pre-invoice details view action. Its declare query joins the template query, this
 * action's object name and the select query.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;

    public class ShowPreInvoiceDetailsSeeder : ViewActionSeeder
    {
        public ShowPreInvoiceDetailsSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder)
        {
        }

        /// <summary>
        /// Overrides BaseActionSeeder's default of true. In ProcActionSeeder.MakeDbObject, a false
        /// result skips running GetDeclareQuery.
        /// </summary>
        public override bool IsEnable()
        {
            return false;
        }

        protected override ReportActionsSeeder.Items GetActionItem()
        {
            return ReportActionsSeeder.Items.ShowPreInvoiceDetails;
        }

        protected override string GetDeclareQuery()
        {
            return $@"{DeclareProcTemplateQuery}{this.GetDbObjectName()}{SelectProcObjectsQuery}";
        }

        protected override ReportAction GetReportItem()
        {
            // Passes only the id header, with no activation header.
            return this.MakeViewAction(ReportGroupsSeeder.Items.PreInvoiceList, "نمایش اقلام پیش فاکتور", ReportHeadersSeeder.Items.PreInvoiceId);
        }
    }

}
