/*
 * Builds the ProductGroups table function. ProductGroupMasterKey fills ID, and the unaliased Name
 * column still lands in Name because insertion is by position.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class ProductGroupSeeder : BaseFilterSelectorSeeder
    {
        public ProductGroupSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "ProductGroups";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT ProductGroupMasterKey AS Id, Name FROM ProductGroup";
    }
}
