/*
 * Builds one report filter type seed per member of the nested Items enum, named after that member,
 * and matches seeds by name alone; GetItem turns an enum member into a name-only probe for the
 * base class lookup.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DaldaRel.Data
{
    public class FilterTypesSeeder : BaseSeeder<ReportFilterType>
    {

        public FilterTypesSeeder(AdminContext context) : base(context)
        {
        }

        public override List<ReportFilterType> GetSeeds()
        {
            return
            Enum.GetNames(typeof(Items)).Select(d => new ReportFilterType { Name = d }).ToList();
        }

        /// <summary>
        /// String equality is ordinal and case-sensitive, so "Search" and "search" count as
        /// different items.
        /// </summary>
        protected override bool ItemIsEqual(ReportFilterType item1, ReportFilterType item2)
        {
            return item1.Name == item2.Name;
        }

        public ReportFilterType GetItem(Items filterType)
        {
            // The probe sets only Name, the single field ItemIsEqual compares, so renaming an enum
            // member changes what this looks up.
            return GetItem(new ReportFilterType { Name = filterType.ToString() });
        }

        public enum Items
        {
            Search,
            SingleSelect,
            MultiSelect,
            CheckBox,
            CheckBox3State,
            Range,
            Radio,
            DatePicker,
            DateTimePicker,
            DateRangePicker,
            MinMax,
            Divider,
            Line,
            PagedSingleSelect,
            PagedMultiSelect
        }
    }
}
