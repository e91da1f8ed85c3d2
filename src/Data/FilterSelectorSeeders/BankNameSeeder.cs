/*
 * Builds the BankNames table function from the distinct bank names on Cheque rows, with each name
 * serving as both key and label.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class BankNameSeeder : BaseFilterSelectorSeeder
    {
        public BankNameSeeder(AdminContext context) : base(context) { }

        /// <summary>
        /// Keys here are text, so the ID column is declared NVARCHAR(250) instead of INT.
        /// </summary>
        public override bool HasIntKey() => false;

        protected override string GetDbFunctionName() => "BankNames";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT DISTINCT BankName AS ID, BankName AS Name FROM Cheque";
    }
}
