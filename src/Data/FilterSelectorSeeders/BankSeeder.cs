/*
 * Builds the Banks table function keyed by each Bank's integer ID and labelled as bank name,
 * branch name and account code joined by dashes.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class BankSeeder : BaseFilterSelectorSeeder
    {
        public BankSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Banks";

        /// <summary>
        /// With SQL Server's default settings, joining strings with + gives a NULL Name when any of
        /// the three parts is NULL.
        /// </summary>
        protected override string GetDeclareFunctionQuery() =>
            @"SELECT ID AS Id, BankName + ' - ' + BranchName + ' - ' + AccountCode AS Name FROM Bank";
    }
}
