/*
 * Registers the CustomerBestankaranGhadimi report on a database view: GetDbObjectName names the
 * view, GetViewQuery supplies its SQL, and GetReportItem builds the supervisory table entry for
 * it.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class CustomerBestankaranGhadimiSeeder : ViewReportItemSeeder
    {
        public CustomerBestankaranGhadimiSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.CustomerBestankaranGhadimiHeader;
        }
        protected override string GetViewQuery()
        {
            // The view text comes from a different class than the function scripts, which fits the
            // view-based base class this seeder inherits from.
            return CreateViews.CustomerBestankaranGhadimiHeader;
        }
        protected override ReportItem GetReportItem()
        {
            // Only one number, 20, comes before the seven header items, where the bedehkaran
            // seeder passes 30 and 1.
            return ReportItemFactory.MakeSupervisoryReportItem(ReportItemNames.CustomerBestankaranGhadimi,
                ItemTypesSeeder.Items.Table12, ReportGroupsSeeder.Items.CustomerBestankaranGhadimi, 20,
                ReportHeadersSeeder.Items.CustomerId, ReportHeadersSeeder.Items.CustomerName,
                ReportHeadersSeeder.Items.CustomerTel1, ReportHeadersSeeder.Items.CustomerAddress,
                ReportHeadersSeeder.Items.StartBesDate, ReportHeadersSeeder.Items.StartBesPrice,
                ReportHeadersSeeder.Items.BesPrice);
        }
    }
}
