/*
 * Builds the Visitors table function, which pairs each Visitor's VisitorMasterKey with its Code as
 * the displayed Name.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class VisitorsSeeder : BaseFilterSelectorSeeder
    {
        public VisitorsSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Visitors";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT VisitorMasterKey AS Id, Code AS Name FROM Visitor";
    }
}
