/*
 * Builds the Customers table function, keyed by CustomerMasterKey and labelled with the customer's
 * Code instead of a name column.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class CustomersSeeder : BaseFilterSelectorSeeder
    {
        public CustomersSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Customers";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT CustomerMasterKey AS Id, Code AS Name FROM Customer";
    }
}
