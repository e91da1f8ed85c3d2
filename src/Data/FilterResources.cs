/*
 * Holds the constant texts that the report filters are built from. R gives Persian captions, HTML
 * fragments and JSON option templates. FA gives the keys that tie a filter to a view column or
 * function parameter. FE gives the selector names, copied from ReportFiltersSeeder constants.
 * Every member is const or static readonly, so nothing here holds state. The FA keys keep working
 * only while their text equals the column aliases in CreateViews and the parameter names in
 * CreateFunctions.
 */
namespace DaldaRel.Data
{
    /// <summary>
    /// Captions and markup of the report filters.
    /// </summary>
    public static class R
    {
        /// <summary>
        /// Holds the namespace text; the next constant appends the class name to it, giving
        /// "DaldaRel.Data.FilterSelectorSeeders.BaseFilterSelectorSeeder".
        /// </summary>
        public const string NamespaceFilterSelectors = "DaldaRel.Data.FilterSelectorSeeders";
        public const string BaseFilterSelectorSeeder = NamespaceFilterSelectors + ".BaseFilterSelectorSeeder";

        // {0} is the option's value and {1} its label; the trailing comma is cut off after the last option.
        public const string ICheckClassLabelFormat = "<label class=\"icheck-label\"><input type=\"radio\" class=\"icheck\" value=\"{0}\"/>{1}</label>,";
        /// <summary>
        /// This pair opens and closes the wrapper around the radio labels built from
        /// ICheckClassLabelFormat.
        /// </summary>
        public const string BeginRadioClassDiv = "<div class=\"radio-list\">";
        public const string EndRadioClassDiv = "</div>";
        /// <summary>
        /// Doubled braces are literal braces under string.Format, so formatting with 0 and 500
        /// yields {"min":0,"max":500}.
        /// </summary>
        public const string MinMaxNumericOptionsFormat = "{{\"min\":{0},\"max\":{1}}}";
        /// <summary>
        /// Produces the same JSON with a fixed step of 1; for example, 1 and 20 give
        /// {"min":1,"max":20,"step":1}.
        /// </summary>
        public const string NumberOptionsFormat = "{{\"min\":{0},\"max\":{1},\"step\":1}}";

        /// <summary>
        /// These are the date filter captions, kept apart from the entity, amount and option
        /// captions that follow.
        /// </summary>
        public const string FromDate = "از تاریخ";
        public const string ToDate = "تا تاریخ";
        public const string DueDateTo = "تا تاریخ سررسید";
        public const string PayDateFrom = "از تاریخ پرداخت";
        public const string ReceiveDateFrom = "از تاریخ دریافت";
        public const string Date = "تاریخ";
        public const string DateRange = "بازه تاریخ";
        public const string ExpireDateRange = "بازه تاریخ انقضا";
        public const string DateServerRange = "بازه تاریخ ثبت";
        public const string DueDateRange = "بازه تاریخ سررسید";
        public const string PayDateRange = "بازه تاریخ پرداخت";
        public const string ReceiveDateRange = "بازه تاریخ دریافت";

        /// <summary>
        /// Entity selector captions. Most share a stem with an FA Id key and an FE selector, for
        /// example Visitor with FA.VisitorId and FE.Udf_FilterVisitor.
        /// </summary>
        public const string Visitor = "ویزیتور";
        public const string Customer = "مشتری";
        public const string City = "شهر";
        public const string Province = "استان";
        public const string CurrentAccounts = "حساب جاری";
        public const string Bank = "بانک";
        public const string CustomerGroup = "گروه مشتری";
        public const string User = "کاربر";
        public const string Driver = "راننده";
        public const string Distributor = "موزع";
        public const string ClaimsOfficer = "مسئول وصول";
        public const string Store = "انبار";
        public const string Region = "منطقه";
        public const string Route = "مسیر";
        public const string ProductGroup = "گروه کالا";
        public const string Product = "کالا";
        public const string VisitorLine = "خط ویزیتور";

        public const string PriceRange = "بازه مبلغ";
        public const string PricesMinMax = "حداقل و حداکثر مبلغ";
        public const string BedsPriceMinMax = "حداقل و حداکثر بدهی";
        public const string ReceivesPriceMinMax = "حداقل و حداکثر مبلغ دریافتی";
        public const string NumberRowsRange = "تعداد ردیف";

        /// <summary>
        /// Option captions. Several share a stem with an FA key, for example SpecialCustomer with
        /// FA.IsSpecial and Passed with FA.Passed.
        /// </summary>
        public const string SpecialCustomer = "مشتری ویژه";
        public const string NotSpecialCustomers = "مشتریان غیر ویژه";
        public const string AllAccounts = "همه";
        public const string CurrentAccountStatus = "وضعیت حساب";
        public const string ActiveAccount = "فعال";
        public const string SuperAccount = "ویژه";
        public const string BalanceStatus = "وضعیت مانده";
        public const string CreditorCurrentAccount = "بستانکار";
        public const string DebtorCurrentAccount = "بدهکار";
        public const string Payment = "پرداختی";
        public const string Recipient = "دریافتی";
        public const string CheckBoxStatus = "وضعیت";
        public const string Internall = "داخلی";
        public const string Extrnal = "خارجی";
        public const string Dues = "سررسید شده";
        public const string Passed = "پاس شده";
        public const string NotPassed = "پاس نشده";
        public const string ConstantlyNotCirculation = "خارج از گردش";
        public const string ProductStockTitle = "موجودی کالا";
        public const string StockProductsTitle = "کالاهای موجود";
        public const string NotStockProductsTitle = "کالاهای ناموجود";
        public const string ProductOrderPointTitle = "نقطه سفارش";
        public const string OrderPointProductsTitle = "کالاهای در نقطه سفارش";

        /// <summary>
        /// The Check* names line up with FA keys: CheckCash with Cash, CheckPOS with POS,
        /// CheckCheque with Cheque, CheckRemittance with Remittance, and CheckChequeRejectedStatus
        /// with Rejected.
        /// </summary>
        public const string SearchByAddress = "جستجو در آدرس";
        public const string CheckCash = "نقد";
        public const string CheckPOS = "کارتخوان";
        public const string CheckCheque = "چک";
        public const string CheckRemittance = "حواله";
        public const string CheckChequeAtBankStatus = "در بانک";
        public const string CheckChequeRejectedStatus = "برگشتی";
        public const string CheckChequeCashedStatus = "وصول شده";
        public const string CheckChequeIsSpentStatus = "خرج شده";
        public const string CheckChequeReturnStatus = "عودت شده";
        public const string CheckLiquidityBlackList = "لیست سیاه";
        public const string CheckPreInvoiceSaleAccept = "تنفیذ شده";
        public const string CustomerActivityShowInReport = "نمایش در گزارش";
        public const string CustomerActivityByFinalDoc = "بر اساس سند نهایی";
        public const string CustomerActivityNoZeroBedBes = "بدون گردش صفر";
        public const string CustomerActivityFromLastZero = "از آخرین مانده صفر";
        /// <summary>
        /// BringerVisitors has the FA key BringerVisitorId but no FE selector of its own.
        /// </summary>
        public const string BringerVisitors = "ویزیتور آورنده";
    }

    /// <summary>
    /// Filter keys: the column a view is filtered on, and the @parameter of a function argument.
    /// </summary>
    public static class FA
    {
        /// <summary>
        /// nameof turns each constant into its own identifier, so FA.DateFrom is "DateFrom".
        /// Renaming a member changes the key and breaks its match with aliases such as DateFrom in
        /// CreateViews.PaymentList.
        /// </summary>
        public const string DateFrom = nameof(DateFrom);
        /// <summary>
        /// DueDateTo and PayDateFrom are both aliases in CreateViews.PaymentCheques.
        /// </summary>
        public const string DueDateTo = nameof(DueDateTo);
        public const string PayDateFrom = nameof(PayDateFrom);
        public const string ReceiveDateFrom = nameof(ReceiveDateFrom);
        public const string ExpireDateFrom = nameof(ExpireDateFrom);
        public const string DateServerFrom = nameof(DateServerFrom);
        /// <summary>
        /// Id keys are compared with ERP master keys. A function takes an IN-list key as
        /// comma-joined text such as '3,7,12' and splits it with STRING_SPLIT.
        /// </summary>
        public const string VisitorId = nameof(VisitorId);
        public const string BringerVisitorId = nameof(BringerVisitorId);
        public const string CustomerId = nameof(CustomerId);
        public const string CityId = nameof(CityId);
        public const string ProvinceId = nameof(ProvinceId);
        public const string CurrentAccountId = nameof(CurrentAccountId);
        public const string BankId = nameof(BankId);
        public const string BankName = nameof(BankName);
        public const string CustomerGroupId = nameof(CustomerGroupId);
        public const string UserId = nameof(UserId);
        public const string UserName = nameof(UserName);
        public const string DriverId = nameof(DriverId);
        public const string DistributorId = nameof(DistributorId);
        public const string ClaimsOfficerId = nameof(ClaimsOfficerId);
        public const string StoreId = nameof(StoreId);
        public const string RegionId = nameof(RegionId);
        public const string RouteId = nameof(RouteId);
        public const string ProductGroupId = nameof(ProductGroupId);
        public const string ProductId = nameof(ProductId);
        public const string Price = nameof(Price);
        public const string BedPrice = nameof(BedPrice);
        public const string Status = nameof(Status);
        public const string Balance = nameof(Balance);
        /// <summary>
        /// FactorStatus is 0 or 1 in both net item views. A sale row is 0 and a sale return 1,
        /// while a buy is 1 and a buy return 0.
        /// </summary>
        public const string FactorStatus = nameof(FactorStatus);
        /// <summary>
        /// Type and Passed are columns of CreateViews.PaymentCheques, where IsCurrentCirculation is
        /// cast to INT.
        /// </summary>
        public const string Type = nameof(Type);
        public const string IsExternal = nameof(IsExternal);
        public const string IsSpecial = nameof(IsSpecial);
        public const string Passed = nameof(Passed);
        public const string IsCurrentCirculation = nameof(IsCurrentCirculation);
        /// <summary>
        /// In CreateViews.ProductList, IsStock is 1 or -1 and IsInOrderPoint is 1 or 0. Stock of 0
        /// gives IsStock -1, and stock equal to the order point counts as being in it.
        /// </summary>
        public const string IsStock = nameof(IsStock);
        public const string IsInOrderPoint = nameof(IsInOrderPoint);
        public const string Address = nameof(Address);
        public const string Cash = nameof(Cash);
        public const string POS = nameof(POS);
        public const string Cheque = nameof(Cheque);
        public const string Remittance = nameof(Remittance);
        public const string IsAtBox = nameof(IsAtBox);
        public const string IsAtBank = nameof(IsAtBank);
        public const string Rejected = nameof(Rejected);
        public const string Cashed = nameof(Cashed);
        public const string Spent = nameof(Spent);
        public const string Returned = nameof(Returned);
        /// <summary>
        /// IsBlackList is the only parameter of CreateFunctions.Liquidity, where NULL drops no
        /// account.
        /// </summary>
        public const string IsBlackList = nameof(IsBlackList);
        /// <summary>
        /// VisitorLineId comes from the visitor in most views, but from the store in the buy and
        /// product views.
        /// </summary>
        public const string VisitorLineId = nameof(VisitorLineId);
        /// <summary>
        /// FactorType is PreInvoice.SaleAccept in CreateViews.PreInvoiceList.
        /// </summary>
        public const string FactorType = nameof(FactorType);
        public const string ShowInReport = nameof(ShowInReport);
        public const string ByFinalDoc = nameof(ByFinalDoc);
        public const string NoZeroBedBes = nameof(NoZeroBedBes);
        public const string FromLastZero = nameof(FromLastZero);
        public const string BalanceStatus = nameof(BalanceStatus);
    }

    /// <summary>
    /// Selector procedures of the filters, run as EXEC name supervisorId.
    /// </summary>
    public static class FE
    {
        /// <summary>
        /// Each value is the matching ReportFiltersSeeder constant. Since const requires a
        /// compile-time constant, those members are const too, and changing a selector name there
        /// changes it here.
        /// </summary>
        public const string Udf_FilterVisitor = ReportFiltersSeeder.UDF_FILTER_VISITOR;
        public const string Udf_FilterCustomer = ReportFiltersSeeder.UDF_FILTER_CUSTOMER;
        public const string Udf_FilterCity = ReportFiltersSeeder.UDF_FILTER_CITY;
        public const string Udf_FilterProvince = ReportFiltersSeeder.UDF_FILTER_PROVINCE;
        public const string Udf_FilterCurrentAccount = ReportFiltersSeeder.UDF_FILTER_CURRENT_ACCOUNT;
        public const string Udf_FilterBank = ReportFiltersSeeder.UDF_FILTER_BANK;
        public const string Udf_FilterBankName = ReportFiltersSeeder.UDF_FILTER_BANK_NAME;
        public const string Udf_FilterCustomerGroup = ReportFiltersSeeder.UDF_FILTER_CUSTOMERGROUP;
        public const string Udf_FilterUser = ReportFiltersSeeder.UDF_FILTER_USER;
        public const string Udf_FilterUserName = ReportFiltersSeeder.UDF_FILTER_USER_NAME;
        public const string Udf_FilterDriver = ReportFiltersSeeder.UDF_FILTER_DRIVER;
        public const string Udf_FilterDistributor = ReportFiltersSeeder.UDF_FILTER_DISTRIBUTOR;
        public const string Udf_FilterClaimsOfficer = ReportFiltersSeeder.UDF_FILTER_CLAIMS_OFFICER;
        public const string Udf_FilterStore = ReportFiltersSeeder.UDF_FILTER_STORE;
        public const string Udf_FilterRegion = ReportFiltersSeeder.UDF_FILTER_REGION;
        public const string Udf_FilterRoute = ReportFiltersSeeder.UDF_FILTER_ROUTE;
        public const string Udf_FilterProductGroup = ReportFiltersSeeder.UDF_FILTER_PRODUCTGROUP;
        public const string Udf_FilterProduct = ReportFiltersSeeder.UDF_FILTER_PRODUCT;
        public const string Udf_FilterLine = ReportFiltersSeeder.UDF_FILTER_LINE;
    }

    /// <summary>
    /// Filter option values.
    /// </summary>
    public static class FO
    {
        /// <summary>
        /// The "all" radio option: the report SQL reads it as no filter.
        /// </summary>
        public static readonly object All = "";
    }
}
