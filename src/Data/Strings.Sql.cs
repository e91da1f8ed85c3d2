namespace DaldaRel
{
    /// <summary>
    /// SQL of the reports named in Strings.cs.
    /// </summary>
    public static partial class Strings
    {
        public const string Report_CompanyProfit_Query = @"";
        public const string Report_CustActReturnDetail_Query = @"";
        public const string Report_CustActSellDetail_Query = @"";
        public const string Report_CustomerActivity_Query = @"";
        public const string Report_CustomerActivity_Parts_Query = @"";
    }
}
