/*
 * Registers the CustomerBedehkaranGhadimi report on a database function. The inherited
 * MakeDbObject drops whatever object already has the name from GetDbObjectName, then runs the SQL
 * from GetCreateFunctionQuery, and GetReportItem describes the supervisory table built on it.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class CustomerBedehkaranGhadimiSeeder : FunctionReportItemSeeder
    {
        public CustomerBedehkaranGhadimiSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            // This name feeds both the existence check and the DROP FUNCTION statement, so it must
            // match the name the create script gives the function, or a second run will not clear
            // the old one.
            return DbObjectNames.CustomerBedehkaranGhadimiHeader;
        }
        protected override string GetCreateFunctionQuery()
        {
            return CreateFunctions.CustomerBedehkaranGhadimiHeader;
        }
        protected override ReportItem GetReportItem()
        {
            // Two numbers, 30 and 1, come before the ten header items here, while the bestankaran
            // seeder passes a single number.
            return ReportItemFactory.MakeSupervisoryReportItem(ReportItemNames.CustomerBedehkaranGhadimi,
                ItemTypesSeeder.Items.Table12, ReportGroupsSeeder.Items.CustomerBedehkaranGhadimi, 30, 1,
                ReportHeadersSeeder.Items.CustomerId, ReportHeadersSeeder.Items.CustomerName,
                ReportHeadersSeeder.Items.CustomerTel1, ReportHeadersSeeder.Items.CustomerAddress,
                ReportHeadersSeeder.Items.StartBedDate, ReportHeadersSeeder.Items.StartBedPrice,
                ReportHeadersSeeder.Items.StartBedGhno, ReportHeadersSeeder.Items.StartBedActName,
                ReportHeadersSeeder.Items.BedPrice, ReportHeadersSeeder.Items.BedPriceInRange);
        }
    }
}
