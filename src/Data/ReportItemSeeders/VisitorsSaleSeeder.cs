/*
 * Defines the VisitorSale view, one row per visitor from vwVisitorSale, with return figures from
 * vwVisitorReturn and a per-visitor net total from PersantReporte joined in. It also builds the
 * report table that shows the view.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Repository;
using static DaldaRel.Data.ChartStylesSeeder.Items;
using static DaldaRel.Data.ItemTypesSeeder.Items;
using static DaldaRel.Data.ReportGroupsSeeder.Items;
using static DaldaRel.Data.ReportHeadersSeeder.Items;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class VisitorsSaleSeeder : ViewReportItemSeeder
    {
        public VisitorsSaleSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder, ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder, ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder) { }

        public override string GetDbObjectName() => "VisitorSale";

        /// <summary>
        /// Both left outer joins keep visitors who have no return or PersantReporte rows; for them
        /// NetPorsant is NULL, and the return price counts as 0 through ISNULL. netprice is
        /// saleprice minus (GrossDiscount plus return price), and finalnetprice adds ReturnDiscount
        /// back. For example, a sale of 1000, discount 100, return 200 and return discount 20 give
        /// 700 and 720. The subquery sums PersantReporte per visitor, and for rows matching a fixed
        /// year, date and record key it subtracts a fixed amount from FinalNetPrice before summing
        /// into netpersant.
        /// </summary>
        protected override string GetViewQuery() =>
            @"SELECT cast (vs.visitorcode as nvarchar(50)) as ID, vs.visitorName, vs.saleprice, vs.grossdiscount, vs.finalgrossprice, 
                       vs.returnprice, vs.finalreturnreprice as FinalReturnPrice, vs.returndiscount, vs.saleprice - (vs.GrossDiscount + ISNULL(vr.returnprice ,0)) as netprice, netdiscount,
                       vs.saleprice - (vs.GrossDiscount + ISNULL(vr.returnprice ,0) - vs.ReturnDiscount) as finalnetprice,
                       vs.factorscount as SaleFactorsNumber, vs.netfactorscount as NetSaleFactorsNumber, vs.returnfactorscount as ReturnSaleFactorsNumber, vs.saleunits as SaleUnitsNumber, vs.saleitems as SaleItemsNumber, vs.returnunits as ReturnUnitsNumber, vs.returnitems as ReturnItemsNumber, vs.netunits as NetUnitsNumber, vs.netitems as NetItemsNumber,
                       vs.saleweight, vs.returnweight, vs.netweight, s.netpersant as NetPorsant, vs.prosales as ProductsNumber, vs.plsales as ProductGroupsNumber, vs.cusales as CustomersNumber
                FROM vwVisitorSale vs
		                 Left outer join vwVisitorReturn vr on vr.visitorcode = vs.visitorcode
		                 left outer join 
		                 (SELECT  VisitorCode, VisitorName, sum(p.SalePrice) as saleprice, sum(p.ReturnPrice) as returnprice, 
                                 sum(p.GrossDiscount) as grossdiscount, sum(p.ReturnDiscount) as returndiscount,sum(p.NetDiscount) as netdiscount, 
                                 sum(p.FinalNetPrice-(Case When p.year = '1399'and p.persiandate = '1399/01/29' and p.visitorrecordmasterkey = 19931919 Then 1318160926 else 0 end)) as netpersant FROM  PersantReporte p
		                            Group by p.VisitorCode, p.VisitorName) s
	                       on s.visitorcode = vs.visitorcode";

        /// <summary>
        /// Unlike the supervisory seeders, this uses MakeReportItem with the Table12 style and 10.
        /// The headers follow the view's aliased column order, skipping ID.
        /// </summary>
        protected override ReportItem GetReportItem() =>
            ReportItemFactory.MakeReportItem("فروش ویزیتورها",
                Table12,
                VisitorsSale,
                10,
                VisitorName, SalePrice, GrossDiscount, FinalGrossPrice, ReturnPrice, ReturnDiscount, FinalReturnPrice, NetPrice, NetDiscount, FinalNetPrice, SaleFactorsNumber, NetSaleFactorsNumber, ReturnSaleFactorsNumber, SaleUnitsNumber, SaleItemsNumber, ReturnUnitsNumber, ReturnItemsNumber, NetUnitsNumber, NetItemsNumber, SaleWeight, ReturnWeight, NetWeight, NetPorsant, ProductsNumber, ProductGroupsNumber, CustomersNumber);
    }
}
