/*
 * Registers the product list report on a database view and describes a table built by
 * MakeReportTable in the Products group. The table lists stock and order point, five sale-price
 * and pay-time pairs, and the consumer price, expiry date, store and last buy price.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class ProductListSeeder : ViewReportItemSeeder
    {
        public ProductListSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.ProductList;
        }
        protected override string GetViewQuery()
        {
            return CreateViews.ProductList;
        }
        protected override ReportItem GetReportItem()
        {
            // Passes the number 10, then twenty-three header items starting with Row. The five
            // sale prices are interleaved with their pay times (price 1, time 1, price 2 and so
            // on), so any added pair should keep that alternation. StoreName and
            // ProductLastBuyPrice come last.
            return ReportItemFactory.MakeReportTable(ReportGroupsSeeder.Items.Products, ReportItemNames.ProductList, 10,
                ReportHeadersSeeder.Items.Row,
                ReportHeadersSeeder.Items.ProductGroupName, ReportHeadersSeeder.Items.ProductName,
                ReportHeadersSeeder.Items.ProductCode, ReportHeadersSeeder.Items.ProductContent,
                ReportHeadersSeeder.Items.ProductContentMeasure, ReportHeadersSeeder.Items.ProductPartStock,
                ReportHeadersSeeder.Items.ProductUnitStock, ReportHeadersSeeder.Items.ProductOrderPoint,
                ReportHeadersSeeder.Items.ProductSalePrice1, ReportHeadersSeeder.Items.ProductPayTime1,
                ReportHeadersSeeder.Items.ProductSalePrice2, ReportHeadersSeeder.Items.ProductPayTime2,
                ReportHeadersSeeder.Items.ProductSalePrice3, ReportHeadersSeeder.Items.ProductPayTime3,
                ReportHeadersSeeder.Items.ProductSalePrice4, ReportHeadersSeeder.Items.ProductPayTime4,
                ReportHeadersSeeder.Items.ProductSalePrice5, ReportHeadersSeeder.Items.ProductPayTime5,
                ReportHeadersSeeder.Items.ProductConsumerPrice, ReportHeadersSeeder.Items.ProductExpireDate,
                ReportHeadersSeeder.Items.StoreName, ReportHeadersSeeder.Items.ProductLastBuyPrice);
        }
    }
}
