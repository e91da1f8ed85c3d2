/*
 * Defines the fixed catalogue of report item types (tables, line/bar/pie/doughnut charts,
 * sectioned charts, value rows, maps and path maps) in four span sizes each, and turns it into
 * seed rows. Each entry is keyed by an enum member and holds a display name, span, present type,
 * chart type and static-label flag. GetSeeds copies every entry into a new ReportItemType and
 * numbers them, ItemIsEqual decides which rows count as the same, and GetItem builds a probe from
 * one entry and passes it to the inherited GetItem overload.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Security;

namespace DaldaRel.Data
{
    public class ItemTypesSeeder : BaseSeeder<ReportItemType>
    {
        /// <summary>
        /// Keys into ItemTypesSchema; every member here has exactly one dictionary entry, so
        /// looking up any named member never fails.
        /// </summary>
        public enum Items
        {
            Table12, Table8, Table6, Table4,
            Chart12Line, Chart8Line, Chart6Line, Chart4Line,
            Chart12Bar, Chart8Bar, Chart6Bar, Chart4Bar,
            Chart12Pie, Chart8Pie, Chart6Pie, Chart4Pie,
            Chart12Doughnut, Chart8Doughnut, Chart4Doughnut, Chart6Doughnut,
            Chart12LineSectioned, Chart8LineSectioned, Chart6LineSectioned, Chart4LineSectioned,
            Chart12BarSectioned, Chart8BarSectioned, Chart6BarSectioned, Chart4BarSectioned,
            Chart12PieSectioned, Chart8PieSectioned, Chart6PieSectioned, Chart4PieSectioned,
            Chart12DoughnutSectioned, Chart8DoughnutSectioned, Chart4DoughnutSectioned, Chart6DoughnutSectioned,
            Row12, Row8, Row6, Row4,
            Map12, Map8, Map6, Map4,
            Map12Path, Map8Path, Map6Path, Map4Path
        }
        /// <summary>
        /// Plain value holder for one catalogue entry; its fields are copied one to one onto
        /// ReportItemType in both GetSeeds and GetItem.
        /// </summary>
        public struct ItemTypeSchema
        {
            public string Name;
            public int SpanSize;
            public int PresentType;
            public string ChartType;
            public bool HasStaticLabels;

            /// <summary>
            /// Name and span only: chains through the chart-type overload with a null chart type,
            /// giving PresentType 0 and HasStaticLabels false, as used by tables, rows and plain
            /// maps.
            /// </summary>
            public ItemTypeSchema(string name, int spanSize)
                : this(name, spanSize, null)
            {
            }

            /// <summary>
            /// Because the four-argument calls pass the chart constants in the string slot, those
            /// constants convert to string and three-argument chart entries bind here, leaving
            /// PresentType at 0.
            /// </summary>
            public ItemTypeSchema(string name, int spanSize, string chartType)
                :this(name, spanSize, 0, chartType, false)
            {
            }

            /// <summary>
            /// Used by the sectioned chart entries, which pass PresentType 1 together with a chart
            /// type.
            /// </summary>
            public ItemTypeSchema(string name, int spanSize, int presentType, string chartType)
                : this(name, spanSize, presentType, chartType, false)
            {
            }

            /// <summary>
            /// Three-argument calls with two ints bind here. For example, Map12Path gives SpanSize
            /// 12, PresentType 1, ChartType null and HasStaticLabels false; no entry in this
            /// catalogue sets HasStaticLabels.
            /// </summary>
            public ItemTypeSchema(string name, int spanSize, int presentType, string chartType = null, bool hasStaticLabels = false)
            {
                Name = name;
                SpanSize = spanSize;
                PresentType = presentType;
                ChartType = chartType;
                HasStaticLabels = hasStaticLabels;
            }
        }
        /// <summary>
        /// Entries are listed with span 4 before span 6 within each group, unlike the enum.
        /// GetSeeds numbers rows in the order Values yields them, not by enum value.
        /// </summary>
        public Dictionary<Items, ItemTypeSchema> ItemTypesSchema = new Dictionary<Items, ItemTypeSchema>()
        {
            {Items.Chart12Line, new ItemTypeSchema("نمودارخطی عرض 12", 12, ReportItemType.LINE_CHART) },
            {Items.Chart8Line, new ItemTypeSchema("نمودارخطی عرض 8",8, ReportItemType.LINE_CHART) },
            {Items.Chart4Line, new ItemTypeSchema("نمودارخطی عرض 4",4, ReportItemType.LINE_CHART) },
            {Items.Chart6Line, new ItemTypeSchema("نمودارخطی عرض 6",6, ReportItemType.LINE_CHART) },
            {Items.Chart12Bar, new ItemTypeSchema("نمودارستونی عرض 12",12, ReportItemType.BAR_CHART) },
            {Items.Chart8Bar, new ItemTypeSchema("نمودارستونی عرض 8",8, ReportItemType.BAR_CHART) },
            {Items.Chart4Bar, new ItemTypeSchema("نمودارستونی عرض 4",4, ReportItemType.BAR_CHART) },
            {Items.Chart6Bar, new ItemTypeSchema("نمودارستونی عرض 6",6, ReportItemType.BAR_CHART) },
            {Items.Chart12Pie, new ItemTypeSchema("نمودارایردایره ای عرض 12", 12, ReportItemType.PIE_CHART) },
            {Items.Chart8Pie, new ItemTypeSchema("نمودارایردایره ای عرض 8",8, ReportItemType.PIE_CHART) },
            {Items.Chart4Pie, new ItemTypeSchema("نمودارایردایره ای عرض 4",4, ReportItemType.PIE_CHART) },
            {Items.Chart6Pie, new ItemTypeSchema("نمودارایردایره ای عرض 6",6, ReportItemType.PIE_CHART) },
            {Items.Chart12Doughnut, new ItemTypeSchema("نمودارایردایره ای حفره دار عرض 12", 12, ReportItemType.DOUGHNUT_CHART) },
            {Items.Chart8Doughnut, new ItemTypeSchema("نمودارایردایره ای حفره در عرض 8",8, ReportItemType.DOUGHNUT_CHART) },
            {Items.Chart4Doughnut, new ItemTypeSchema("نمودارایردایره ای حفره در عرض 4",4, ReportItemType.DOUGHNUT_CHART) },
            {Items.Chart6Doughnut, new ItemTypeSchema("نمودارایردایره ای حفره در عرض 6",6, ReportItemType.DOUGHNUT_CHART) },
            {Items.Chart12LineSectioned, new ItemTypeSchema("نمودارخطی ستون بندی شده عرض 12", 12, 1, ReportItemType.LINE_CHART) },
            {Items.Chart8LineSectioned, new ItemTypeSchema("نمودارخطی ستون بندی شده عرض 8",8, 1, ReportItemType.LINE_CHART) },
            {Items.Chart4LineSectioned, new ItemTypeSchema("نمودارخطی ستون بندی شده عرض 4",4, 1, ReportItemType.LINE_CHART) },
            {Items.Chart6LineSectioned, new ItemTypeSchema("نمودارخطی ستون بندی شده عرض 6",6, 1, ReportItemType.LINE_CHART) },
            {Items.Chart12BarSectioned, new ItemTypeSchema("نمودارستونی ستون بندی شده عرض 12",12, 1, ReportItemType.BAR_CHART) },
            {Items.Chart8BarSectioned, new ItemTypeSchema("نمودارستونی ستون بندی شده عرض 8",8, 1, ReportItemType.BAR_CHART) },
            {Items.Chart4BarSectioned, new ItemTypeSchema("نمودارستونی ستون بندی شده عرض 4",4, 1, ReportItemType.BAR_CHART) },
            {Items.Chart6BarSectioned, new ItemTypeSchema("نمودارستونی ستون بندی شده عرض 6",6, 1, ReportItemType.BAR_CHART) },
            {Items.Chart12PieSectioned, new ItemTypeSchema("نمودارایردایره ای ستون بندی شده عرض 12", 12, 1, ReportItemType.PIE_CHART) },
            {Items.Chart8PieSectioned, new ItemTypeSchema("نمودارایردایره ای ستون بندی شده عرض 8",8, 1, ReportItemType.PIE_CHART) },
            {Items.Chart4PieSectioned, new ItemTypeSchema("نمودارایردایره ای ستون بندی شده عرض 4",4, 1, ReportItemType.PIE_CHART) },
            {Items.Chart6PieSectioned, new ItemTypeSchema("نمودارایردایره ای ستون بندی شده عرض 6",6, 1, ReportItemType.PIE_CHART) },
            {Items.Chart12DoughnutSectioned, new ItemTypeSchema("نمودارایردایره ای حفره ستون بندی شده دار عرض 12", 12, 1, ReportItemType.DOUGHNUT_CHART) },
            {Items.Chart8DoughnutSectioned, new ItemTypeSchema("نمودارایردایره ای حفره در ستون بندی شده عرض 8",8, 1, ReportItemType.DOUGHNUT_CHART) },
            {Items.Chart4DoughnutSectioned, new ItemTypeSchema("نمودارایردایره ای حفره در ستون بندی شده عرض 4",4, 1, ReportItemType.DOUGHNUT_CHART) },
            {Items.Chart6DoughnutSectioned, new ItemTypeSchema("نمودارایردایره ای حفره در ستون بندی شده عرض 6",6, 1, ReportItemType.DOUGHNUT_CHART) },
            {Items.Table12, new ItemTypeSchema("جدول عرض 12", 12) },
            {Items.Table8, new ItemTypeSchema("جدول عرض 8",8) },
            {Items.Table4, new ItemTypeSchema("جدول عرض 4",4) },
            {Items.Table6, new ItemTypeSchema("جدول عرض 6",6) },
            {Items.Row12, new ItemTypeSchema("مقدار عرض 12", 12) },
            {Items.Row8, new ItemTypeSchema("مقدار عرض 8",8) },
            {Items.Row4, new ItemTypeSchema("مقدار عرض 4",4) },
            {Items.Row6, new ItemTypeSchema("مقدار عرض 6",6) },
            {Items.Map12, new ItemTypeSchema("نقشه عرض 12", 12) },
            {Items.Map8, new ItemTypeSchema("نقشه عرض 8",8) },
            {Items.Map4, new ItemTypeSchema("نقشه عرض 4",4) },
            {Items.Map6, new ItemTypeSchema("نقشه عرض 6",6) },
            {Items.Map12Path, new ItemTypeSchema("نقشه مسیر عرض 12", 12, 1) },
            {Items.Map8Path, new ItemTypeSchema("نقشه مسیر عرض 8",8, 1) },
            {Items.Map4Path, new ItemTypeSchema("نقشه مسیر عرض 4",4, 1) },
            {Items.Map6Path, new ItemTypeSchema("نقشه مسیر عرض 6",6, 1) },
        };
        /// <summary>
        /// The context is only handed on to the base seeder; this class keeps no state of its own
        /// besides the catalogue.
        /// </summary>
        public ItemTypesSeeder(AdminContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Builds one ReportItemType per catalogue entry, so the result has 48 rows.
        /// </summary>
        public override List<ReportItemType> GetSeeds()
        {
            // The lambda below captures and increments this local, so the first row gets Order 1,
            // the second 2, and so on.
            var order = 0;
            // ToList enumerates the query once, right here; without it each later enumeration
            // would keep counting from the last value and hand out new Order numbers.
            return ItemTypesSchema.Values.Select(a => new ReportItemType
            {
                Name = a.Name,
                SpanSize = a.SpanSize,
                PresentType = a.PresentType,
                ChartType = a.ChartType,
                HasStaticLabels = a.HasStaticLabels,
                Order = ++order
            }).ToList();
        }

        /// <summary>
        /// Identity is all five schema fields; Order and any key take no part, so two rows that
        /// differ only in Order compare equal.
        /// </summary>
        protected override bool ItemIsEqual(ReportItemType item1, ReportItemType item2)
        {
            return item1.Name == item2.Name &&
            item1.SpanSize == item2.SpanSize &&
            item1.PresentType == item2.PresentType &&
            item1.ChartType == item2.ChartType &&
            item1.HasStaticLabels == item2.HasStaticLabels;
        }

        /// <summary>
        /// Builds an unsaved probe with the same five fields that ItemIsEqual compares, so the
        /// inherited GetItem overload can match it against stored rows.
        /// </summary>
        public ReportItemType GetItem(Items type)
        {
            // The indexer throws KeyNotFoundException only for a value cast from an int that is
            // not a declared member.
            var itemType = ItemTypesSchema[type];
            return GetItem(
                new ReportItemType
                {
                    Name = itemType.Name,
                    SpanSize = itemType.SpanSize,
                    PresentType = itemType.PresentType,
                    ChartType = itemType.ChartType,
                    HasStaticLabels = itemType.HasStaticLabels,
                });
        }
    }

}
