/*
 * Builds the Cities table function, which pairs each City row's integer ID with its Name for a
 * report filter selector.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class CitySeeder : BaseFilterSelectorSeeder
    {
        public CitySeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Cities";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT ID AS Id, Name AS Name FROM City";
    }
}
