/*
 * Builds the Drivers table function, which pairs each Driver's DriverMasterKey with its Code as
 * the displayed label.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class DriverSeeder : BaseFilterSelectorSeeder
    {

        public DriverSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Drivers";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT DriverMasterKey AS Id, Code AS Name FROM Driver";
    }
}
