/*
 * Registers the CustAct17Detail view action under the customer-activity report group. Its database
 * object is declared with the shared ViewProcDeclare query.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;

    public class CustAct17DetailSeeder : ViewActionSeeder
    {
        public CustAct17DetailSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder)
        {
        }

        protected override ReportActionsSeeder.Items GetActionItem()
        {
            return ReportActionsSeeder.Items.CustAct17Detail;
        }

        protected override string GetDeclareQuery()
        {
            return ViewProcDeclare;
        }

        protected override ReportAction GetReportItem()
        {
            // Builds the row from the CustActNumber id header and the CustActIs17 activation
            // header. The CustActReturnDetail group name is passed as a string.
            return this.MakeViewAction(ReportGroupsSeeder.Items.CustomerActivity, "جزئیات عملکرد مشتری در حوزه آبان‌17", ReportHeadersSeeder.Items.CustActNumber, ReportHeadersSeeder.Items.CustActIs17, ReportGroupsSeeder.Items.CustActReturnDetail.ToString());
        }
    }

}
