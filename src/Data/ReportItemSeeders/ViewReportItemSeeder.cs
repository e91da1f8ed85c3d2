/*
 * Base for report items backed by SQL Server views. Subclasses supply the view's SELECT, and
 * MakeDbObject replaces the view named by GetDbObjectName, plus an optional second view for parts.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Repository;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public abstract class ViewReportItemSeeder : BaseReportItemSeeder
    {
        protected abstract string GetViewQuery();

        public ViewReportItemSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder, ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder, ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder) { }

        /// <summary>
        /// Each drop and create is its own ExecuteSqlRaw call because CREATE VIEW must be the first
        /// statement in a batch. Dropping first lets the seeder run again against an existing
        /// database.
        /// </summary>
        protected override void MakeDbObject()
        {
            // create view
            Context.Database.ExecuteSqlRaw($"IF EXISTS (select * from sysobjects where type = 'V' and name = '{GetDbObjectName()}') DROP VIEW {GetDbObjectName()}");
            Context.Database.ExecuteSqlRaw($"CREATE VIEW {GetDbObjectName()} AS {GetViewQuery()}");
            // create parts view if exists
            if (GetPartsDbObjectName() != null)
            {
                Context.Database.ExecuteSqlRaw($"IF EXISTS (select * from sysobjects where type = 'V' and name = '{GetPartsDbObjectName()}') DROP VIEW {GetPartsDbObjectName()}");
                Context.Database.ExecuteSqlRaw($"CREATE VIEW {GetPartsDbObjectName()} AS {GetPartsViewQuery()}");
            }
        }

        /// <summary>
        /// Returns null by default. A subclass whose GetPartsDbObjectName returns a name must also
        /// override this, or the second CREATE VIEW has no query.
        /// </summary>
        protected virtual string GetPartsViewQuery() => null;
    }
}
