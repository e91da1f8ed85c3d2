/*
 * Base for seeders whose report reads from a SQL Server function. MakeDbObject drops any existing
 * object under the function's name, creates it again from the subclass's script, then does the
 * same for an optional parts function.
 */
using System.Linq;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public abstract class FunctionReportItemSeeder : BaseReportItemSeeder
    {
        public FunctionReportItemSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        protected override void MakeDbObject()
        {
            // The drop has to run before the create, because CREATE FUNCTION fails if the name
            // already exists. Because of this drop, reseeding always replaces the function.
            Context.Database.ExecuteSqlRaw(
                $"IF EXISTS(select 1 from sys.objects where name ='{GetDbObjectName()}') DROP FUNCTION {GetDbObjectName()}");
            Context.Database.ExecuteSqlRaw(GetCreateFunctionQuery());
            
            // The parts step runs only when GetPartsDbObjectName returns a name.
            if (GetPartsDbObjectName() != null)
            {
                Context.Database.ExecuteSqlRaw(
                    $"IF EXISTS(select 1 from sys.objects where name ='{GetPartsDbObjectName()}') DROP FUNCTION {GetPartsDbObjectName()}");
                Context.Database.ExecuteSqlRaw(GetCreatePartsFunctionQuery());
            }
        }
        protected abstract string GetCreateFunctionQuery();
        /// <summary>
        /// Returns null unless overridden, so a subclass that gives a parts name must also override
        /// this to supply the script.
        /// </summary>
        protected virtual string GetCreatePartsFunctionQuery()
        {
            return null;
        }
    }
}
