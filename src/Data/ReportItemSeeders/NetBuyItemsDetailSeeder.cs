/*
 * Registers the net buy items detail report on a database view and describes a Table12 report of
 * invoice lines. Unlike the net sale detail seeder, it uses the plain MakeReportItem rather than
 * the supervisory variant.
 */
using System.Linq;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class NetBuyItemsDetailSeeder : ViewReportItemSeeder
    {
        public NetBuyItemsDetailSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.NetBuyItemsDetail;
        }
        protected override string GetViewQuery()
        {
            return CreateViews.NetBuyItemsDetail;
        }
        protected override ReportItem GetReportItem()
        {
            // One number, 10, comes before sixteen header items: invoice, date, customer, product,
            // quantities, prices, sums, discount, promotion, tax and charge percents, and user
            // name. There are no visitor or contact columns here.
            return ReportItemFactory.MakeReportItem(ReportItemNames.NetBuyItemsDetail, ItemTypesSeeder.Items.Table12,
                ReportGroupsSeeder.Items.NetBuyItemsDetail, 10, ReportHeadersSeeder.Items.FactorId,
                ReportHeadersSeeder.Items.Date, ReportHeadersSeeder.Items.CustomerName, ReportHeadersSeeder.Items.ProductName,
                ReportHeadersSeeder.Items.ContentNumber, ReportHeadersSeeder.Items.UnitsNumber, ReportHeadersSeeder.Items.ItemsNumber,
                ReportHeadersSeeder.Items.ItemsPrice, ReportHeadersSeeder.Items.UnitsPrice, ReportHeadersSeeder.Items.Sum,
                ReportHeadersSeeder.Items.DiscountPercent, ReportHeadersSeeder.Items.PromotionPercent, ReportHeadersSeeder.Items.TotalSum,
                ReportHeadersSeeder.Items.TaxPercent, ReportHeadersSeeder.Items.ChargePercent, ReportHeadersSeeder.Items.UserName);
        }
    }
}
