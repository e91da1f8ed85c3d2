/*
 * Builds the Distributors table function from Distributor rows: DistributorMasterKey fills the INT
 * ID column and Code fills Name.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class DistributorSeeder : BaseFilterSelectorSeeder
    {
        public DistributorSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Distributors";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT DistributorMasterKey AS Id, Code AS Name FROM Distributor";
    }
}
