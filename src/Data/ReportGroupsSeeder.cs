/*
 * Builds the seed data for the report menu: a tree of report groups, each carrying ordered filter
 * settings and the roles allowed to use it. The constructor builds the whole tree at once through
 * nested CreateReportGroup calls, turning filter enums into entities through the given
 * ReportFiltersSeeder and roles through the given RolesSeeder. Groups are identified only by their
 * enum name, stored in Name. GetSeeds hands out the top-level groups numbered in sequence, and
 * ItemIsUpdated and UpdateItem decide which stored fields count as changed and get copied. Ids
 * come from a static counter that the constructor resets.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using static DaldaRel.Data.ReportFiltersSeeder.Items;
using static DaldaRel.Data.Models.Entities.Role.Items;

namespace DaldaRel.Data
{
    public class ReportGroupsSeeder : BaseSeeder<ReportGroup>
    {
        /// <summary>
        /// Each member's name becomes ReportGroup.Name through ToString, and Name is the only field
        /// ItemIsEqual compares, so renaming a member turns it into a different group for matching
        /// purposes; this class never stores the numeric values.
        /// </summary>
        public enum Items
        {
            Dashboard,
            Rahyab,
            RahyabOnline,
            RahyabOffline,
            Customer,
            Customers,
            CustomerActivity,
            CustomerBedehkaranGhadimi,
            CustomerBestankaranGhadimi,
            Sale,
            NetSaleItemsDetail,
            PreInvoiceList,
            Buy,
            NetBuyItemsDetail,
            Profit,
            CompanyProfit,
            Personals,
            VisitorsSale,
            Finance,
            ReceivedList,
            PaymentList,
            ReceivedCheques,
            PaymentCheques,
            Liquidity,
            Store,
            Products,
            SubReports,
            CustActSellDetail,
            CustActReturnDetail,
            CustAct17Detail,
            CustAct20Detail,
            CustAct21Detail,
            CustAct27Detail,
        }
        
        /// <summary>
        /// Holds top-level groups only; children exist only inside their parent's ChildGroups and
        /// are not keys here, so GetSeeds returns just the roots.
        /// </summary>
        public Dictionary<Items, ReportGroup> ReportGroupsSchema;
        /// <summary>
        /// Read by CreateReportGroupFilters while the constructor is still filling
        /// ReportGroupsSchema.
        /// </summary>
        public ReportFiltersSeeder ReportFiltersSeeder;
        /// <summary>
        /// Read by CreateRoleReport to resolve each role enum into its Role entity.
        /// </summary>
        private RolesSeeder RolesSeeder;

        /// <summary>
        /// Static, so every instance shares one counter; each CreateReportGroup call takes the next
        /// value as the group's Id.
        /// </summary>
        private static int ID_COUNTER = 0;

        public ReportGroupsSeeder(AdminContext context, ReportFiltersSeeder reportFiltersSeeder,
            RolesSeeder rolesSeeder) : base(context)
        {
            // Both seeders must be assigned before the dictionary initializer runs, because
            // building the schema calls into them immediately; assigning them later would
            // dereference null.
            ReportFiltersSeeder = reportFiltersSeeder;
            RolesSeeder = rolesSeeder;
            // Restarts Id numbering at 1 for each new seeder, so the same schema yields the same
            // Ids each time it is built.
            ID_COUNTER = 0;


            // A parent's arguments, including its children, are evaluated before its own
            // CreateReportGroup body increments the counter, so children get lower Ids than their
            // parent: Dashboard gets 1, RahyabOnline 2, RahyabOffline 3 and Rahyab 4. Filters are
            // given either as a bare enum value or as a tuple adding a class list, default value
            // or required flag. Personals is built with isActive false, and SubReports and its two
            // children are built hidden.
            ReportGroupsSchema = new Dictionary<Items, ReportGroup>{
                { Items.Dashboard, CreateReportGroup(Supervisor, Items.Dashboard, "داشبورد"
                                    , "mdi-speedometer", "/Dashboard", CreateReportGroupFilters(Line))},
                { Items.Rahyab, CreateReportGroup(Items.Rahyab, "راهیاب","mdi-google-maps",
                                    null,null,CreateReportGroupChilds(
                            CreateReportGroup(Items.RahyabOnline, "آنلاین", "mdi-map-marker", "RahyabGps"
                                , CreateReportGroupFilters(Line, (MultiVisitor, true))),
                            CreateReportGroup(Items.RahyabOffline,"آفلاین","mdi-map-marker-off", "RahyabOfflineG",
                                CreateReportGroupFilters(Line, Date, (SingleVisitor, true)))))},
                { Items.Customer, CreateReportGroup(Items.Customer, "مشتریان", "mdi-account-multiple", null, null,
                        CreateReportGroupChilds(
                            CreateReportGroup(Items.Customers, "مشتریان", "mdi-account-multiple", "Customers",
                                CreateReportGroupFilters(Line,MultiCustomerGroup,MultiVisitor,MultiProvince,MultiCity,MultiRegion,MultiRoute)),
                            CreateReportGroup(Items.CustomerActivity,"فعالیت مشتریان","mdi-fire","CA_16",
                                CreateReportGroupFilters(Line,(SingleCustomer, true),
                                    (CheckCustActShowInReport, "custact-option"),
                                    (CheckCustActByFinalDoc, "custact-option"),
                                    (CheckCustActNoZeroBedBes, "custact-option"),
                                    (DateRange, true),
                                    (CheckCustActFromLastZero, "custact-option"))),
                            CreateReportGroup(Items.CustomerBedehkaranGhadimi,"بدهکاران قطعی","mdi-sticker-minus",
                                "Bedehkar",CreateReportGroupFilters(Line,DateRange,MultiVisitor,MultiCustomerGroup,MultiProvince,MultiCity,MultiRegion,MultiRoute,MinMaxBedPrice)),
                            CreateReportGroup(Items.CustomerBestankaranGhadimi, "طلبکاران قطعی","mdi-sticker-plus-outline",
                                "Bestankar",CreateReportGroupFilters(Line,DateRange,MultiVisitor,MultiCustomerGroup,MultiProvince,MultiCity,MultiRegion,MultiRoute)))) },
                { Items.Personals, CreateReportGroup(Items.Personals, "Personals", "any", null, null,
                        CreateReportGroupChilds(
                            CreateReportGroup(Items.VisitorsSale, "VisitorsSale", "any", "VisitorsSale",
                                CreateReportGroupFilters(Line,DateRange,RadioFactorStatus,MultiCustomerGroup,MultiCustomer,MultiVisitor,MultiDriver,MultiDistributor,MultiUserName,MultiProductGroup,MultiProduct,MultiStore,MultiProvince,MultiCity,MultiRegion,MultiRoute))),
                        false, false) },
                { Items.Sale, CreateReportGroup(Items.Sale, "فروش", "mdi-label-percent-outline", null, null,
                        CreateReportGroupChilds(
                            CreateReportGroup(Items.NetSaleItemsDetail, "گزارش فروش", "mdi-label-heart-outline", "DoorNetSell",
                                CreateReportGroupFilters(Line,DateRange,RadioFactorStatus,MultiCustomerGroup,MultiCustomer,MultiVisitor,MultiDriver,MultiDistributor,MultiUser,MultiProductGroup,MultiProduct,MultiStore,MultiProvince,MultiCity,MultiRegion,MultiRoute)),
                            CreateReportGroup(Items.PreInvoiceList, "پیش فاکتورها", "mdi-file-document-outline", "PreBuy",
                                CreateReportGroupFilters(Line,DateRange,MultiCustomerGroup,MultiCustomer,MultiVisitor,CheckPreInvoiceSaleAccept)))) },
                { Items.Buy, CreateReportGroup(Supervisor, Items.Buy, "خرید", "mdi-basket-plus-outline","/Buy/Index", null,
                        CreateReportGroupChilds(
                            CreateReportGroup(Supervisor, Items.NetBuyItemsDetail, "گزارش خرید", "mdi-basket-plus-outline", "DoorNetBuy",
                                CreateReportGroupFilters(Line,DateRange,RadioFactorStatus,MultiCustomerGroup,MultiCustomer,MultiUserName,MultiProductGroup,MultiProduct,MultiStore,MultiProvince,MultiCity,MultiRegion,MultiRoute)))) },
                { Items.Finance, CreateReportGroup(Items.Finance, "مالی", "mdi-wallet-outline", null, null,
                        CreateReportGroupChilds(
                            CreateReportGroup(Items.ReceivedList, "دریافتی ها", "mdi-cash", "Tasfie_Eamoughata1",
                                CreateReportGroupFilters(Line,DateRange,CheckCash,CheckPOS,CheckCheque,CheckRemittance,MultiCustomerGroup,MultiCustomer,MultiVisitor,MultiUser,MultiProvince,MultiCity,MultiRegion,MultiRoute,MinMaxReceivedPrice,DividerBringers,MultiDriver,MultiDistributor,MultiBringVisitor,MultiClaimsOfficer)),
                            CreateReportGroup(Supervisor, Items.PaymentList, "پرداختی ها", "mdi-currency-usd-off",
                                    "TasfiePardakht",CreateReportGroupFilters(Line,DateRange,MultiCustomerGroup,MultiCustomer,MultiVisitor,MultiUser,MultiProvince,MultiCity,MultiRegion,MultiRoute)),
                            CreateReportGroup(Items.ReceivedCheques, "چک های دریافتی", "mdi-square-inc-cash",
                                "checkFund2",CreateReportGroupFilters(Line,ReceiveDateFrom,(DueDateTo, "any", "StrPersianDate1"),
                                    Divider,CheckChequeStatusBox,CheckChequeStatusAtBank,CheckChequeStatusCashed,CheckChequeStatusRejected,CheckChequeStatusSpent,CheckChequeStatusReturned,
                                    Divider,(RadioChequeSystemCircuit, "cheque-option"),(RadioChequeInterExternal, "cheque-option"),
                                    Divider,MultiCustomerGroup,MultiCustomer,MultiVisitor,MultiUser,MultiBankName,MultiProvince,MultiCity,MultiRegion,MultiRoute)),
                            CreateReportGroup(Supervisor,Items.PaymentCheques, "چک های پرداختی", "mdi-square-inc-cash",
                                    "checkPardakhtI2",CreateReportGroupFilters(Line,PayDateFrom,(DueDateTo, "any", "StrPersianDate3"),
                                    RadioChequePassed,RadioChequeSystemCircuit,RadioChequeCustomerBank,MultiCustomerGroup,MultiCustomer,MultiCurrentAccounts,MultiUser,MultiProvince,MultiCity,MultiRegion,MultiRoute)),
                            CreateReportGroup(Supervisor, Items.Liquidity, "نقدینگی", "mdi-cash-100",
                                    "Naghdigi",CreateReportGroupFilters((CheckLiquidityBlackList, "liquidity-option"))),
                            CreateReportGroup(Supervisor, Items.CompanyProfit, "سود و زیان بنگاه","mdi-square-inc-cash",
                                    "ProfitLoss",CreateReportGroupFilters(Line,DateRange))))},
                { Items.Store, CreateReportGroup(Items.Store, "انبار", "mdi-warehouse", null, null,
                        CreateReportGroupChilds(
                            CreateReportGroup(Items.Products, "کالاها", "mdi-cube-outline", "Kala2",
                                CreateReportGroupFilters(Line,MultiProductGroup,MultiStore,RadioProductStock,RadioProductOrderPoint)))) }, 
                { Items.SubReports, CreateReportGroup(Items.SubReports, "زیرگزارش ها", "any", null, null, 
                    CreateReportGroupChilds(
                        CreateReportGroup(Items.CustActSellDetail, "فاکتور فروش", "any", "CustActSellDetail",
                            CreateReportGroupFilters(RangeCustActNumber), null, true, true),
                        CreateReportGroup(Items.CustActReturnDetail, "CustActReturnDetail", "any", "CustActReturnDetail",
                            CreateReportGroupFilters(RangeCustActNumber), null, true, true)),
                    true, true) },
            };
        }

        /// <summary>
        /// Eagerly loads each group's filter links and the ReportFilter behind each link so they
        /// are populated on enumeration; ChildGroups and RoleReports are not included.
        /// </summary>
        public override IEnumerable<ReportGroup> GetDbItems()
        {
            return DbSet
                .Include(group => group.ReportGroupFilters)
                .ThenInclude(groupFilter => groupFilter.ReportFilter);
        }

        /// <summary>
        /// Numbers the top-level groups 1, 2, 3… in the sequence the dictionary yields its values.
        /// Repeated calls hand back the same instances with the same numbers.
        /// </summary>
        public override List<ReportGroup> GetSeeds()
        {
            int order = 0;
            var seeds = ReportGroupsSchema.Values.ToList();
            foreach (var group in seeds)
            {
                group.Order = ++order;
            }
            return seeds;
        }

        /// <summary>
        /// Matches on Name alone, so a stored group and a seed with the same Name but a different
        /// Title count as the same item, and that difference is left to ItemIsUpdated.
        /// </summary>
        protected override bool ItemIsEqual(ReportGroup item1, ReportGroup item2)
        {
            return item1.Name == item2.Name;
        }

        /// <summary>
        /// Only Title, Icon, Path, Order and the parent id count as changes; Hidden, IsActive,
        /// filters, children and role reports are not compared. A missing ReportGroupId on item2 is
        /// ignored: item1 with parent 4 and item2 with none is not an update on that basis alone.
        /// </summary>
        protected override bool ItemIsUpdated(ReportGroup item1, ReportGroup item2)
        {
            return item1.Title != item2.Title
                || item1.Icon != item2.Icon
                || item1.Path != item2.Path
                || item1.Order != item2.Order
                || (item2.ReportGroupId.HasValue && item1.ReportGroupId != item2.ReportGroupId);
        }

        /// <summary>
        /// Copies exactly the fields ItemIsUpdated compares onto the tracked database instance and
        /// returns that same instance.
        /// </summary>
        public override ReportGroup UpdateItem(ReportGroup dbItem, ReportGroup changedItem)
        {
            dbItem.Title = changedItem.Title;
            dbItem.Icon = changedItem.Icon;
            dbItem.Path = changedItem.Path;
            dbItem.Order = changedItem.Order;
            // A seed without a parent id never clears the stored parent, which matches the
            // HasValue guard in ItemIsUpdated.
            if (changedItem.ReportGroupId.HasValue)
                dbItem.ReportGroupId = changedItem.ReportGroupId;
            return dbItem;
        }

        /// <summary>
        /// The probe has only Name set, the single field ItemIsEqual compares.
        /// </summary>
        public ReportGroup GetItem(Items group)
        {
            return GetItem(new ReportGroup { Name = group.ToString() });
        }

        /// <summary>
        /// Turns a mixed argument list into ReportGroupFilter links numbered in argument order.
        /// Accepted shapes are a bare filter enum, (filter, classList), (filter, classList,
        /// defaultValue), (filter, required), (filter, classList, required) and (filter, classList,
        /// defaultValue, required). Fields a shape leaves out stay null or false.
        /// </summary>
        private List<ReportGroupFilter> CreateReportGroupFilters(params object[] items)
        {
            var filters = new List<ReportGroupFilter>();
            int order = 0;
            foreach (var item in items)
            {
                ReportFiltersSeeder.Items filter;
                string classList = null;
                string defaultValue = null;
                bool required = false;
                switch (item)
                {
                    case ValueTuple<ReportFiltersSeeder.Items, string> withClass:
                        filter = withClass.Item1;
                        classList = withClass.Item2;
                        break;
                    // For example (DueDateTo, "any", "StrPersianDate1") lands here, giving
                    // classList "any" and defaultValue "StrPersianDate1" with required left false.
                    case ValueTuple<ReportFiltersSeeder.Items, string, string> withDefault:
                        filter = withDefault.Item1;
                        classList = withDefault.Item2;
                        defaultValue = withDefault.Item3;
                        break;
                    case ValueTuple<ReportFiltersSeeder.Items, bool> withRequired:
                        filter = withRequired.Item1;
                        required = withRequired.Item2;
                        break;
                    case ValueTuple<ReportFiltersSeeder.Items, string, bool> withClassRequired:
                        filter = withClassRequired.Item1;
                        classList = withClassRequired.Item2;
                        required = withClassRequired.Item3;
                        break;
                    case ValueTuple<ReportFiltersSeeder.Items, string, string, bool> withAll:
                        filter = withAll.Item1;
                        classList = withAll.Item2;
                        defaultValue = withAll.Item3;
                        required = withAll.Item4;
                        break;
                    // Any other argument, such as a tuple with its elements in another order,
                    // fails this unboxing cast with InvalidCastException while the schema is being
                    // built.
                    default:
                        filter = (ReportFiltersSeeder.Items)item;
                        break;
                }
                // Order counts every entry, Divider included, and restarts at 1 for each call. In
                // ReceivedCheques, Line is 1, ReceiveDateFrom 2, DueDateTo 3 and the first Divider
                // 4.
                filters.Add(new ReportGroupFilter
                {
                    Order = ++order,
                    ClassList = classList,
                    DefaultValue = defaultValue,
                    Required = required,
                    ReportFilter = ReportFiltersSeeder.GetItem(filter)
                });
            }
            return filters;
        }

        /// <summary>
        /// Numbers siblings 1..n in argument order. The numbering is local to each parent, so the
        /// first child of every group gets Order 1. It changes the groups passed in and returns
        /// them as a list.
        /// </summary>
        private List<ReportGroup> CreateReportGroupChilds(params ReportGroup[] items)
        {
            int order = 0;
            foreach (var group in items)
            {
                group.Order = ++order;
            }
            return items.ToList();
        }

        /// <summary>
        /// With no excluded roles, the group is linked to all four roles.
        /// </summary>
        private ReportGroup CreateReportGroup(Items name, string title, string icon, string path,
            List<ReportGroupFilter> filters = null, List<ReportGroup> childs = null, bool hidden = false, bool isActive = true)
        {
            return CreateReportGroup(new List<Role.Items>(), name, title, icon, path, filters, childs, hidden, isActive);
        }

        /// <summary>
        /// Excludes a single role. For example, passing Supervisor gives the group only SysAdmin,
        /// Admin and Reporter.
        /// </summary>
        private ReportGroup CreateReportGroup(Role.Items excludedRole, Items name, string title, string icon, string path,
            List<ReportGroupFilter> filters = null, List<ReportGroup> childs = null, bool hidden = false, bool isActive = true)
        {
            return CreateReportGroup(new List<Role.Items> { excludedRole }, name, title, icon, path, filters, childs, hidden, isActive);
        }

        /// <summary>
        /// Every CreateReportGroup overload ends here, so this is the only place an Id is consumed.
        /// </summary>
        private ReportGroup CreateReportGroup(List<Role.Items> excludedRoles, Items name, string title, string icon, string path,
            List<ReportGroupFilter> filters = null, List<ReportGroup> childs = null, bool hidden = false, bool isActive = true)
        {
            // Except also removes duplicates, and excluding a role that is not one of these four
            // has no effect.
            var roleReports = new List<Role.Items> { SysAdmin, Admin, Reporter, Supervisor }
                .Except(excludedRoles)
                .Select(CreateRoleReport)
                .ToList();
            // ChildGroups and ReportGroupFilters stay null when none are passed, as for leaf
            // groups without filters or any group without children.
            return new ReportGroup
            {
                Name = name.ToString(),
                Title = title,
                Icon = icon,
                Path = path,
                ReportGroupFilters = filters,
                Id = ++ID_COUNTER,
                ChildGroups = childs,
                Hidden = hidden,
                IsActive = isActive,
                RoleReports = roleReports
            };
        }

        /// <summary>
        /// Each group gets its own new RoleReport objects, while the Role entity inside comes from
        /// RolesSeeder.GetItem.
        /// </summary>
        private RoleReport CreateRoleReport(Role.Items role) => new RoleReport { Role = RolesSeeder.GetItem(role) };
    }
}
