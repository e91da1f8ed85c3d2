namespace DaldaRel.Data
{
    /// <summary>
    /// View bodies (the SELECT only; the seeder prefixes CREATE VIEW name AS).
    /// </summary>
    public static class CreateViews
    {
        public const string CustomerBestankaranGhadimiHeader = @"";
        public const string CustomerList = @"";
        public const string NetBuyItemsDetail = @"";
        public const string NetSaleItemsDetail = @"";
        public const string PaymentCheques = @"";
        public const string PaymentList = @"";
        public const string PreInvoiceList = @"";
        public const string ProductList = @"";

        public static class Dashboard
        {
            public const string DashboardBank = @"";
        }
    }

    /// <summary>
    /// Complete CREATE FUNCTION scripts; each function is named as in DbObjectNames.
    /// </summary>
    public static class CreateFunctions
    {
        public const string CustomerBedehkaranGhadimiHeader = @"";
        public const string Liquidity = @"";

        public static class Dashboard
        {
            public const string DashboardSale = @"";
            public const string DashboardTopBeds = @"";
            public const string DashboardTopKala = @"";
        }
    }
}
