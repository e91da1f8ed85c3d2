/*
 * Registers the net sale items detail report on a database view. GetReportItem uses the
 * supervisory factory method to describe a wide Table12 report, with one row per invoice line
 * covering quantities, prices, discounts, the visitor's share and the customer's contact details.
 */
using System.Linq;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class NetSaleItemsDetailSeeder : ViewReportItemSeeder
    {
        public NetSaleItemsDetailSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder,
            ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder,
            ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder,
            chartStylesSeeder, reportHeadersSeeder)
        {
        }
        public override string GetDbObjectName()
        {
            return DbObjectNames.NetSaleItemsDetail;
        }
        protected override string GetViewQuery()
        {
            return CreateViews.NetSaleItemsDetail;
        }
        protected override ReportItem GetReportItem()
        {
            // One number, 10, comes before twenty-eight header items. Compared with the buy detail
            // seeder, this adds the visitor name, product code, value discount count and amount,
            // and visitor share and percent. It also adds the customer code, address, city, mobile
            // and both phone numbers. UserName stays last in both lists.
            return ReportItemFactory.MakeSupervisoryReportItem(ReportItemNames.NetSaleItemsDetail,
                ItemTypesSeeder.Items.Table12, ReportGroupsSeeder.Items.NetSaleItemsDetail, 10, 
                ReportHeadersSeeder.Items.FactorId, ReportHeadersSeeder.Items.Date, ReportHeadersSeeder.Items.CustomerName,
                ReportHeadersSeeder.Items.VisitorName, ReportHeadersSeeder.Items.ProductCode, ReportHeadersSeeder.Items.ProductName, 
                ReportHeadersSeeder.Items.ContentNumber, ReportHeadersSeeder.Items.UnitsNumber, ReportHeadersSeeder.Items.ItemsNumber,
                ReportHeadersSeeder.Items.ItemsPrice, ReportHeadersSeeder.Items.UnitsPrice, ReportHeadersSeeder.Items.Sum,
                ReportHeadersSeeder.Items.CountValueDiscount, ReportHeadersSeeder.Items.ValueDiscount,
                ReportHeadersSeeder.Items.TotalSum, ReportHeadersSeeder.Items.VisitorShare,
                ReportHeadersSeeder.Items.DiscountPercent, ReportHeadersSeeder.Items.PromotionPercent,
                ReportHeadersSeeder.Items.VisitorPercent, ReportHeadersSeeder.Items.TaxPercent, ReportHeadersSeeder.Items.ChargePercent,
                ReportHeadersSeeder.Items.CustomerCode, ReportHeadersSeeder.Items.Address, ReportHeadersSeeder.Items.City,
                ReportHeadersSeeder.Items.Mobile, ReportHeadersSeeder.Items.Tel1, ReportHeadersSeeder.Items.Tel2,
                ReportHeadersSeeder.Items.UserName);
        }
    }
}
