/*
 * Defines the fixed catalogue of report column headers and turns it into ReportHeader seed rows.
 * HeadersSchema maps each Items key to a HeaderSchema holding name, title, display type,
 * description, hidden flag and class list, built through the MakeHeader helpers. GetSeeds projects
 * that catalogue into entities, numbering Id and Order by position and resolving each display type
 * through the injected HeaderTypesSeeder. The BaseSeeder overrides define how stored rows are
 * loaded, matched against seeds, judged changed and overwritten. GetItem(Items) maps an enum key
 * back to its header row through the base lookup.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DaldaRel.Data
{
    /// <summary>
    /// DbSet and the single-argument GetItem(ReportHeader) used below come from
    /// BaseSeeder&lt;ReportHeader&gt;, which also receives the context from the constructor.
    /// </summary>
    public class ReportHeadersSeeder : BaseSeeder<ReportHeader>
    {
        /// <summary>
        /// GetSeeds needs this to turn each schema's HeaderTypesSeeder.Items value into a
        /// ReportHeaderType entity, so it must be set before GetSeeds runs.
        /// </summary>
        HeaderTypesSeeder headerTypesSeeder;
        /// <summary>
        /// This is a value type, so reading HeadersSchema[key] yields a copy; assigning to that
        /// copy's public fields leaves the dictionary entry unchanged unless the copy is stored
        /// back.
        /// </summary>
        public struct HeaderSchema
        {
            /// <summary>
            /// Shortest form: Description is null, Hidden is false and Class is the empty string.
            /// </summary>
            public HeaderSchema(string name, string title, HeaderTypesSeeder.Items type) : this(name, title, type, null, false,"") { }
            /// <summary>
            /// Keeps Class as the empty string, so only MakeStyledHeader produces a header with a
            /// non-empty class list.
            /// </summary>
            public HeaderSchema(string name, string title, HeaderTypesSeeder.Items type, string description, bool hidden) : this(name, title, type, description, hidden, "") { }

            /// <summary>
            /// Every other constructor chains here, so all six fields are set in one place.
            /// </summary>
            public HeaderSchema(string name, string title, HeaderTypesSeeder.Items type
                , string description, bool hidden, string classList)
            {
                Name = name;
                Title = title;
                Type = type;
                Description = description;
                Hidden = hidden;
                Class = classList;
            }

            /// <summary>
            /// Name and Title together form the identity used by ItemIsEqual and by GetItem(Items).
            /// </summary>
            public string Name;
            /// <summary>
            /// Because Title is part of that identity, two entries may share a title expression, as
            /// Address and CustomerAddress do, and still stay apart through their different Names.
            /// </summary>
            public string Title;
            /// <summary>
            /// GetSeeds resolves this through headerTypesSeeder.GetItem. ItemIsUpdated compares the
            /// resolved type's Name, not this enum value.
            /// </summary>
            public HeaderTypesSeeder.Items Type;
            /// <summary>
            /// A difference here between a stored row and its seed makes ItemIsUpdated report a
            /// change.
            /// </summary>
            public string Description;
            /// <summary>
            /// Hidden is copied into each seed, but ItemIsUpdated does not compare it and
            /// UpdateItem does not copy it.
            /// </summary>
            public bool Hidden;
            /// <summary>
            /// Class is handled the same way: set on new seeds, but not compared or copied when a
            /// stored row is updated.
            /// </summary>
            public string Class;
        }
        /// <summary>
        /// These values are the keys of HeadersSchema and, through ToString, the Name of most
        /// headers. Renaming a member therefore renames the seeded header and changes its identity
        /// under ItemIsEqual. Reordering members does not change Id or Order, since those follow
        /// the dictionary rather than the enum's numeric values. Some members, such as DayString,
        /// have no HeadersSchema entry, so GetItem(Items) throws KeyNotFoundException for them.
        /// </summary>
        public enum Items
        {
            /// <summary>
            /// Only the set of names matters to this class; their numeric values are never stored.
            /// </summary>
            CustomerId, CustomerName, CustomerAddress, CustomerTel1, CustomerTel2, CustomerMobile
           , CustomerNationalCode, CustomerEconomicCode, CustomerPostalCode, CustomerRemain, CustomerBalanceTag
           , BedPrice, BedPriceInRange, StartBedPrice, BesPrice, BesPriceInRange, StartBesPrice, StartBedDate, StartBedGhno, StartBedActId, StartBedActName, StartBesDate
           , VisitorId, DeviceId, VisitorName, Longitude, Latitude, Date, DateServer, DueDate, PayDate, ReceiveDate
           , SalePrice, GrossDiscount, FinalGrossPrice, ReturnPrice, ReturnDiscount, FinalReturnPrice
           , NetPrice, NetDiscount, FinalNetPrice, SaleFactorsNumber, NetSaleFactorsNumber, ReturnSaleFactorsNumber
           , SaleUnitsNumber, SaleItemsNumber, ReturnUnitsNumber, ReturnItemsNumber, NetUnitsNumber, NetItemsNumber
           , SaleWeight, ReturnWeight, NetWeight, NetPorsant
           , ProductsNumber, ProductGroupsNumber, CustomersNumber, FactorId
           , ProductId, ProductCode, ProductName, ContentNumber, UnitsNumber, ItemsNumber, ItemsPrice, UnitsPrice, Sum, CountValueDiscount, ValueDiscount, TotalSum, VisitorShare
           , DiscountPercent, PromotionPercent, VisitorPercent, TaxPercent, ChargePercent
           , CustomerCode, Address, City, Mobile, Tel1, Tel2
           , UserName
           , ReceiptCode, Counterparty, TotalPrice, CashPrice, POSPrice, ChequePrice, RemittancePrice, POSCount, ChequeCount, RemittanceCount
           , RialDiscount, Description, Comment, BankName, BranchName, AccountNumber, ChequeSerial, Status, ChequeReturnedStatus
           , Row, ProductGroupName, ProductContent, ProductUnitStock, ProductPartStock, ProductContentMeasure, ProductOrderPoint, ProductConsumerPrice, ProductExpireDate
             , ProductSalePrice1, ProductPayTime1, ProductSalePrice2, ProductPayTime2, ProductSalePrice3, ProductPayTime3, ProductSalePrice4, ProductPayTime4, ProductSalePrice5, ProductPayTime5, ProductLastBuyPrice
           , StoreName
           , LiquidityChestRemain, LiquidityReceivedChequesSum, LiquidityPaymentChequesSum, LiquidityBanksRemain, LiquidityBedMoeensSum, LiquidityBesMoeensSum, LiquidityBedVisitorsSum, LiquidityBesVisitorsSum, LiquidityBedWorkersSum, LiquidityBesWorkersSum, LiquidityStoresSum, LiquidityDarayi, LiquidityMaliatBed, LiquidityMaliatBes, LiquidityMaliat, LiquidityTotal
           , ProfitTotalProducts, ProfitItemsDiscount, ProfitPersonalsSalary, ProfitDiscountsFromCustomer, ProfitDiscountsToCustomer, ProfitWorkersSalary, ProfitBedCost, ProfitBesCost, ProfitBedIncome, ProfitBesIncome, ProfitTransfer, ProfitNet
           , DateTime
           , PreInvoiceId, PreInvoiceCanAccept, PreInvoiceCanReject, PreInvoiceTotal, PreInvoiceDate, PreInvoiceSaleAccept, PreInvoiceAccountantAccept
           , CustActDescription, CustActBed, CustActBes, CustActRemain, CustActBedPeriod, CustActBesPeriod, CustActRemainPeriod, CustActBedAll, CustActBesAll, CustActRemainAll, CustActDocNo, CustomerTel, CustActNumber, CustActIs17, CustActIs20, CustActIs21, CustActIs27, CustActTotalPrice, CustActDiscountPrice, CustActRawPrice
           , BalanceCredit
           , BalanceDebt
           , DayString
        }
        /// <summary>
        /// Name comes from item.ToString(), so Items.CustomerId yields Name "CustomerId". The
        /// five-argument constructor chains to the full one with an empty class list, so Class ends
        /// up "". The tuple pairs the key with its schema so that PutRange can receive key and
        /// value together.
        /// </summary>
        public static Tuple<Items, HeaderSchema> MakeHeader(Items item, string title, HeaderTypesSeeder.Items type, string description = null, bool hidden = false) => new Tuple<Items, HeaderSchema>(item, new HeaderSchema(item.ToString(), title, type, description, hidden));
        /// <summary>
        /// Calls written as MakeHeader(item, title, type, hidden: true) bind here, because this
        /// overload needs no defaulted parameter. With either overload the result would be the
        /// same: Description null and Hidden true.
        /// </summary>
        public static Tuple<Items, HeaderSchema> MakeHeader(Items item, string title, HeaderTypesSeeder.Items type, bool hidden) => new Tuple<Items, HeaderSchema>(item, new HeaderSchema(item.ToString(), title, type, null, hidden));
        /// <summary>
        /// This is the only helper that sets a class list. Description stays null and Hidden stays
        /// false, so a styled header cannot also be hidden through this path.
        /// </summary>
        public static Tuple<Items, HeaderSchema> MakeStyledHeader(Items item, string title, HeaderTypesSeeder.Items type, string classList) => new Tuple<Items, HeaderSchema>(item, new HeaderSchema(item.ToString(), title, type, null, false, classList));
        /// <summary>
        /// Here Name is given explicitly instead of taken from the enum, so the header's identity
        /// no longer follows renames of the enum member.
        /// </summary>
        public static Tuple<Items, HeaderSchema> MakeHeader(Items item, string name, string title, HeaderTypesSeeder.Items type, string description = null, bool hidden = false) => new Tuple<Items, HeaderSchema>(item, new HeaderSchema(name, title, type, description, hidden));

        /// <summary>
        /// The catalogue is built per instance from an array of tuples passed to PutRange. Each
        /// entry fixes a header's Name (the enum member's name), title expression and display type.
        /// A few entries also carry a description, a hidden flag or a class list. The position of
        /// an entry in this sequence is what GetSeeds turns into Id and Order, so inserting or
        /// removing an entry shifts the Id and Order of every entry after it.
        /// </summary>
        public Dictionary<Items, HeaderSchema> HeadersSchema = new Dictionary<Items, HeaderSchema>()
            .PutRange(new Tuple<Items, HeaderSchema>[] {
                MakeHeader(Items.CustomerId, ib.ir.En(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.CustomerNationalCode, ib.ir.EO(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.CustomerEconomicCode, ib.ir.Eo(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.CustomerPostalCode,ib.ir.EP(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.CustomerRemain, ib.ir.Ep(), HeaderTypesSeeder.Items.SignedCurrencyReverse),
                MakeHeader(Items.CustomerBalanceTag, ib.ir.EQ(), HeaderTypesSeeder.Items.SignedTextReverse),
                MakeHeader(Items.VisitorId, ib.ir.Eq(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.DeviceId, ib.ir.ER(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.Longitude, ib.ir.Er(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.Latitude, ib.ir.ES(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.Date, ib.ir.Es(), HeaderTypesSeeder.Items.Date),
                MakeHeader(Items.DateServer, ib.ir.ET(), HeaderTypesSeeder.Items.Date),
                MakeHeader(Items.DueDate, ib.ir.Et(), HeaderTypesSeeder.Items.Date),
                MakeHeader(Items.PayDate, ib.ir.EU(), HeaderTypesSeeder.Items.Date),
                MakeHeader(Items.ReceiveDate, ib.ir.Eu(), HeaderTypesSeeder.Items.Date),
                MakeHeader(Items.CustomerTel1, ib.ir.EV(), HeaderTypesSeeder.Items.Phone),
                MakeHeader(Items.CustomerName, ib.ir.Ev(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.CustomerTel2, ib.ir.EW(), HeaderTypesSeeder.Items.Phone),
                MakeHeader(Items.CustomerMobile, ib.ir.Ew(), HeaderTypesSeeder.Items.Phone),
                MakeHeader(Items.VisitorName, ib.ir.EX(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.CustomerAddress, ib.ir.Ex(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.BedPrice, ib.ir.EY(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.BedPriceInRange, ib.ir.Ey(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.BesPrice, ib.ir.EZ(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.BesPriceInRange, ib.ir.Ez(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.StartBedDate, ib.ir.eA(), HeaderTypesSeeder.Items.Date),
                MakeHeader(Items.StartBedActId, ib.ir.ea(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.StartBedActName, ib.ir.ea(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.StartBedGhno, ib.ir.eB(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.StartBesDate, ib.ir.eb(), HeaderTypesSeeder.Items.Date),
                MakeHeader(Items.StartBedPrice, ib.ir.eC(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.StartBesPrice, ib.ir.ec(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.SalePrice, ib.ir.eD(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.GrossDiscount, ib.ir.ed(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.FinalGrossPrice, ib.ir.eE(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ReturnPrice, ib.ir.ee(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ReturnDiscount, ib.ir.eF(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.FinalReturnPrice, ib.ir.ef(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.NetPrice, ib.ir.eG(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.NetDiscount, ib.ir.eg(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.FinalNetPrice, ib.ir.eH(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.SaleFactorsNumber, ib.ir.eh(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.NetSaleFactorsNumber, ib.ir.eI(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ReturnSaleFactorsNumber, ib.ir.ei(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.SaleUnitsNumber, ib.ir.eJ(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.SaleItemsNumber, ib.ir.ej(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ReturnUnitsNumber, ib.ir.eK(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ReturnItemsNumber, ib.ir.ek(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.NetUnitsNumber, ib.ir.eL(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.NetItemsNumber, ib.ir.el(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.SaleWeight, ib.ir.eM(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ReturnWeight, ib.ir.em(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.NetWeight, ib.ir.eN(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.NetPorsant, ib.ir.en(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProductsNumber, ib.ir.eO(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductGroupsNumber, ib.ir.eo(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.CustomersNumber, ib.ir.eP(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.FactorId, ib.ir.ep(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductId, ib.ir.eQ(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductCode, ib.ir.eq(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.ProductName, ib.ir.eR(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.ContentNumber, ib.ir.er(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.UnitsNumber, ib.ir.eS(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ItemsNumber, ib.ir.es(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ItemsPrice, ib.ir.eT(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.UnitsPrice, ib.ir.et(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.Sum, ib.ir.eU(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.CountValueDiscount, ib.ir.eu(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ValueDiscount, ib.ir.eV(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.TotalSum, ib.ir.ev(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.VisitorShare, ib.ir.eW(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.DiscountPercent, ib.ir.ew(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.PromotionPercent, ib.ir.eX(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.VisitorPercent, ib.ir.ex(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.TaxPercent, ib.ir.eY(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ChargePercent, ib.ir.ey(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.CustomerCode, ib.ir.eZ(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.Address, ib.ir.Ex(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.City, ib.ir.CV(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.Mobile, ib.ir.ez(), HeaderTypesSeeder.Items.Phone),
                MakeHeader(Items.Tel1, ib.ir.EV(), HeaderTypesSeeder.Items.Phone),
                MakeHeader(Items.Tel2, ib.ir.EW(), HeaderTypesSeeder.Items.Phone),
                MakeHeader(Items.UserName, ib.ir.cd(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.ReceiptCode, ib.ir.FA(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.Counterparty, ib.ir.Fa(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.TotalPrice, ib.ir.FB(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.CashPrice, ib.ir.Fb(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.POSPrice, ib.ir.FC(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ChequePrice, ib.ir.Fc(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.RemittancePrice, ib.ir.FD(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.POSCount, ib.ir.Fd(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ChequeCount, ib.ir.FE(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.RemittanceCount, ib.ir.Fe(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.RialDiscount, ib.ir.FF(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.Description, ib.ir.Ff(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.Comment, ib.ir.FG(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.BankName, ib.ir.cA(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.BranchName, ib.ir.Fg(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.AccountNumber, ib.ir.FH(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.ChequeSerial, ib.ir.Fh(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.Status, ib.ir.cy(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.ChequeReturnedStatus, ib.ir.FI(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.Row, ib.ir.Fi(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductGroupName, ib.ir.co(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.ProductContent, ib.ir.er(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductUnitStock, ib.ir.FJ(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductPartStock, ib.ir.Fj(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductContentMeasure, ib.ir.FK(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.ProductOrderPoint, ib.ir.Dj(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductConsumerPrice, ib.ir.Fk(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProductExpireDate, ib.ir.FL(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.ProductSalePrice1, ib.ir.Fl(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProductPayTime1, ib.ir.FM(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductSalePrice2, ib.ir.Fm(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProductPayTime2, ib.ir.FN(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductSalePrice3, ib.ir.Fn(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProductPayTime3, ib.ir.FO(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductSalePrice4, ib.ir.Fo(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProductPayTime4, ib.ir.FP(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductSalePrice5, ib.ir.Fp(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProductPayTime5, ib.ir.FQ(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.ProductLastBuyPrice, ib.ir.Fq(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.StoreName, ib.ir.FR(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.LiquidityChestRemain, ib.ir.Fr(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityReceivedChequesSum, ib.ir.FS(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityPaymentChequesSum, ib.ir.Fs(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityBanksRemain, ib.ir.FT(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityBedMoeensSum, ib.ir.Ft(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityBesMoeensSum, ib.ir.FU(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityBedVisitorsSum, ib.ir.Fu(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityBesVisitorsSum, ib.ir.FV(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityBedWorkersSum, ib.ir.Fv(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityBesWorkersSum, ib.ir.FW(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityStoresSum, ib.ir.Fw(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityDarayi, ib.ir.FX(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityMaliatBed, ib.ir.Fx(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityMaliatBes, ib.ir.FY(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityMaliat, ib.ir.Fy(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.LiquidityTotal, ib.ir.FZ(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProfitTotalProducts, ib.ir.Fz(), HeaderTypesSeeder.Items.Currency, ib.ir.fA()),
                MakeHeader(Items.ProfitItemsDiscount, ib.ir.fa(), HeaderTypesSeeder.Items.Currency, ib.ir.fB()),
                MakeHeader(Items.ProfitPersonalsSalary, ib.ir.fb(), HeaderTypesSeeder.Items.Currency, ib.ir.fC()),
                MakeHeader(Items.ProfitDiscountsFromCustomer, ib.ir.fc(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProfitDiscountsToCustomer, ib.ir.fD(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProfitWorkersSalary, ib.ir.fd(), HeaderTypesSeeder.Items.Currency, ib.ir.fE()),
                MakeHeader(Items.ProfitBedCost, ib.ir.fe(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProfitBesCost, ib.ir.fF(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProfitBedIncome, ib.ir.ff(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProfitBesIncome, ib.ir.fG(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProfitTransfer, ib.ir.fg(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.ProfitNet, ib.ir.fH(), HeaderTypesSeeder.Items.SignedCurrency),
                MakeHeader(Items.DateTime, ib.ir.fh(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.PreInvoiceId, ib.ir.fI(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.PreInvoiceCanAccept, ib.ir.fi(), HeaderTypesSeeder.Items.CheckBox, hidden: true),
                MakeHeader(Items.PreInvoiceCanReject, ib.ir.fJ(), HeaderTypesSeeder.Items.CheckBox,hidden: true),
                MakeHeader(Items.PreInvoiceTotal, ib.ir.fj(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.PreInvoiceDate, ib.ir.fK(), HeaderTypesSeeder.Items.Date),
                MakeHeader(Items.PreInvoiceSaleAccept, ib.ir.fk(), HeaderTypesSeeder.Items.CheckBox),
                MakeHeader(Items.PreInvoiceAccountantAccept, ib.ir.fL(), HeaderTypesSeeder.Items.CheckBox),
                MakeHeader(Items.CustActDescription, ib.ir.Ff(), HeaderTypesSeeder.Items.Text),
                MakeHeader(Items.CustActBed, ib.ir.fl(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.CustActBes, ib.ir.fM(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.CustActRemain, ib.ir.Ep(), HeaderTypesSeeder.Items.Currency),
                MakeStyledHeader(Items.CustActBedPeriod,ib.ir.fm(), HeaderTypesSeeder.Items.Currency,ib.ir.EH()),
                MakeStyledHeader(Items.CustActBesPeriod, ib.ir.fN(), HeaderTypesSeeder.Items.Currency, ib.ir.EH()),
                MakeStyledHeader(Items.CustActRemainPeriod, ib.ir.fn(), HeaderTypesSeeder.Items.SignedCurrencyReverse, ib.ir.EH()),
                MakeStyledHeader(Items.CustActBedAll,  ib.ir.fO(), HeaderTypesSeeder.Items.Currency, ib.ir.EH()),
                MakeStyledHeader(Items.CustActBesAll , ib.ir.fo(), HeaderTypesSeeder.Items.Currency,ib.ir.EH()),
                MakeStyledHeader(Items.CustActRemainAll, ib.ir.fP(), HeaderTypesSeeder.Items.SignedCurrencyReverse, ib.ir.EH()),
                MakeHeader(Items.CustActDocNo, ib.ir.fp(), HeaderTypesSeeder.Items.Numeric),
                MakeHeader(Items.CustomerTel, ib.ir.fQ(), HeaderTypesSeeder.Items.Phone),
                MakeHeader(Items.CustActNumber, ib.ir.FA(), HeaderTypesSeeder.Items.Numeric, hidden: true),
                MakeHeader(Items.CustActIs17, ib.ir.fq(), HeaderTypesSeeder.Items.CheckBox, hidden: true),
                MakeHeader(Items.CustActIs20, ib.ir.fR(), HeaderTypesSeeder.Items.CheckBox, hidden: true),
                MakeHeader(Items.CustActIs21, ib.ir.fr(), HeaderTypesSeeder.Items.CheckBox, hidden: true),
                MakeHeader(Items.CustActIs27, ib.ir.fS(), HeaderTypesSeeder.Items.CheckBox, hidden: true),
                MakeHeader(Items.CustActTotalPrice, ib.ir.fs(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.CustActDiscountPrice, ib.ir.fT(), HeaderTypesSeeder.Items.Currency),
                MakeHeader(Items.CustActRawPrice, ib.ir.ft(), HeaderTypesSeeder.Items.Currency),
            });
        /// <summary>
        /// The header-type seeder is injected, not created here, so GetSeeds resolves types against
        /// the same instance the caller uses.
        /// </summary>
        public ReportHeadersSeeder(AdminContext context, HeaderTypesSeeder headerTypesSeeder) : base(context)
        {
            this.headerTypesSeeder = headerTypesSeeder;
        }
        /// <summary>
        /// Loads the stored rows with their ReportHeaderType navigation.
        /// </summary>
        public override IEnumerable<ReportHeader> GetDbItems()
        {
            // Without the Include, ReportHeaderType could be unloaded on these rows, and
            // ItemIsUpdated reads ReportHeaderType.Name on them.
            return DbSet.Include(c => c.ReportHeaderType);
        }
        /// <summary>
        /// Builds one ReportHeader per HeadersSchema value. Id and Order both come from the same
        /// running position, so the third value enumerated gets Id 3 and Order 3.
        /// </summary>
        public override List<ReportHeader> GetSeeds()
        {
            // Pre-increment inside the query makes numbering start at 1, not 0.
            int id = 0;
            // Order is counted separately from Id but advances in step with it, so the two are
            // always equal for seeded rows.
            int order = 0;
            // ToList runs the query at once, so each call to GetSeeds renumbers from 1 and
            // resolves header types again through headerTypesSeeder.GetItem.
            return (from p in HeadersSchema.Values
                    select new ReportHeader() { Name = p.Name, Title = p.Title, Description = p.Description
                        , Id = ++id, Hidden = p.Hidden
                        , Class = p.Class
                        , ReportHeaderType = headerTypesSeeder.GetItem(p.Type), Order = ++order }).ToList();
        }

        /// <summary>
        /// Matching uses Name and Title only. Id, Order, type, description, hidden flag and class
        /// play no part, so a seed and a stored row with the same Name and Title count as the same
        /// header even when their positions differ.
        /// </summary>
        protected override bool ItemIsEqual(ReportHeader item1, ReportHeader item2)
        => (item1.Name == item2.Name) && (item1.Title == item2.Title);

        /// <summary>
        /// Reports a change only for Description or header-type name. Both rows must have
        /// ReportHeaderType set, or reading its Name throws NullReferenceException.
        /// </summary>
        protected override bool ItemIsUpdated(ReportHeader item1, ReportHeader item2)
        {
            // With string inequality, a null Description on one side and an empty string on the
            // other count as different.
            if (item1.Description != item2.Description) return true;
            // Types are compared by Name, so two distinct ReportHeaderType instances with the same
            // Name count as unchanged.
            if (item1.ReportHeaderType.Name != item2.ReportHeaderType.Name) return true;
            return false;
        }

        /// <summary>
        /// Overwrites the stored row in place and returns that same instance. Name, Id, Order,
        /// Hidden and Class on dbItem keep their stored values.
        /// </summary>
        public override ReportHeader UpdateItem(ReportHeader dbItem, ReportHeader changedItem)
        {
            dbItem.Description = changedItem.Description;
            dbItem.Title = changedItem.Title;
            // This assigns the entity reference from the seed, which came from
            // headerTypesSeeder.GetItem.
            dbItem.ReportHeaderType = changedItem.ReportHeaderType;
            return dbItem;
        }
        /// <summary>
        /// Returns the header row for an enum key by building a probe that carries only Name and
        /// Title, the two fields ItemIsEqual compares.
        /// </summary>
        public ReportHeader GetItem(Items headerName)
        {
            // The indexer throws KeyNotFoundException when headerName has no schema entry.
            var p = HeadersSchema[headerName];
            // The probe has no Id or type. The result depends on how the base
            // GetItem(ReportHeader) finds its match.
            return GetItem(new ReportHeader() { Name = p.Name, Title = p.Title });
        }
    }
}
