namespace DaldaRel
{
    /// <summary>
    /// Names and titles of the reporting model. The SQL of the reports named here is in
    /// Strings.Sql.cs.
    /// </summary>
    public static partial class Strings
    {
        /// <summary>
        /// Schema of every portal table; the ERP's own tables stay in dbo.
        /// </summary>
        public const string Cyrevel_Launcher_Portal = "Portal";

        public const string ReportItemType_Table = "Table";
        public const string ReportItemType_Chart = "Chart";
        public const string ReportItemType_Row = "Row";
        public const string ReportItemType_Map = "Map";

        // chart.js chart types.
        public const string ChartType_Pie = "pie";
        public const string ChartType_Line = "line";
        public const string ChartType_Bar = "bar";
        public const string ChartType_Doughnut = "doughnut";

        public const string Report_CompanyProfit_DbObjectName = "CompanyProfit";
        public const string Report_CompanyProfit_Title = "سود و زیان";
        public const string DbObjName_CustActivities = "CustActReturnDetails";
        public const string Report_CustActReturnDetail_Title = "جزئیات برگشت از فروش";
        public const string Report_CustActSellDetail_DbObjectName = "CustActSellDetails";
        public const string Report_CustActSellDetail_Title = "جزئیات فاکتور فروش";
        public const string Report_CustomerActivity_DbObjectName = "CustomerActivity";
        public const string Report_CustomerActivity_Parts_DbObjectName = "CustomerActivityParts";
        public const string Report_CustomerActivity_Title = "گردش حساب مشتری";
    }
}
