/*
 * Builds the Regions table function, one row per Region, with RegionMasterKey as the integer key
 * and Name as the label.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class RegionSeeder : BaseFilterSelectorSeeder
    {
        public RegionSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Regions";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT RegionMasterKey AS Id, Name AS Name FROM Region";
    }
}
