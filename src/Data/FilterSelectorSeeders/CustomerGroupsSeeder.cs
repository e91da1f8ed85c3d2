/*
 * Builds the CustomerGroups table function, keying each CustomerGroup by CustomerGroupMasterKey
 * and labelling it with GroupName, with the key in an INT column.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class CustomerGroupsSeeder : BaseFilterSelectorSeeder
    {
        public CustomerGroupsSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "CustomerGroups";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT CustomerGroupMasterKey AS Id, GroupName AS Name FROM CustomerGroup";
    }
}
