/*
 * Registers the customer list report on a database view and describes the supervisory table that
 * lists customer details, balance and registration codes. The view name and view SQL come from the
 * shared name and script classes.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class CustomersListSeeder : ViewReportItemSeeder
    {
        public CustomersListSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.CustomerList;
        }
        protected override string GetViewQuery()
        {
            return CreateViews.CustomerList;
        }
        protected override ReportItem GetReportItem()
        {
            // Unlike the other customer tables in this folder, the customer name comes before the
            // customer id. Changing the order of the eleven header items therefore changes what
            // the factory receives.
            return ReportItemFactory.MakeSupervisoryReportItem(ReportItemNames.CustomerList, ItemTypesSeeder.Items.Table12,
                ReportGroupsSeeder.Items.Customers, 10, ReportHeadersSeeder.Items.CustomerName,
                ReportHeadersSeeder.Items.CustomerId, ReportHeadersSeeder.Items.CustomerTel1,
                ReportHeadersSeeder.Items.CustomerTel2, ReportHeadersSeeder.Items.CustomerMobile,
                ReportHeadersSeeder.Items.CustomerAddress, ReportHeadersSeeder.Items.CustomerRemain,
                ReportHeadersSeeder.Items.CustomerBalanceTag, ReportHeadersSeeder.Items.CustomerNationalCode,
                ReportHeadersSeeder.Items.CustomerEconomicCode, ReportHeadersSeeder.Items.CustomerPostalCode);
        }
    }
}
