/*
 * Each subclass names a SQL Server table function and supplies the SELECT that fills it.
 * Constructing a seeder drops any existing function of that name and creates a new one that
 * returns ID and Name columns.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public abstract class BaseFilterSelectorSeeder : BaseSeeder<ReportFilter>
    {
        protected abstract string GetDbFunctionName();
        protected abstract string GetDeclareFunctionQuery();

        /// <summary>
        /// Runs during construction, so the abstract overrides are called before any derived
        /// constructor body and must not rely on derived fields.
        /// </summary>
        public BaseFilterSelectorSeeder(AdminContext context) : base(context) =>
            CreateDbFunction();

        public virtual bool IsEnable() => true;

        public virtual bool HasIntKey() => true;

        private void CreateDbFunction()
        {
            // Dropping and creating run as separate ExecuteSqlRaw calls because CREATE FUNCTION
            // must start its own batch.
            Context.Database.ExecuteSqlRaw($"IF EXISTS (select 1 from sysobjects where type in ('FN', 'IF', 'TF', 'FS', 'FT') and name = N'{GetDbFunctionName()}') DROP FUNCTION { GetDbFunctionName()}");
            Context.Database.ExecuteSqlRaw(DeclareFunction(GetDeclareFunctionQuery()));
        }

        private string DeclareFunction(string function)
        {
            string idType = HasIntKey() ? "INT" : "NVARCHAR(250)";
            // INSERT has no column list, so the SELECT's first two columns fill ID and Name by
            // position and their aliases are ignored.
            return $@"CREATE FUNCTION { GetDbFunctionName()}()
                     RETURNS @Table TABLE (ID {idType}, Name NVARCHAR(250))
                     AS
                     Begin
                     INSERT INTO @Table
                     {function}
                     RETURN;

                     end";
        }

        public override List<ReportFilter> GetSeeds() => new List<ReportFilter>();

        protected override bool ItemIsEqual(ReportFilter item1, ReportFilter item2) => item1.Name == item2.Name;
    }
}
