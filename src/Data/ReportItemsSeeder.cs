/*
 * Gathers report item seeds from every report item seeder class found by reflection and compares
 * stored items with seeds. GetSeeds creates each of those seeders with the shared context and the
 * group, item type, chart style and header seeders. It then concatenates the seeds of those whose
 * IsEnable returns true. Items match by Name alone, and an item counts as changed when its title,
 * object fields or supervisory flag differ.
 */
using DaldaRel.Data.Models.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Data.ReportItemSeeders;

namespace DaldaRel.Data
{
    public class ReportItemsSeeder : BaseSeeder<ReportItem>
    {
        protected readonly ReportGroupsSeeder ReportGroupsSeeder;
        protected readonly ItemTypesSeeder ItemTypesSeeder;
        protected readonly ChartStylesSeeder ChartStylesSeeder;
        protected readonly ReportHeadersSeeder ReportHeadersSeeder;
        public ReportItemsSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder, ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder, ReportHeadersSeeder reportHeadersSeeder) : base(context)
        {
            ReportGroupsSeeder = reportGroupsSeeder;
            ItemTypesSeeder = itemTypesSeeder;
            ChartStylesSeeder = chartStylesSeeder;
            ReportHeadersSeeder = reportHeadersSeeder;
        }

        public override List<ReportItem> GetSeeds()
        {
            // Picks every type in the executing assembly whose namespace equals the string from
            // ib.ir.Hx(), except three full names; GetTypes promises no fixed order, so the order
            // of the seeds can vary.
            var seederTypes = Assembly.GetExecutingAssembly().GetTypes().Where(t => t.Namespace == ib.ir.Hx() && t.FullName != null && t.FullName != ib.ir.HY() 
                                            && t.FullName != ib.ir.Hy() && t.FullName != ib.ir.HZ()).ToList();
            List<ReportItem> seeds = new List<ReportItem>();
            foreach (var seederType in seederTypes)
            {
                // Every selected type must derive from BaseReportItemSeeder and have a constructor
                // taking these five arguments in this order, or CreateInstance or the cast throws
                // and GetSeeds fails.
                BaseReportItemSeeder seeder = (BaseReportItemSeeder)Activator.CreateInstance(seederType.UnderlyingSystemType, Context, ReportGroupsSeeder, ItemTypesSeeder,
                    ChartStylesSeeder, ReportHeadersSeeder);
                if (seeder != null && seeder.IsEnable())
                    seeds.AddRange(seeder.GetSeeds());
            }

            return seeds;
        }

        protected override bool ItemIsEqual(ReportItem item1, ReportItem item2)
        {
            return item1.Name == item2.Name;
        }
        /// <summary>
        /// Returns true when any of the four object fields differ or HasSupervisory differs; for
        /// example, equal titles and object names but HasSupervisory false versus true gives true.
        /// </summary>
        protected override bool ItemIsUpdated(ReportItem item1, ReportItem item2)
        {
            return (item1.Title == item2.Title &&
                item1.DbObjectType == item2.DbObjectType &&
                item1.DbObjectName == item2.DbObjectName &&
                item1.PartsDbObjectName == item2.PartsDbObjectName) == false ||
                item1.HasSupervisory != item2.HasSupervisory;
        }
    }
}
