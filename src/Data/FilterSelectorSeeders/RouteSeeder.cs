/*
 * Builds the Routes table function, mapping each Route's RouteMasterKey to ID and its Name to the
 * selector label.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class RouteSeeder : BaseFilterSelectorSeeder
    {
        public RouteSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Routes";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT RouteMasterKey AS Id, Name AS Name FROM Route";
    }
}
