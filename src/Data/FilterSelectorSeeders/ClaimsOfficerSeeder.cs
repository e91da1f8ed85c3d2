/*
 * Builds the ClaimsOfficers table function, listing every ClaimsOfficer row's ID and Name for a
 * report filter, with the key in an INT column.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class ClaimsOfficerSeeder : BaseFilterSelectorSeeder
    {
        public ClaimsOfficerSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "ClaimsOfficers";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT ID AS Id, Name AS Name FROM ClaimsOfficer";
    }
}
