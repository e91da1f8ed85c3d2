/*
 * Builds the Lines table function, one row per Line with its integer ID and Name, for a report
 * filter selector.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.FilterSelectorSeeders
{
    public class LineSeeder : BaseFilterSelectorSeeder
    {
        public LineSeeder(AdminContext context) : base(context) { }

        protected override string GetDbFunctionName() => "Lines";

        protected override string GetDeclareFunctionQuery() =>
            @"SELECT ID AS Id, Name AS Name FROM Line";
    }
}
