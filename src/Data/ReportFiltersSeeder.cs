/*
 * Builds the fixed catalogue of report filter definitions and feeds it to the BaseSeeder pipeline.
 * The constructor turns each Items member into a ReportFilter through small factory helpers. Each
 * helper fixes the query operator and asks the injected FilterTypesSeeder for the Id of the
 * matching filter type. GetSeeds numbers those definitions, then finds selector seeder classes by
 * reflection and appends whatever the enabled ones return. ItemIsEqual, ItemIsUpdated and
 * UpdateItem tell the base class how to match stored rows to seeds by Id, and which fields to
 * compare and copy.
 */
using DaldaRel.Data.FilterSelectorSeeders;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.DTO;
using DaldaRel.Data.Models.Entities;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DaldaRel.Data
{
    /// <summary>
    /// Seeder for ReportFilter rows. The context handed to the base constructor is the Context that
    /// GetSeeds later passes to each selector seeder it creates.
    /// </summary>
    public class ReportFiltersSeeder : BaseSeeder<ReportFilter>
    {
        /// <summary>
        /// Every factory helper reads this to turn a FilterTypesSeeder.Items value into a
        /// ReportFilterTypeId, so it has to be set before FiltersSchema is built.
        /// </summary>
        private FilterTypesSeeder filterTypesSeeder;

        #region Constant Names
        /// <summary>
        /// Public const values are copied into the code that refers to them when that code is
        /// compiled, so changing a value here needs those referencing assemblies rebuilt to take
        /// effect.
        /// </summary>
        public const string UDF_FILTER_VISITOR = "Udf_Filter_Visitor";
        public const string UDF_FILTER_CUSTOMER = "Udf_Filter_Customer";
        public const string UDF_FILTER_CITY = "Udf_Filter_City";
        public const string UDF_FILTER_PROVINCE = "Udf_Filter_Province";
        public const string UDF_FILTER_CUSTOMERGROUP = "Udf_Filter_CustomerGroup";
        public const string UDF_FILTER_USER = "Udf_Filter_User";
        public const string UDF_FILTER_USER_NAME = "Udf_Filter_User_Name";
        public const string UDF_FILTER_DRIVER = "Udf_Filter_Driver";
        public const string UDF_FILTER_DISTRIBUTOR = "Udf_Filter_Distributor";
        public const string UDF_FILTER_CLAIMS_OFFICER = "Udf_Filter_Claims_Officer";
        public const string UDF_FILTER_STORE = "Udf_Filter_Store";
        public const string UDF_FILTER_REGION = "Udf_Filter_Region";
        public const string UDF_FILTER_ROUTE = "Udf_Filter_Route";
        public const string UDF_FILTER_PRODUCTGROUP = "Udf_Filter_ProductGroup";
        public const string UDF_FILTER_PRODUCT = "Udf_Filter_Product";
        public const string UDF_FILTER_CURRENT_ACCOUNT = "Udf_Filter_Current_Account";
        public const string UDF_FILTER_BANK = "Udf_Filter_Bank";
        public const string UDF_FILTER_BANK_NAME = "Udf_Filter_Bank_Name";
        public const string UDF_FILTER_LINE = "Udf_Filter_Line";
        #endregion

        /// <summary>
        /// Maps each Items member to its ReportFilter definition, and every member declared in
        /// Items has an entry. GetSeeds returns these same instances and writes Order onto them,
        /// and GetItem(Items) reads from here. Edits made through this public field therefore reach
        /// both.
        /// </summary>
        public Dictionary<Items, ReportFilter> FiltersSchema;
        /// <summary>
        /// Builds every definition eagerly, so each helper call below does a filter-type lookup
        /// during construction, once per schema entry.
        /// </summary>
        public ReportFiltersSeeder(AdminContext context , FilterTypesSeeder filterTypesSeeder) : base(context) { 
            // Must run before the initializer below, because every helper reads this field. With
            // it unset, the first GE call would throw NullReferenceException.
            this.filterTypesSeeder = filterTypesSeeder;

            FiltersSchema = new Dictionary<Items, ReportFilter>()
            {
                { Items.DateFrom ,                      GE(FA.DateFrom,R.FromDate)},
                { Items.DateTo ,                        LE(FA.DateFrom,R.ToDate)},

                { Items.DueDateTo ,                     LE(FA.DueDateTo,R.DueDateTo)},
                { Items.PayDateFrom ,                   GE(FA.PayDateFrom,R.PayDateFrom)},
                { Items.ReceiveDateFrom ,               GE(FA.ReceiveDateFrom,R.ReceiveDateFrom)},

                { Items.Date ,                          EQ(FA.DateFrom,R.Date)},
                { Items.DateRange ,                     DR(FA.DateFrom,R.DateRange)},

                { Items.ExpireDateRange ,               DR(FA.ExpireDateFrom,R.ExpireDateRange)},
                { Items.DateServerRange ,               DR(FA.DateServerFrom,R.DateServerRange)},
                
                { Items.DueDateRange ,                  DR(FA.DueDateTo,R.DueDateRange)},
                { Items.PayDateRange ,                  DR(FA.PayDateFrom,R.PayDateRange)},
                { Items.ReceiveDateRange,               DR(FA.ReceiveDateFrom,R.ReceiveDateRange)},

                { Items.SingleVisitor ,                 EQ(FA.VisitorId,R.Visitor,FE.Udf_FilterVisitor)},
                { Items.MultiVisitor,                   I(FA.VisitorId,R.Visitor,FE.Udf_FilterVisitor)},

                { Items.SingleBringVisitor ,            EQ(FA.BringerVisitorId,R.Visitor,FE.Udf_FilterVisitor)},
                { Items.MultiBringVisitor,              I(FA.BringerVisitorId,R.Visitor,FE.Udf_FilterVisitor)},

                { Items.SingleCustomer,                 EQ(FA.CustomerId,R.Customer,FE.Udf_FilterCustomer)},
                { Items.MultiCustomer,                  I(FA.CustomerId,R.Customer,FE.Udf_FilterCustomer)},

                { Items.SingleCity,                     EQ(FA.CityId,R.City,FE.Udf_FilterCity,FA.RegionId)},
                { Items.MultiCity,                      I(FA.CityId,R.City,FE.Udf_FilterCity,FA.RegionId)},

                { Items.SingleProvince,                 EQ(FA.ProvinceId,R.Province,FE.Udf_FilterProvince,FA.CityId)},
                { Items.MultiProvince,                  I(FA.ProvinceId,R.Province,FE.Udf_FilterProvince,FA.CityId)},

                { Items.SingleCurrentAccounts,          EQ(FA.CurrentAccountId,R.CurrentAccounts,FE.Udf_FilterCurrentAccount)},
                { Items.MultiCurrentAccounts,           I(FA.CurrentAccountId,R.CurrentAccounts,FE.Udf_FilterCurrentAccount)},
                
                { Items.SingleBank,                     EQ(FA.BankId,R.Bank,FE.Udf_FilterBank,FA.CurrentAccountId)},
                { Items.MultiBank,                      I(FA.BankId,R.Bank,FE.Udf_FilterBank,FA.CurrentAccountId)},

                { Items.SingleBankName,                 EQ(FA.BankName,R.Bank,FE.Udf_FilterBankName)},
                { Items.MultiBankName,                  I(FA.BankName,R.Bank,FE.Udf_FilterBankName)},

                { Items.SingleCustomerGroup,            EQ(FA.CustomerGroupId,R.CustomerGroup,FE.Udf_FilterCustomerGroup,FA.CustomerId)},
                { Items.MultiCustomerGroup,             I(FA.CustomerGroupId,R.CustomerGroup,FE.Udf_FilterCustomerGroup,FA.CustomerId)},

                { Items.SingleUser,                     EQ(FA.UserId,R.User,FE.Udf_FilterUser)},
                { Items.MultiUser,                      I(FA.UserId,R.User,FE.Udf_FilterUser)},

                { Items.SingleUserName,                 EQ(FA.UserName,R.User,FE.Udf_FilterUserName)},
                { Items.MultiUserName,                  I(FA.UserName,R.User,FE.Udf_FilterUserName)},

                { Items.SingleDriver,                   EQ(FA.DriverId,R.Driver,FE.Udf_FilterDriver)},
                { Items.MultiDriver,                    I(FA.DriverId,R.Driver,FE.Udf_FilterDriver)},

                { Items.SingleDistributor,              EQ(FA.DistributorId,R.Distributor,FE.Udf_FilterDistributor)},
                { Items.MultiDistributor,               I(FA.DistributorId,R.Distributor,FE.Udf_FilterDistributor)},

                { Items.SingleClaimsOfficer,            EQ(FA.ClaimsOfficerId,R.ClaimsOfficer,FE.Udf_FilterClaimsOfficer)},
                { Items.MultiClaimsOfficer,             I(FA.ClaimsOfficerId,R.ClaimsOfficer,FE.Udf_FilterClaimsOfficer)},

                { Items.SingleStore,                    EQ(FA.StoreId,R.Store,FE.Udf_FilterStore)},
                { Items.MultiStore,                     I(FA.StoreId,R.Store,FE.Udf_FilterStore)},

                { Items.SingleRegion,                   EQ(FA.RegionId,R.Region,FE.Udf_FilterRegion,FA.RouteId)},
                { Items.MultiRegion,                    I(FA.RegionId,R.Region,FE.Udf_FilterRegion,FA.RouteId)},

                { Items.SingleRoute,                    EQ(FA.RouteId,R.Route,FE.Udf_FilterRoute)},
                { Items.MultiRoute,                     I(FA.RouteId,R.Route,FE.Udf_FilterRoute)},

                { Items.SingleProductGroup,             EQ(FA.ProductGroupId,R.ProductGroup,FE.Udf_FilterProductGroup,FA.ProductId)},
                { Items.MultiProductGroup,              I(FA.ProductGroupId,R.ProductGroup,FE.Udf_FilterProductGroup,FA.ProductId)},

                { Items.SingleProduct,                  EQ(FA.ProductId,R.Product,FE.Udf_FilterProduct)},
                { Items.MultiProduct,                   I(FA.ProductId,R.Product,FE.Udf_FilterProduct)},
                    
                { Items.RangePrice,                     NR(FA.Price,R.PriceRange)},
                { Items.MinMaxPrice,                    B(FA.Price,R.PricesMinMax)},
                { Items.MinMaxBedPrice,                 B(FA.BedPrice,R.BedsPriceMinMax)},
                { Items.MinMaxReceivedPrice,            B(FA.Price,R.ReceivesPriceMinMax)},

                { Items.RadioCustomerIsSpecial,         RadioGroup(FA.IsSpecial,R.SpecialCustomer,new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts},
                                                                                                                                        { 1,R.SpecialCustomer},
                                                                                                                                        { 0,R.NotSpecialCustomers},
                                                                                                                                    })},

                { Items.RadioAccountStatus,             RadioGroup(FA.Status,R.CurrentAccountStatus,new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts},
                                                                                                                                        { 1,R.ActiveAccount},
                                                                                                                                        { 3,R.SuperAccount},
                                                                                                                                    })},

                { Items.RadioCustomerBalanceStatus,     RadioGroup(FA.Balance,R.BalanceStatus,new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts},
                                                                                                                                        { 1,R.CreditorCurrentAccount},
                                                                                                                                        { -1,R.DebtorCurrentAccount},
                                                                                                                                    })},

                { Items.RadioFactorStatus,     RadioGroup(FA.FactorStatus,R.BalanceStatus,new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts},
                                                                                                                                        { 1 ,R.Payment},
                                                                                                                                        { 0,R.Recipient},
                                                                                                                                    })},

                { Items.RadioChequeCustomerBank,        Radio(FA.Type,"",new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts },
                                                                                                                                        { 5 ,R.Bank},
                                                                                                                                        { 6,R.CheckBoxStatus},
                                                                                                                                        { 1,R.Customer},
                                                                                                                                    })},

                { Items.RadioChequeInterExternal,        RadioGroup(FA.IsExternal,"",new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts },
                                                                                                                                        { 0,R.Internall},
                                                                                                                                        { 1,R.Extrnal},
                                                                                                                                    })},

                { Items.RadioChequePassed,              Radio(FA.Passed,R.BalanceStatus, new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts},
                                                                                                                                        { 2,R.Dues},
                                                                                                                                        { 1,R.Passed},
                                                                                                                                        { 0,R.NotPassed}
                                                                                                                                    })},

                { Items.RadioChequeSystemCircuit,        RadioGroup(FA.IsCurrentCirculation,"",new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts },
                                                                                                                                        { 1,R.ActiveAccount},
                                                                                                                                        { 0,R.ConstantlyNotCirculation},
                                                                                                                                    })},

                { Items.RadioProductStock,              RadioGroup(FA.IsStock,R.ProductStockTitle ,new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts},
                                                                                                                                        { 1,R.StockProductsTitle},
                                                                                                                                        { -1,R.NotStockProductsTitle},
                                                                                                                                    })},

                { Items.RadioProductOrderPoint,         RadioGroup(FA.IsInOrderPoint,R.ProductOrderPointTitle ,new Dictionary<object, string>(){
                                                                                                                                        { FO.All,R.AllAccounts},
                                                                                                                                        { 1,R.OrderPointProductsTitle},
                                                                                                                                    })},

                { Items.SearchCustomerAddress ,         Se(FA.Address , R.SearchByAddress)},

                { Items.CheckCash ,                     C3(FA.Cash , R.CheckCash)},
                { Items.CheckPOS ,                      C3(FA.POS , R.CheckPOS)},
                { Items.CheckCheque ,                   C3(FA.Cheque , R.CheckCheque)},
                { Items.CheckRemittance ,               C3(FA.Remittance , R.CheckRemittance)},
                { Items.CheckChequeStatusBox,           C3(FA.IsAtBox , R.CheckBoxStatus)},
                { Items.CheckChequeStatusAtBank,        C3(FA.IsAtBank , R.CheckChequeAtBankStatus)},
                { Items.CheckChequeStatusRejected ,     C3(FA.Rejected, R.CheckChequeRejectedStatus)},
                { Items.CheckChequeStatusCashed ,       C3(FA.Cashed , R.CheckChequeCashedStatus)},
                { Items.CheckChequeStatusSpent ,        C3(FA.Spent , R.CheckChequeIsSpentStatus)},
                { Items.CheckChequeStatusReturned,      C3(FA.Returned , R.CheckChequeReturnStatus)},
                { Items.CheckLiquidityBlackList ,       C2(FA.IsBlackList , R.CheckLiquidityBlackList)},

                { Items.Divider ,                       Divider()},
                { Items.DividerBringers ,               Divider(R.BringerVisitors)},

                { Items.Line ,                          Line(FA.VisitorLineId ,R.VisitorLine, FE.Udf_FilterLine)},

                { Items.CheckPreInvoiceSaleAccept ,     C3(FA.FactorType , R.CheckPreInvoiceSaleAccept)},
                { Items.CheckCustActShowInReport ,      C2(FA.ShowInReport , R.CustomerActivityShowInReport)},
                { Items.CheckCustActByFinalDoc ,        C2(FA.ByFinalDoc , R.CustomerActivityByFinalDoc)},
                { Items.CheckCustActNoZeroBedBes,       C2(FA.NoZeroBedBes , R.CustomerActivityNoZeroBedBes)},
                { Items.CheckCustActFromLastZero,       C2(FA.FromLastZero , R.CustomerActivityFromLastZero)},

                {Items.RangeCustActNumber ,             NR(FA.BalanceStatus, R.NumberRowsRange)},
            };
        }

        /// <summary>
        /// Returns the schema definitions first, numbered by Order, followed by the seeds of every
        /// enabled selector seeder found in the executing assembly.
        /// </summary>
        public override List<ReportFilter> GetSeeds()
        {
            //seed static ReportFiltersSchema
            var order = 0;
            // Select assigns Order as a side effect, and ToList forces it to run. The counter
            // restarts at 1 on every call, so repeated calls give the same numbers. Numbering
            // follows the dictionary's enumeration, not the Items declaration order; for the
            // entries as added above that gives DateFrom 1, DateTo 2, DueDateTo 3.
            var seeds = FiltersSchema.Values.Select(x => { x.Order = ++order; return x; }).ToList();


            // Candidates are the types whose namespace equals R.NamespaceFilterSelectors, with the
            // base selector type excluded by its full name. Assembly.GetTypes returns types in no
            // guaranteed order, so the relative order of different selectors' seeds is not fixed.
            var types = Assembly.GetExecutingAssembly().GetTypes().Where(
                (c) => c.Namespace == R.NamespaceFilterSelectors
                && c.FullName != null
                && c.FullName != R.BaseFilterSelectorSeeder
                ).ToList();

            // Gathered separately from the numbered schema list, so Order on these seeds is
            // whatever each selector set, not a value assigned here.
            var selectorSeeds = new List<ReportFilter>();
            foreach (var type in types)
            {
                // Each candidate is created through a constructor that takes the context. A type
                // without such a constructor makes Activator throw. A type not deriving from
                // BaseFilterSelectorSeeder makes the cast throw. Either exception propagates out
                // of GetSeeds.
                var selector = (BaseFilterSelectorSeeder)Activator.CreateInstance(type.UnderlyingSystemType, Context);
                // A selector whose IsEnable returns false is still instantiated but adds no seeds.
                if (selector != null && selector.IsEnable())
                    selectorSeeds.AddRange(selector.GetSeeds());
            }

            // Appended after the schema entries, so selector seeds always follow all numbered
            // definitions in the returned list.
            seeds.AddRange(selectorSeeds);
            return seeds;
        }

        /// <summary>
        /// Matches a seed to a stored row by Id alone; Name, Title and the other fields play no
        /// part in the match.
        /// </summary>
        protected override bool ItemIsEqual(ReportFilter item1, ReportFilter item2)
        {
            return item1.Id == item2.Id;
        }

        /// <summary>
        /// Returns true when Title, Operator, DependentFilterName or ReportFilterTypeId differ.
        /// ViewName, Options and Order are not compared. A seed that differs only in those makes
        /// this return false, even though UpdateItem copies ViewName and Options.
        /// </summary>
        protected override bool ItemIsUpdated(ReportFilter item1, ReportFilter item2)
        {
            return
                !(item1.Title == item2.Title && item1.Operator == item2.Operator && item1.DependentFilterName == item2.DependentFilterName) ||
                 item1.ReportFilterTypeId != item2.ReportFilterTypeId;
        }

        /// <summary>
        /// Copies the six definition fields onto the stored entity and returns that same instance.
        /// Id, Name and Order keep their stored values.
        /// </summary>
        public override ReportFilter UpdateItem(ReportFilter dbItem, ReportFilter changedItem)
        {
            dbItem.Title = changedItem.Title;
            dbItem.Operator = changedItem.Operator;
            dbItem.ViewName = changedItem.ViewName;
            dbItem.Options = changedItem.Options;
            dbItem.DependentFilterName = changedItem.DependentFilterName;
            dbItem.ReportFilterTypeId = changedItem.ReportFilterTypeId;

            return dbItem;
        }

        /// <summary>
        /// Looks up the schema definition and passes it to the base GetItem overload. The indexer
        /// throws KeyNotFoundException only for a number cast to Items that is not a declared
        /// member.
        /// </summary>
        public ReportFilter GetItem(Items filter)
        {
            var item = FiltersSchema[filter];
            return GetItem(item);
        }

        /// <summary>
        /// Both divider entries get the Name taken from FilterTypesSeeder.Items.Divider and differ
        /// only in Title. The empty default gives a divider without a caption. No Operator is set,
        /// so it keeps the property's default value.
        /// </summary>
        private ReportFilter Divider(string title = "")
        {
            return new ReportFilter
            {
                Name = FilterTypesSeeder.Items.Divider.ToString(),
                Title = title,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.Divider).Id
            };
        }

        /// <summary>
        /// Lower-bound date filter: greater-than-or-equal, on the DatePicker filter type.
        /// </summary>
        private ReportFilter GE(string name, string title)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.GTE,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.DatePicker).Id
            };
        }

        /// <summary>
        /// Upper-bound date filter: less-than-or-equal, on the DatePicker filter type.
        /// </summary>
        private ReportFilter LE(string name, string title)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.LTE,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.DatePicker).Id
            };
        }

        /// <summary>
        /// This two-argument EQ is the exact-date filter on a DatePicker. Calls that pass a third,
        /// view-name argument resolve to the four-parameter overload further down instead.
        /// </summary>
        private ReportFilter EQ(string name, string title)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.EQ,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.DatePicker).Id
            };
        }

        /// <summary>
        /// Between filter on the DateRangePicker type, used by the DateRange entry and every
        /// *DateRange entry.
        /// </summary>
        private ReportFilter DR(string name, string title)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.BTW,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.DateRangePicker).Id
            };
        }

        /// <summary>
        /// Builds an option list that is stored with the SingleSelect filter type. Apart from that
        /// type Id, it produces exactly what RadioGroup produces.
        /// </summary>
        private ReportFilter Radio(string name, string title, Dictionary<object, string> items)
        {
            var options = "";
            // Options appear in the dictionary's enumeration order, which for these initializers
            // is the order written. In every call shown, FO.All comes first.
            foreach (var keyValuePair in items)
            {
                var value = keyValuePair.Key;
                var attr = keyValuePair.Value;

                // Each key is rendered with string.Format, through its ToString, alongside its
                // label. For example, RadioChequeCustomerBank passes FO.All, 5, 6 and 1, which
                // yields four fragments in that order.
                options += string.Format(R.ICheckClassLabelFormat, value, attr);
            }
            // Drops the last character of the joined fragments, which relies on
            // R.ICheckClassLabelFormat ending in a one-character separator. An empty items
            // dictionary would leave the length at -1 and make Substring throw
            // ArgumentOutOfRangeException.
            options = options.Substring(0, options.Length - 1);


            // The fragments are wrapped in the begin and end div markup from R. Operator EQ
            // compares the Name column with the chosen key.
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.EQ,
                Options = R.BeginRadioClassDiv + options + R.EndRadioClassDiv,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.SingleSelect).Id
            };
        }

        /// <summary>
        /// Paged single select whose choices come from the view named by viewName. The picked value
        /// is compared with the column by equality.
        /// </summary>
        private ReportFilter EQ(string name, string title, string viewName, string dependentFilterName = null)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                ViewName = viewName,
                DependentFilterName = dependentFilterName,
                Operator = ReportQueryFilter.QueryOperator.EQ,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.PagedSingleSelect).Id
            };
        }

        /// <summary>
        /// Same shape as the paged EQ overload, but typed as the Line filter type; only the
        /// Items.Line entry calls it.
        /// </summary>
        private ReportFilter Line(string name, string title, string viewName, string dependentFilterName = null)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                ViewName = viewName,
                DependentFilterName = dependentFilterName,
                Operator = ReportQueryFilter.QueryOperator.EQ,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.Line).Id
            };
        }

        /// <summary>
        /// Paged multi select whose choices come from the view named by viewName. The column must
        /// match one of the picked values through IN.
        /// </summary>
        private ReportFilter I(string name, string title, string viewName, string dependentFilterName = null)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                ViewName = viewName,
                DependentFilterName = dependentFilterName,
                Operator = ReportQueryFilter.QueryOperator.IN,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.PagedMultiSelect).Id
            };
        }

        /// <summary>
        /// Like I, but typed as the non-paged MultiSelect filter type.
        /// </summary>
        private ReportFilter MI(string name, string title, string viewName, string dependentFilterName = null)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                ViewName = viewName,
                DependentFilterName = dependentFilterName,
                Operator = ReportQueryFilter.QueryOperator.IN,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.MultiSelect).Id
            };
        }

        /// <summary>
        /// Text search that uses LIKE on the Search filter type; only the customer address entry
        /// calls it.
        /// </summary>
        private ReportFilter Se(string name, string title)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.LIKE,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.Search).Id
            };
        }

        /// <summary>
        /// Two-state checkbox on the CheckBox filter type, compared with EQ.
        /// </summary>
        private ReportFilter C2(string name, string title)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.EQ,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.CheckBox).Id
            };
        }

        /// <summary>
        /// Checkbox on the CheckBox3State filter type, compared with EQ; most checkbox entries in
        /// the schema use this rather than C2.
        /// </summary>
        private ReportFilter C3(string name, string title)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.EQ,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.CheckBox3State).Id
            };
        }

        /// <summary>
        /// Between filter whose bounds are written into Options. Every call shown keeps the
        /// defaults, so R.MinMaxNumericOptionsFormat receives 0 and 2147483647 (int.MaxValue).
        /// </summary>
        private ReportFilter B(string name, string title, int min = 0, int max = int.MaxValue)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.BTW,
                Options = string.Format(R.MinMaxNumericOptionsFormat,min,max),
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.MinMax).Id
            };
        }

        /// <summary>
        /// Numeric range on the Range filter type, with the same default bounds as B. It formats
        /// them with R.NumberOptionsFormat and uses operator EQ rather than BTW.
        /// </summary>
        private ReportFilter NR(string name, string title, int min = 0, int max = int.MaxValue)
        {
            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.EQ,
                Options = string.Format(R.NumberOptionsFormat, min, max),
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.Range).Id
            };
        }

        /// <summary>
        /// Same option building as Radio, including the trailing-character trim and the failure on
        /// an empty dictionary, but typed as the Radio filter type.
        /// </summary>
        private ReportFilter RadioGroup(string name, string title, Dictionary<object, string> items)
        {
            var options = "";
            foreach (var keyValuePair in items)
            {
                var value = keyValuePair.Key;
                var attr = keyValuePair.Value;

                options += string.Format(R.ICheckClassLabelFormat, value, attr);
            }
            options = options.Substring(0, options.Length - 1);


            return new ReportFilter()
            {
                Name = name,
                Title = title,
                Operator = ReportQueryFilter.QueryOperator.EQ,
                Options = R.BeginRadioClassDiv + options + R.EndRadioClassDiv,
                ReportFilterTypeId = filterTypesSeeder.GetItem(FilterTypesSeeder.Items.Radio).Id
            };
        }

        /// <summary>
        /// Keys of FiltersSchema. Members take implicit values counting up from 0. Inserting a
        /// member anywhere but the end changes the numeric value of every member after it. Order
        /// numbering is unaffected, because it follows the schema dictionary.
        /// </summary>
        public enum Items
        {
            /// <summary>
            /// Date members, built through GE, LE, two-argument EQ and DR.
            /// </summary>
            DateFrom, DateTo, Date, DateRange, ExpireDateRange, DateServerRange, DueDateRange, PayDateRange, ReceiveDateRange, DueDateTo, PayDateFrom, ReceiveDateFrom,

            SingleVisitor, MultiVisitor, SingleBringVisitor, MultiBringVisitor, SingleCustomer, MultiCustomer, SingleCustomerGroup, MultiCustomerGroup, SingleUser, MultiUser,
            SingleUserName, MultiUserName, SingleDriver, MultiDriver, SingleDistributor, MultiDistributor, SingleClaimsOfficer, MultiClaimsOfficer, SingleStore, MultiStore,
            SingleRegion, MultiRegion, SingleRoute, MultiRoute, SingleProductGroup, MultiProductGroup, SingleProduct, MultiProduct,
            SingleCurrentAccounts, MultiCurrentAccounts, SingleBank, MultiBank, SingleBankName, MultiBankName, SingleCity, MultiCity, SingleProvince, MultiProvince,

            /// <summary>
            /// Numeric bounds, radio lists and cheque status checkboxes.
            /// </summary>
            RangePrice, MinMaxPrice, MinMaxBedPrice, MinMaxReceivedPrice,
            RadioCustomerIsSpecial, RadioAccountStatus, RadioFactorStatus, RadioCustomerBalanceStatus, RadioChequeSystemCircuit,
            RadioChequeInterExternal,RadioChequeCustomerBank, RadioChequePassed, RadioProductStock, RadioProductOrderPoint,
            CheckChequeStatusBox,CheckChequeStatusAtBank,CheckChequeStatusCashed,CheckChequeStatusRejected,CheckChequeStatusSpent,CheckChequeStatusReturned,

            SearchCustomerAddress, CheckCash,CheckPOS, CheckCheque,CheckRemittance,CheckLiquidityBlackList,
             
            /// <summary>
            /// Layout entries: two dividers and the line picker.
            /// </summary>
            Divider, DividerBringers,Line,
             
            CheckPreInvoiceSaleAccept,CheckCustActShowInReport,CheckCustActByFinalDoc,
            CheckCustActNoZeroBedBes,CheckCustActFromLastZero,
             
            RangeCustActNumber,

        }
    }
}
