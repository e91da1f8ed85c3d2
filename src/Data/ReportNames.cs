/*
 * Keeps the names of the SQL objects behind each report and the Persian titles shown for them, as
 * two constant classes, each with a Dashboard subclass.
 */
namespace DaldaRel.Data
{
    /// <summary>
    /// Names of the SQL objects behind the reports; the dashboard names are also the items' Names.
    /// </summary>
    public static class DbObjectNames
    {
        /// <summary>
        /// nameof makes each value its own identifier. CustomerBedehkaranGhadimiHeader therefore
        /// equals the name in its CREATE FUNCTION script and the CreateFunctions member of the same
        /// name, and renaming a member breaks that match.
        /// </summary>
        public const string CustomerBedehkaranGhadimiHeader = nameof(CustomerBedehkaranGhadimiHeader);
        public const string CustomerBestankaranGhadimiHeader = nameof(CustomerBestankaranGhadimiHeader);
        public const string CustomerList = nameof(CustomerList);
        public const string Liquidity = nameof(Liquidity);
        public const string NetBuyItemsDetail = nameof(NetBuyItemsDetail);
        public const string NetSaleItemsDetail = nameof(NetSaleItemsDetail);
        public const string PaymentCheques = nameof(PaymentCheques);
        public const string PaymentList = nameof(PaymentList);
        public const string PreInvoiceList = nameof(PreInvoiceList);
        public const string ProductList = nameof(ProductList);

        public static class Dashboard
        {
            public const string DashboardSale = nameof(DashboardSale);
            public const string DashboardBank = nameof(DashboardBank);
            public const string DashboardTopBeds = nameof(DashboardTopBeds);
            public const string DashboardTopKala = nameof(DashboardTopKala);
        }
    }

    /// <summary>
    /// Report titles.
    /// </summary>
    public static class ReportItemNames
    {
        /// <summary>
        /// Most members share a name with a DbObjectNames member. The Dashboard titles use other
        /// names, such as NetSaleDaily30 and Sarmayeh.
        /// </summary>
        public const string CustomerBedehkaranGhadimi = "بدهکاران قدیمی";
        public const string CustomerBestankaranGhadimi = "بستانکاران قدیمی";
        public const string CustomerList = "لیست مشتریان";
        public const string Liquidity = "نقدینگی";
        public const string NetBuyItemsDetail = "جزئیات خرید خالص اقلام";
        public const string NetSaleItemsDetail = "جزئیات فروش خالص اقلام";
        public const string PaymentCheques = "چک‌های پرداختی";
        public const string PaymentList = "لیست پرداخت‌ها";
        public const string PreInvoiceList = "لیست پیش فاکتورها";
        public const string ProductList = "لیست کالاها";

        public static class Dashboard
        {
            public const string NetSaleDaily30 = "فروش خالص سی روز اخیر";
            public const string Sarmayeh = "سرمایه";
            public const string TopBeds = "بیشترین بدهکاران";
            public const string TopKala = "پرفروش‌ترین کالاها";
        }
    }
}
