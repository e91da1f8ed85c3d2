/*
 * Seeds report items. Each subclass yields exactly one ReportItem, built through
 * ReportItemFactory, and supplies the database object name and its creation query. The constructor
 * stores the four companion seeders, creates the factory around this instance, and then calls the
 * subclass's MakeDbObject. Later, GetSeeds calls GetReportItem and wraps the result in a
 * one-element list. The companion seeders' Items enums name the groups, item types and headers
 * that each subclass passes to the factory.
 */
using System.Collections.Generic;
using DaldaRel;
using DaldaRel.Data.Factory;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.ReportItemSeeders
{
    public abstract class BaseReportItemSeeder : BaseSeeder<ReportItem>
    {
        /// <summary>
        /// Public, so code holding this seeder, including the factory it is given, can reach the
        /// companion seeders.
        /// </summary>
        public readonly ReportGroupsSeeder ReportGroupsSeeder;
        public readonly ItemTypesSeeder ItemTypesSeeder;
        public readonly ChartStylesSeeder ChartStylesSeeder;
        public readonly ReportHeadersSeeder ReportHeadersSeeder;

        protected readonly ReportItemFactory ReportItemFactory;

        /// <summary>
        /// Name of the database object the seeded item is built on.
        /// </summary>
        public abstract string GetDbObjectName();
        abstract protected void MakeDbObject();
        abstract protected ReportItem GetReportItem();

        public BaseReportItemSeeder(
             AdminContext context,
             ReportGroupsSeeder reportGroupsSeeder,
             ItemTypesSeeder itemTypesSeeder,
             ChartStylesSeeder chartStylesSeeder,
             ReportHeadersSeeder reportHeadersSeeder)
            : base(context)
        {
            ReportGroupsSeeder = reportGroupsSeeder;
            ItemTypesSeeder = itemTypesSeeder;
            ChartStylesSeeder = chartStylesSeeder;
            ReportHeadersSeeder = reportHeadersSeeder;
            // Created before MakeDbObject runs, so an override can already use the factory.
            ReportItemFactory = new ReportItemFactory(this);

            // Virtual call from a base constructor. The override runs before the derived
            // constructor body, so it can rely only on what this constructor has already set.
            MakeDbObject();
        }
        /// <summary>
        /// Returns true unless a subclass overrides it. None of the seeders here do.
        /// </summary>
        public virtual bool IsEnable()
        {
            return true;
        }
        /// <summary>
        /// Null means no parts object. CustomerActivitySeeder overrides this to supply one.
        /// </summary>
        public virtual string GetPartsDbObjectName()
        {
            return null;
        }

        /// <summary>
        /// Always exactly one seed, and GetReportItem builds it anew on each call.
        /// </summary>
        public override List<ReportItem> GetSeeds()
        {
            return new List<ReportItem>() {
                GetReportItem()
            };
        }
        /// <summary>
        /// Seeds match on Name only, so an item whose title, order or headers changed still counts
        /// as the same item.
        /// </summary>
        protected override bool ItemIsEqual(ReportItem item1, ReportItem item2)
        {
            return item1.Name == item2.Name;
        }
    }
    /// <summary>
    /// Function-backed item with order 10 and item type Row12. It passes twelve profit headers to
    /// the factory in the order listed.
    /// </summary>
    public class CompanyProfitSeeder : FunctionReportItemSeeder
    {
        public CompanyProfitSeeder(
                AdminContext context,
                ReportGroupsSeeder reportGroupsSeeder,
                ItemTypesSeeder itemTypesSeeder,
                ChartStylesSeeder chartStylesSeeder,
                ReportHeadersSeeder reportHeadersSeeder)
            : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return Strings.Report_CompanyProfit_DbObjectName;
        }
        protected override string GetCreateFunctionQuery()
        {
            return Strings.Report_CompanyProfit_Query;
        }
        protected override ReportItem GetReportItem()
        {
            // Argument order is title, item type, group, order, DbObjectType, then headers. The 1
            // passed as DbObjectType is not 0, which ReportItem.IsViewReport treats as not a view.
            return ReportItemFactory.MakeReportItem(

                Strings.Report_CompanyProfit_Title,
                ItemTypesSeeder.Items.Row12,
                ReportGroupsSeeder.Items.CompanyProfit,
                10,//Order
                1,//DbObjectType Function
                new ReportHeadersSeeder.Items[] {
                    ReportHeadersSeeder.Items.ProfitTotalProducts,
                    ReportHeadersSeeder.Items.ProfitItemsDiscount,
                    ReportHeadersSeeder.Items.ProfitPersonalsSalary,
                    ReportHeadersSeeder.Items.ProfitDiscountsFromCustomer,
                    ReportHeadersSeeder.Items.ProfitDiscountsToCustomer,
                    ReportHeadersSeeder.Items.ProfitWorkersSalary,
                    ReportHeadersSeeder.Items.ProfitBedCost,
                    ReportHeadersSeeder.Items.ProfitBesCost,
                    ReportHeadersSeeder.Items.ProfitBedIncome,
                    ReportHeadersSeeder.Items.ProfitBesIncome,
                    ReportHeadersSeeder.Items.ProfitTransfer,
                    ReportHeadersSeeder.Items.ProfitNet
                }
                );
        }
    }
    /// <summary>
    /// Table item over a view. Note that MakeReportTable takes the group before the title, the
    /// reverse of MakeReportItem's order.
    /// </summary>
    public class CustActReturnDetailSeeder : ViewReportItemSeeder
    {
        public CustActReturnDetailSeeder(
                AdminContext context,
                ReportGroupsSeeder reportGroupsSeeder,
                ItemTypesSeeder itemTypesSeeder,
                ChartStylesSeeder chartStylesSeeder,
                ReportHeadersSeeder reportHeadersSeeder)
            : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return Strings.DbObjName_CustActivities;
        }
        protected override string GetViewQuery()
        {
            return Strings.Report_CustActReturnDetail_Query;
        }
        protected override ReportItem GetReportItem()
        {
            return ReportItemFactory.MakeReportTable(
                ReportGroupsSeeder.Items.CustActReturnDetail,
                Strings.Report_CustActReturnDetail_Title,
                20, //Order
                new ReportHeadersSeeder.Items[] {
                    ReportHeadersSeeder.Items.CustActDescription,
                    ReportHeadersSeeder.Items.CustActRawPrice,
                    ReportHeadersSeeder.Items.UnitsNumber,
                    ReportHeadersSeeder.Items.ItemsPrice,
                    ReportHeadersSeeder.Items.ItemsNumber,
                    ReportHeadersSeeder.Items.CustActTotalPrice,
                    ReportHeadersSeeder.Items.CustActDiscountPrice
                    }
                );
        }
    }
    /// <summary>
    /// Uses the same seven headers and order 20 as CustActReturnDetailSeeder. It differs only in
    /// group, title, object name and view query.
    /// </summary>
    public class CustActSellDetailSeeder : ViewReportItemSeeder
    {
        public CustActSellDetailSeeder(
                AdminContext context,
                ReportGroupsSeeder reportGroupsSeeder,
                ItemTypesSeeder itemTypesSeeder,
                ChartStylesSeeder chartStylesSeeder,
                ReportHeadersSeeder reportHeadersSeeder)
            : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return Strings.Report_CustActSellDetail_DbObjectName;
        }
        protected override string GetViewQuery()
        {
            return Strings.Report_CustActSellDetail_Query;
        }
        protected override ReportItem GetReportItem()
        {
            return ReportItemFactory.MakeReportTable(
                ReportGroupsSeeder.Items.CustActSellDetail,
                Strings.Report_CustActSellDetail_Title,
                20, //Order
                new ReportHeadersSeeder.Items[] {
                    ReportHeadersSeeder.Items.CustActDescription,
                    ReportHeadersSeeder.Items.CustActRawPrice,
                    ReportHeadersSeeder.Items.UnitsNumber,
                    ReportHeadersSeeder.Items.ItemsPrice,
                    ReportHeadersSeeder.Items.ItemsNumber,
                    ReportHeadersSeeder.Items.CustActTotalPrice,
                    ReportHeadersSeeder.Items.CustActDiscountPrice
                    }
                );
        }
    }
}
