/*
 * Seeds the customer-activity view action three times, once for each customer list group that
 * links to it. All three share the ViewProcDeclare database query.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;
    using System.Collections.Generic;

    public class ShowCustomerActivitySeeder : ViewActionSeeder
    {
        public ShowCustomerActivitySeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder)
        {
        }

        protected override ReportActionsSeeder.Items GetActionItem()
        {
            return ReportActionsSeeder.Items.ShowCustomerActivity;
        }

        protected override string GetDeclareQuery()
        {
            return ViewProcDeclare;
        }

        public override List<ReportAction> GetSeeds()
        {
            // Each row uses the CustomerId header as its id field and names the CustomerActivity
            // group as a string. Only the source group differs between the rows.
            return new List<ReportAction>()
            {
                this.MakeViewAction(ReportGroupsSeeder.Items.Customers, "فعالیت مشتری", ReportHeadersSeeder.Items.CustomerId, ReportGroupsSeeder.Items.CustomerActivity.ToString()),
                this.MakeViewAction(ReportGroupsSeeder.Items.CustomerBedehkaranGhadimi, "فعالیت مشتری", ReportHeadersSeeder.Items.CustomerId, ReportGroupsSeeder.Items.CustomerActivity.ToString()),
                this.MakeViewAction(ReportGroupsSeeder.Items.CustomerBestankaranGhadimi, "فعالیت مشتری", ReportHeadersSeeder.Items.CustomerId, ReportGroupsSeeder.Items.CustomerActivity.ToString())
            };
        }

        protected override ReportAction GetReportItem()
        {
            // GetSeeds is overridden above, so this null never ends up in a seed list.
            return null;
        }
    }

}
