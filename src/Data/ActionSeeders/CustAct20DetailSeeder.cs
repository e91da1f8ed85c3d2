/*
 * Registers the CustAct20Detail view action under the customer-activity report group. Its database
 * object is declared with the shared ViewProcDeclare query.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;

    public class CustAct20DetailSeeder : ViewActionSeeder
    {
        public CustAct20DetailSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder)
        {
        }

        protected override ReportActionsSeeder.Items GetActionItem()
        {
            return ReportActionsSeeder.Items.CustAct20Detail;
        }

        protected override string GetDeclareQuery()
        {
            return ViewProcDeclare;
        }

        protected override ReportAction GetReportItem()
        {
            // Builds the row from the CustActNumber id header and the CustActIs20 activation
            // header. The CustActSellDetail group name is passed as a string.
            return this.MakeViewAction(ReportGroupsSeeder.Items.CustomerActivity, "جزئیات عملکرد مشتری در حوزه فروش ترجیحی", ReportHeadersSeeder.Items.CustActNumber, ReportHeadersSeeder.Items.CustActIs20, ReportGroupsSeeder.Items.CustActSellDetail.ToString());
        }
    }

}
