/*
 * Builds the Provinces table function, copying every Province row's ID and Name into the
 * function's ID and Name columns.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class ProvinceSeeder : BaseFilterSelectorSeeder
    {
        public ProvinceSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Provinces";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT ID AS Id, Name AS Name FROM Province";
    }
}
