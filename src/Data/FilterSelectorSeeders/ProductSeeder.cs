/*
 * Builds the Products table function, listing each Product's ProductMasterKey as the INT key and
 * its Name as the label.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class ProductSeeder : BaseFilterSelectorSeeder
    {
        public ProductSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Products";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT ProductMasterKey AS Id, Name FROM Product";
    }
}
