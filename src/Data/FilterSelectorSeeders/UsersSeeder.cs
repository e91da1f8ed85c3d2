/*
 * Builds the Users table function, keyed by UserMasterKey and labelled with Code.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class UsersSeeder : BaseFilterSelectorSeeder
    {
        public UsersSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Users";

        /// <summary>
        /// User is bracketed because it is a reserved word in T-SQL.
        /// </summary>
        protected override string GetDeclareFunctionQuery() =>
            @"SELECT UserMasterKey AS Id, Code AS Name FROM [User]";
    }
}
