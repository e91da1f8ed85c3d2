/*
 * Builds ReportItem entities with ordered column headers and top and bottom parts. Every public
 * overload fills in defaults and forwards until the ten-parameter MakeReportItem is reached. That
 * method resolves each enum through the sub-seeders exposed by the injected BaseReportItemSeeder.
 * Overloads without a name use the report group's enum name, and MakeReportTable fixes the item
 * type to Table12. MakeSupervisory variants set HasSupervisory to true, the others to false. An
 * omitted dbObjectType, order or part list defaults to 0 or null.
 */
namespace DaldaRel.Data.Factory
{
    using DaldaRel.Data.ReportItemSeeders;
    using DaldaRel.Data.Models.Entities;
    using System.Collections.Generic;

    public class ReportItemFactory
    {
        /// <summary>
        /// Supplies the header, item type and group seeders and the object names stamped on every
        /// built item.
        /// </summary>
        private BaseReportItemSeeder BaseReportItemSeeder;

        public ReportItemFactory(BaseReportItemSeeder baseReportItemSeeder)
        {
            this.BaseReportItemSeeder = baseReportItemSeeder;
        }

        public ReportItem MakeReportTable(ReportGroupsSeeder.Items reportGroup, string name, string title, int order = 0, params ReportHeadersSeeder.Items[] items)
        {
            // Chain: the dbObjectType overload, then hasSupervisory false, then the bottom-parts
            // overload with null, ending with both part lists null.
            return this.MakeReportItem(name, title, ItemTypesSeeder.Items.Table12, reportGroup, order, 0, items);
        }

        public ReportItem MakeSupervisoryReportTable(ReportGroupsSeeder.Items reportGroup, string title, int order = 0, params ReportHeadersSeeder.Items[] items)
        {
            // Takes the name from the group enum and goes through the supervisory dbObjectType
            // overload, which passes true for hasSupervisory.
            return this.MakeSupervisoryReportItem(reportGroup.ToString(), title, ItemTypesSeeder.Items.Table12, reportGroup, order, 0, items);
        }

        public ReportItem MakeReportTable(ReportGroupsSeeder.Items reportGroup, string title, int order = 0, params ReportHeadersSeeder.Items[] items)
        {
            // Same as the named table overload, with the group's enum name used as the item name.
            return this.MakeReportItem(reportGroup.ToString(), title, ItemTypesSeeder.Items.Table12, reportGroup, order, 0, items);
        }

        public ReportItem MakeSupervisoryReportItem(string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, params ReportHeadersSeeder.Items[] items)
        {
            // A supervisory item of any type, named after its group, with dbObjectType 0.
            return this.MakeSupervisoryReportItem(reportGroup.ToString(), title, itemType, reportGroup, order, 0, items);
        }

        public ReportItem MakeReportItem(string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, params ReportHeadersSeeder.Items[] items)
        {
            // A non-supervisory item of any type, named after its group, with dbObjectType 0.
            return this.MakeReportItem(reportGroup.ToString(), title, itemType, reportGroup, order, 0, items);
        }

        public ReportItem MakeReportTable(ReportGroupsSeeder.Items reportGroup, string name, string title, int order = 0, int dbObjectType = 0, params ReportHeadersSeeder.Items[] items)
        {
            // A table with an explicit name and dbObjectType and no parts.
            return this.MakeReportItem(name, title, ItemTypesSeeder.Items.Table12, reportGroup, order, dbObjectType, items);
        }

        public ReportItem MakeReportTable(ReportGroupsSeeder.Items reportGroup, string title, int order = 0, int dbObjectType = 0, params ReportHeadersSeeder.Items[] items)
        {
            return this.MakeReportItem(reportGroup.ToString(), title, ItemTypesSeeder.Items.Table12, reportGroup, order, dbObjectType, items);
        }

        public ReportItem MakeSupervisoryReportItem(string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, params ReportHeadersSeeder.Items[] items)
        {
            return this.MakeSupervisoryReportItem(reportGroup.ToString(), title, itemType, reportGroup, order, dbObjectType, items);
        }

        public ReportItem MakeReportItem(string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, params ReportHeadersSeeder.Items[] items)
        {
            return this.MakeReportItem(reportGroup.ToString(), title, itemType, reportGroup, order, dbObjectType, items);
        }

        public ReportItem MakeSupervisoryReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, params ReportHeadersSeeder.Items[] items)
        {
            // Fixes dbObjectType at 0 before entering the supervisory chain.
            return this.MakeSupervisoryReportItem(name, title, itemType, reportGroup, order, 0, items);
        }

        public ReportItem MakeReportItem(string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            // Routes to the bottom-parts overload, so topParts stays null and HasSupervisory is
            // false.
            return this.MakeReportItem(reportGroup.ToString(), title, itemType, reportGroup, order, dbObjectType, bottomParts, items);
        }

        public ReportItem MakeSupervisoryReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            // Resolves to the supervisory bottom-parts overload, giving topParts null and
            // HasSupervisory true.
            return this.MakeSupervisoryReportItem(name, title, itemType, reportGroup, order, 0, bottomParts, items);
        }

        public ReportItem MakeReportItem(string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, List<ReportHeadersSeeder.Items> topParts = null, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            // Resolves to the overload that takes both part lists, which passes false for
            // hasSupervisory.
            return this.MakeReportItem(reportGroup.ToString(), title, itemType, reportGroup, order, dbObjectType, topParts, bottomParts, items);
        }

        public ReportItem MakeSupervisoryReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, List<ReportHeadersSeeder.Items> topParts = null, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            // Resolves to the supervisory overload that takes both part lists, which passes true
            // for hasSupervisory.
            return this.MakeSupervisoryReportItem(name, title, itemType, reportGroup, order, 0, topParts, bottomParts, items);
        }

        public ReportItem MakeReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, params ReportHeadersSeeder.Items[] items)
        {
            return this.MakeReportItem(name, title, itemType, reportGroup, order, 0, items);
        }

        public ReportItem MakeSupervisoryReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, params ReportHeadersSeeder.Items[] items)
        {
            // Passing true selects the bool overload. The items array then binds to that
            // overload's params parameter.
            return this.MakeReportItem(name, title, itemType, reportGroup, order, dbObjectType, true, items);
        }

        public ReportItem MakeReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, params ReportHeadersSeeder.Items[] items)
        {
            // The explicit false moves resolution to the hasSupervisory overload instead of back
            // to this one.
            return this.MakeReportItem(name, title, itemType, reportGroup, order, dbObjectType, false, items);
        }

        public ReportItem MakeReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, bool hasSupervisory = false, params ReportHeadersSeeder.Items[] items)
        {
            // The null binds to bottomParts of the bool-plus-bottomParts overload, so the item
            // ends up with no parts.
            return this.MakeReportItem(name, title, itemType, reportGroup, order, dbObjectType, hasSupervisory, null, items);
        }

        public ReportItem MakeReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, List<ReportHeadersSeeder.Items> topParts = null, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            // Inserts hasSupervisory false ahead of the two part lists and calls the full overload
            // directly.
            return this.MakeReportItem(name, title, itemType, reportGroup, order, dbObjectType, false, topParts, bottomParts, items);
        }

        public ReportItem MakeSupervisoryReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, List<ReportHeadersSeeder.Items> topParts = null, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            return this.MakeReportItem(name, title, itemType, reportGroup, order, dbObjectType, true, topParts, bottomParts, items);
        }

        public ReportItem MakeReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            // Calls the full overload directly, with topParts null.
            return this.MakeReportItem(name, title, itemType, reportGroup, order, dbObjectType, false, null, bottomParts, items);
        }

        public ReportItem MakeSupervisoryReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            return this.MakeReportItem(name, title, itemType, reportGroup, order, dbObjectType, true, null, bottomParts, items);
        }

        public ReportItem MakeReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, bool hasSupervisory = false, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            // Only supplies the missing topParts as null.
            return this.MakeReportItem(name, title, itemType, reportGroup, order, dbObjectType, hasSupervisory, null, bottomParts, items);
        }

        public ReportItem MakeReportItem(string name, string title, ItemTypesSeeder.Items itemType, ReportGroupsSeeder.Items reportGroup, int order = 0, int dbObjectType = 0, bool hasSupervisory = false, List<ReportHeadersSeeder.Items> topParts = null, List<ReportHeadersSeeder.Items> bottomParts = null, params ReportHeadersSeeder.Items[] items)
        {
            var _reportItemHeaders = new List<ReportItemHeader>();
            // Header orders start at 1 because of the pre-increment. Items X, Y and Z get orders
            // 1, 2 and 3. With no items, the header list stays empty.
            int _itemOrder = 0;
            var _reportparts = new List<ReportPart>();
            // One counter numbers both kinds of part, so top parts are numbered after bottom
            // parts. For example, bottomParts A, B and topParts C give A 1, B 2 and C 3.
            int _partOrder = 0;
            foreach (var _item in items)
            {
                _reportItemHeaders.Add(new ReportItemHeader
                {
                    Order = ++_itemOrder,
                    ReportHeader = this.BaseReportItemSeeder.ReportHeadersSeeder.GetItem(_item)
                });
            }

            // A null part list is skipped, and an empty list adds nothing.
            if (bottomParts != null)
            {
                foreach (var _part in bottomParts)
                {
                    _reportparts.Add(new ReportPart
                    {
                        Order = ++_partOrder,
                        Type = ReportPart.TypeBottom,
                        ReportHeader = this.BaseReportItemSeeder.ReportHeadersSeeder.GetItem(_part)
                    });
                }
            }

            if (topParts != null)
            {
                foreach (var _part in topParts)
                {
                    _reportparts.Add(new ReportPart
                    {
                        Order = ++_partOrder,
                        Type = ReportPart.TypeTop,
                        ReportHeader = this.BaseReportItemSeeder.ReportHeadersSeeder.GetItem(_part)
                    });
                }
            }

            // DbObjectName and PartsDbObjectName are taken from the injected seeder, not from the
            // name or group arguments.
            return new ReportItem
            {
                Title = title,
                Name = name,
                DbObjectName = BaseReportItemSeeder.GetDbObjectName(),
                PartsDbObjectName = BaseReportItemSeeder.GetPartsDbObjectName(),
                Order = order,
                ReportItemType = this.BaseReportItemSeeder.ItemTypesSeeder.GetItem(itemType),
                DbObjectType = dbObjectType,
                HasSupervisory = hasSupervisory,
                ReportGroup = this.BaseReportItemSeeder.ReportGroupsSeeder.GetItem(reportGroup),
                ReportItemHeaders = _reportItemHeaders,
                ReportParts = _reportparts
            };
        }


    }
}
