/*
 * Builds the Stores table function listing each Store's StoreMasterKey and Name, with the key
 * stored in an INT column.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class StoreSeeder : BaseFilterSelectorSeeder
    {
        public StoreSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Stores";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT StoreMasterKey AS Id, Name FROM Store";
    }
}
