/*
 * Registers the CustAct21Detail view action under the customer-activity report group. Its database
 * object is declared with the shared ViewProcDeclare query.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;

    public class CustAct21DetailSeeder : ViewActionSeeder
    {
        public CustAct21DetailSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder)
        {
        }

        protected override ReportActionsSeeder.Items GetActionItem()
        {
            return ReportActionsSeeder.Items.CustAct21Detail;
        }

        protected override string GetDeclareQuery()
        {
            return ViewProcDeclare;
        }

        protected override ReportAction GetReportItem()
        {
            // Builds the row from the CustActNumber id header and the CustActIs21 activation
            // header. The CustActReturnDetail group name is passed as a string.
            return this.MakeViewAction(ReportGroupsSeeder.Items.CustomerActivity, "جزئیات عملکرد مشتری در حوزه بازگشت از فروش", ReportHeadersSeeder.Items.CustActNumber, ReportHeadersSeeder.Items.CustActIs21, ReportGroupsSeeder.Items.CustActReturnDetail.ToString());
        }
    }

}
