/*
 * Builds report header type seeds from the nested Items enum, giving each a name and a sequential
 * Id, and matches seeds by name alone; GetItem maps an enum member to a name-only probe for the
 * base lookup.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DaldaRel.Data
{
    public class HeaderTypesSeeder : BaseSeeder<ReportHeaderType>
    {
        public HeaderTypesSeeder(AdminContext context) : base(context)
        {
        }

        public override List<ReportHeaderType> GetSeeds()
        {
            // Pre-increment numbers seeds from 1 in declaration order: Text gets 1, Numeric 2 and
            // SignedTextReverse 11, so inserting or reordering members shifts the Ids.
            var id = 0;
            return
            Enum.GetNames(typeof(Items)).Select(d => new ReportHeaderType { Name = d, Id = ++id }).ToList();
        }

        protected override bool ItemIsEqual(ReportHeaderType item1, ReportHeaderType item2)
        {
            return item1.Name == item2.Name;
        }

        public ReportHeaderType GetItem(Items headerType)
        {
            return GetItem(new ReportHeaderType { Name = headerType.ToString() });
        }

        public enum Items
        {
            Text,
            Numeric,
            CheckBox,
            Date,
            Phone,
            Email,
            Currency,
            SignedCurrency,
            SignedText,
            SignedCurrencyReverse,
            SignedTextReverse
        }
    }
}
