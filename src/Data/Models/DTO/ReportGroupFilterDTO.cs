/*
 * Turns a report group's link to a shared filter into the flat shape the client uses to draw one
 * filter control. Most values come from the linked ReportFilter, while ClassList, DefaultValue and
 * part of Required come from the link row itself.
 */
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportGroupFilterDTO
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Options { get; set; }
        public string Selector { get; set; }
        public string ClassList { get; set; }
        public string DefaultValue { get; set; }
        public string DependentFilterName { get; set; }
        public bool Required { get; set; }
        public ReportQueryFilter.QueryOperator Operator { get; set; }

        /// <summary>
        /// ReportFilter and its ReportFilterType are dereferenced with no null check, so both must
        /// be loaded.
        /// </summary>
        public ReportGroupFilterDTO(ReportGroupFilter reportGroupFilter)
        {
            Name = reportGroupFilter.ReportFilter.Name;
            Title = reportGroupFilter.ReportFilter.Title;
            Options = reportGroupFilter.ReportFilter.Options;
            Operator = reportGroupFilter.ReportFilter.Operator;
            // A filter is required if either the link or the shared filter says so, and the link
            // cannot make a required filter optional.
            Required = reportGroupFilter.Required || reportGroupFilter.ReportFilter.Required;
            DependentFilterName = reportGroupFilter.ReportFilter.DependentFilterName;
            ClassList = reportGroupFilter.ClassList;
            DefaultValue = reportGroupFilter.DefaultValue;
            // Replace strips every "dbo." in the view name, so "dbo.Regions" becomes "Regions"; a
            // null ViewName gives a null Selector.
            Selector = reportGroupFilter.ReportFilter.ViewName?.Replace("dbo.", "");
            Type = reportGroupFilter.ReportFilter.ReportFilterType.Name;
        }
    }
}
