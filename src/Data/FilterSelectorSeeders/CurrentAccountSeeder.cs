/*
 * Builds the CurrentAccounts table function from CurrentAccount rows, keyed by their integer ID.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class CurrentAccountSeeder : BaseFilterSelectorSeeder
    {
        public CurrentAccountSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "CurrentAccounts";

        /// <summary>
        /// ISNULL puts '-' in place of a missing Name, so every row gets a label.
        /// </summary>
        protected override string GetDeclareFunctionQuery() =>
            @"SELECT ID AS Id, ISNULL(Name, '-') AS Name FROM CurrentAccount";
    }
}
