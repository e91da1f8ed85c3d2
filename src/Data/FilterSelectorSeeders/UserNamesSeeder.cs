/*
 * Builds the UserNames table function from the distinct UserName values on Customer rows, using
 * each value as both key and label.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class UserNamesSeeder : BaseFilterSelectorSeeder
    {
        public UserNamesSeeder(AdminContext context) : base(context) { }

        /// <summary>
        /// Text keys need the NVARCHAR(250) ID column instead of INT.
        /// </summary>
        public override bool HasIntKey() => false;

        protected override string GetDbFunctionName() => "UserNames";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT DISTINCT UserName AS ID, UserName AS Name FROM Customer";
    }
}
