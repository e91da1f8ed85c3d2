/*
 * Keeps the SQL behind the reports. CreateViews holds bare SELECT bodies, CreateFunctions holds
 * complete inline table-valued function scripts, and each has a nested Dashboard class for the
 * chart queries. The customer-based queries join customer to route, region and city, which yields
 * the RouteId, RegionId, CityId and ProvinceId filter columns. A customer balance is SUM(Bed -
 * Bes) over CustomerAct, so a positive value is a debit and a negative one a credit. Views return
 * every row and expose filter columns by alias, while functions filter inside. Aliases double as
 * the FA filter keys, so they keep the same spelling.
 */
namespace DaldaRel.Data
{
    /// <summary>
    /// View bodies (the SELECT only; the seeder prefixes CREATE VIEW name AS). Each view returns
    /// its report's header columns and the filter columns of its report group, and SupervisorId for
    /// supervisory items. Dates are Persian date text such as '1399/07/16'.
    /// </summary>
    public static class CreateViews
    {
        /// <summary>
        /// Customers with a credit balance. StartBesDate is the first ledger date after the last
        /// day that ended with a balance of zero or more; the date filter reads it as DateFrom.
        /// </summary>
        public const string CustomerBestankaranGhadimiHeader = @"
SELECT c.CustomerMasterKey AS CustomerId, c.Name AS CustomerName, c.Tel1 AS CustomerTel1, c.Address AS CustomerAddress,
       s.StartDate AS StartBesDate,
       0 - (SELECT SUM(m.Bed - m.Bes) FROM CustomerAct m
            WHERE m.CustomerMasterKey = c.CustomerMasterKey AND m.Date <= s.StartDate) AS StartBesPrice,
       0 - r.Remain AS BesPrice,
       v.LineId AS VisitorLineId, s.StartDate AS DateFrom, c.VisitorMasterKey AS VisitorId,
       c.CustomerGroupMasterKey AS CustomerGroupId, ct.ProvinceId AS ProvinceId, rg.CityId AS CityId,
       rt.RegionMasterKey AS RegionId, c.RouteMasterKey AS RouteId, v.SupervisorId AS SupervisorId
FROM Customer c
INNER JOIN (SELECT CustomerMasterKey, SUM(Bed - Bes) AS Remain FROM CustomerAct GROUP BY CustomerMasterKey) r
    ON r.CustomerMasterKey = c.CustomerMasterKey
INNER JOIN (SELECT x.CustomerMasterKey, MIN(x.Date) AS StartDate FROM CustomerAct x
            WHERE x.Date > ISNULL((SELECT MAX(y.Date) FROM CustomerAct y
                                   WHERE y.CustomerMasterKey = x.CustomerMasterKey
                                     AND (SELECT SUM(z.Bed - z.Bes) FROM CustomerAct z
                                          WHERE z.CustomerMasterKey = y.CustomerMasterKey AND z.Date <= y.Date) >= 0), N'')
            GROUP BY x.CustomerMasterKey) s
    ON s.CustomerMasterKey = c.CustomerMasterKey
LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
LEFT JOIN Route rt ON rt.RouteMasterKey = c.RouteMasterKey
LEFT JOIN Region rg ON rg.RegionMasterKey = rt.RegionMasterKey
LEFT JOIN City ct ON ct.ID = rg.CityId
WHERE r.Remain < 0";

        /// <summary>
        /// Lists every customer, including those without ledger rows: the LEFT JOIN leaves Remain
        /// NULL, and ISNULL turns it into 0 with the tag '-'. With acts of Bed 900 and Bes 400 the
        /// remain is 500, and the tag is the same text as R.DebtorCurrentAccount. A negative remain
        /// gets the R.CreditorCurrentAccount text. There is no DateFrom column, and a customer
        /// without a visitor gets NULL for VisitorLineId and SupervisorId.
        /// </summary>
        public const string CustomerList = @"
SELECT c.Name AS CustomerName, c.CustomerMasterKey AS CustomerId, c.Tel1 AS CustomerTel1, c.Tel2 AS CustomerTel2,
       c.Mobile AS CustomerMobile, c.Address AS CustomerAddress, ISNULL(r.Remain, 0) AS CustomerRemain,
       CASE WHEN ISNULL(r.Remain, 0) > 0 THEN N'بدهکار' WHEN ISNULL(r.Remain, 0) < 0 THEN N'بستانکار' ELSE N'-' END AS CustomerBalanceTag,
       c.NationalCode AS CustomerNationalCode, c.EconomicCode AS CustomerEconomicCode, c.PostalCode AS CustomerPostalCode,
       v.LineId AS VisitorLineId, c.CustomerGroupMasterKey AS CustomerGroupId, c.VisitorMasterKey AS VisitorId,
       ct.ProvinceId AS ProvinceId, rg.CityId AS CityId, rt.RegionMasterKey AS RegionId, c.RouteMasterKey AS RouteId,
       v.SupervisorId AS SupervisorId
FROM Customer c
LEFT JOIN (SELECT CustomerMasterKey, SUM(Bed - Bes) AS Remain FROM CustomerAct GROUP BY CustomerMasterKey) r
    ON r.CustomerMasterKey = c.CustomerMasterKey
LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
LEFT JOIN Route rt ON rt.RouteMasterKey = c.RouteMasterKey
LEFT JOIN Region rg ON rg.RegionMasterKey = rt.RegionMasterKey
LEFT JOIN City ct ON ct.ID = rg.CityId";

        /// <summary>
        /// Buy and buy-return lines; return lines count negative. FactorStatus is 1 (payment) for a
        /// buy and 0 (receipt) for a return. The line is the store's.
        /// </summary>
        public const string NetBuyItemsDetail = @"
SELECT d.FactorId AS FactorId, d.Date AS Date, c.Name AS CustomerName, p.Name AS ProductName, p.ContentNumber AS ContentNumber,
       d.Dir * d.UnitsNumber AS UnitsNumber, d.Dir * d.ItemsNumber AS ItemsNumber, d.ItemsPrice AS ItemsPrice,
       d.ItemsPrice * p.ContentNumber AS UnitsPrice, d.Dir * d.Gross AS [Sum],
       d.DiscountPercent AS DiscountPercent, d.PromotionPercent AS PromotionPercent,
       d.Dir * d.Net * (100 + d.TaxPercent + d.ChargePercent) / 100 AS TotalSum,
       d.TaxPercent AS TaxPercent, d.ChargePercent AS ChargePercent, u.Code AS UserName,
       st.LineId AS VisitorLineId, d.Date AS DateFrom, 1 - d.IsReturn AS FactorStatus,
       c.CustomerGroupMasterKey AS CustomerGroupId, d.CustomerMasterKey AS CustomerId,
       p.ProductGroupMasterKey AS ProductGroupId, d.ProductMasterKey AS ProductId, d.StoreMasterKey AS StoreId,
       ct.ProvinceId AS ProvinceId, rg.CityId AS CityId, rt.RegionMasterKey AS RegionId, c.RouteMasterKey AS RouteId
FROM (SELECT b.BuyInvoiceMasterKey AS FactorId, b.Date, CAST(b.IsReturn AS INT) AS IsReturn, b.CustomerMasterKey,
             b.UserMasterKey, b.StoreMasterKey, i.ProductMasterKey, i.UnitsNumber, i.ItemsNumber, i.ItemsPrice,
             i.DiscountPercent, i.PromotionPercent, i.TaxPercent, i.ChargePercent,
             CASE WHEN b.IsReturn = 1 THEN -1 ELSE 1 END AS Dir,
             (i.UnitsNumber * pp.ContentNumber + i.ItemsNumber) * i.ItemsPrice AS Gross,
             (i.UnitsNumber * pp.ContentNumber + i.ItemsNumber) * i.ItemsPrice * (100 - i.DiscountPercent - i.PromotionPercent) / 100 AS Net
      FROM BuyInvoiceItem i
      INNER JOIN BuyInvoice b ON b.BuyInvoiceMasterKey = i.BuyInvoiceMasterKey
      INNER JOIN Product pp ON pp.ProductMasterKey = i.ProductMasterKey) d
INNER JOIN Product p ON p.ProductMasterKey = d.ProductMasterKey
INNER JOIN Customer c ON c.CustomerMasterKey = d.CustomerMasterKey
LEFT JOIN [User] u ON u.UserMasterKey = d.UserMasterKey
LEFT JOIN Store st ON st.StoreMasterKey = d.StoreMasterKey
LEFT JOIN Route rt ON rt.RouteMasterKey = c.RouteMasterKey
LEFT JOIN Region rg ON rg.RegionMasterKey = rt.RegionMasterKey
LEFT JOIN City ct ON ct.ID = rg.CityId";

        /// <summary>
        /// Sale and sale-return lines; return lines count negative. FactorStatus is 0 (receipt) for
        /// a sale and 1 (payment) for a return. Line and supervisor are the invoice visitor's.
        /// </summary>
        public const string NetSaleItemsDetail = @"
SELECT d.FactorId AS FactorId, d.Date AS Date, c.Name AS CustomerName, v.Name AS VisitorName, p.Code AS ProductCode,
       p.Name AS ProductName, p.ContentNumber AS ContentNumber,
       d.Dir * d.UnitsNumber AS UnitsNumber, d.Dir * d.ItemsNumber AS ItemsNumber, d.ItemsPrice AS ItemsPrice,
       d.ItemsPrice * p.ContentNumber AS UnitsPrice, d.Dir * d.Gross AS [Sum],
       d.Dir * d.CountValueDiscount AS CountValueDiscount, d.Dir * d.ValueDiscount AS ValueDiscount,
       d.Dir * d.Net * (100 + d.TaxPercent + d.ChargePercent) / 100 AS TotalSum,
       d.Dir * d.Net * ISNULL(v.VisitorPercent, 0) / 100 AS VisitorShare,
       d.DiscountPercent AS DiscountPercent, d.PromotionPercent AS PromotionPercent,
       ISNULL(v.VisitorPercent, 0) AS VisitorPercent, d.TaxPercent AS TaxPercent, d.ChargePercent AS ChargePercent,
       c.Code AS CustomerCode, c.Address AS Address, ct.Name AS City, c.Mobile AS Mobile, c.Tel1 AS Tel1, c.Tel2 AS Tel2,
       u.Code AS UserName,
       v.LineId AS VisitorLineId, d.Date AS DateFrom, d.IsReturn AS FactorStatus,
       c.CustomerGroupMasterKey AS CustomerGroupId, d.CustomerMasterKey AS CustomerId, d.VisitorMasterKey AS VisitorId,
       d.DriverMasterKey AS DriverId, d.DistributorMasterKey AS DistributorId, d.UserMasterKey AS UserId,
       p.ProductGroupMasterKey AS ProductGroupId, d.ProductMasterKey AS ProductId, d.StoreMasterKey AS StoreId,
       ct.ProvinceId AS ProvinceId, rg.CityId AS CityId, rt.RegionMasterKey AS RegionId, c.RouteMasterKey AS RouteId,
       v.SupervisorId AS SupervisorId
FROM (SELECT s.SaleInvoiceMasterKey AS FactorId, s.Date, CAST(s.IsReturn AS INT) AS IsReturn, s.CustomerMasterKey,
             s.VisitorMasterKey, s.DriverMasterKey, s.DistributorMasterKey, s.UserMasterKey, s.StoreMasterKey,
             i.ProductMasterKey, i.UnitsNumber, i.ItemsNumber, i.ItemsPrice, i.DiscountPercent, i.PromotionPercent,
             i.TaxPercent, i.ChargePercent, i.CountValueDiscount, i.ValueDiscount,
             CASE WHEN s.IsReturn = 1 THEN -1 ELSE 1 END AS Dir,
             (i.UnitsNumber * pp.ContentNumber + i.ItemsNumber) * i.ItemsPrice AS Gross,
             (i.UnitsNumber * pp.ContentNumber + i.ItemsNumber) * i.ItemsPrice * (100 - i.DiscountPercent - i.PromotionPercent) / 100
                 - i.ValueDiscount AS Net
      FROM SaleInvoiceItem i
      INNER JOIN SaleInvoice s ON s.SaleInvoiceMasterKey = i.SaleInvoiceMasterKey
      INNER JOIN Product pp ON pp.ProductMasterKey = i.ProductMasterKey) d
INNER JOIN Product p ON p.ProductMasterKey = d.ProductMasterKey
INNER JOIN Customer c ON c.CustomerMasterKey = d.CustomerMasterKey
LEFT JOIN Visitor v ON v.VisitorMasterKey = d.VisitorMasterKey
LEFT JOIN [User] u ON u.UserMasterKey = d.UserMasterKey
LEFT JOIN Route rt ON rt.RouteMasterKey = c.RouteMasterKey
LEFT JOIN Region rg ON rg.RegionMasterKey = rt.RegionMasterKey
LEFT JOIN City ct ON ct.ID = rg.CityId";

        /// <summary>
        /// Row counts from 1 at the latest PayDate, with ties broken by the higher cheque key. It
        /// is computed over the whole table, so filtering the view keeps the original numbers and
        /// can leave gaps. Counterparty falls back to the cheque's own text when no customer is
        /// linked, and then every customer-derived column, VisitorLineId included, is NULL. PayDate
        /// and DueDate appear twice, once for display and once under the PayDateFrom and DueDateTo
        /// keys. There is no SupervisorId column.
        /// </summary>
        public const string PaymentCheques = @"
SELECT ROW_NUMBER() OVER (ORDER BY pc.PayDate DESC, pc.PaymentChequeMasterKey DESC) AS Row,
       pc.PayDate AS PayDate, pc.DueDate AS DueDate, ISNULL(c.Name, pc.Counterparty) AS Counterparty,
       b.BankName AS BankName, ca.AccountNumber AS AccountNumber, pc.ChequeSerial AS ChequeSerial, pc.Status AS Status,
       pc.Description AS Description, pc.ChequePrice AS ChequePrice, u.Code AS UserName, pc.Comment AS Comment,
       v.LineId AS VisitorLineId, pc.PayDate AS PayDateFrom, pc.DueDate AS DueDateTo, pc.Passed AS Passed,
       CAST(pc.IsCurrentCirculation AS INT) AS IsCurrentCirculation, pc.Type AS Type,
       c.CustomerGroupMasterKey AS CustomerGroupId, pc.CustomerMasterKey AS CustomerId,
       pc.CurrentAccountId AS CurrentAccountId, pc.UserMasterKey AS UserId,
       ct.ProvinceId AS ProvinceId, rg.CityId AS CityId, rt.RegionMasterKey AS RegionId, c.RouteMasterKey AS RouteId
FROM PaymentCheque pc
LEFT JOIN Customer c ON c.CustomerMasterKey = pc.CustomerMasterKey
LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
LEFT JOIN CurrentAccount ca ON ca.ID = pc.CurrentAccountId
LEFT JOIN Bank b ON b.ID = ca.BankId
LEFT JOIN [User] u ON u.UserMasterKey = pc.UserMasterKey
LEFT JOIN Route rt ON rt.RouteMasterKey = c.RouteMasterKey
LEFT JOIN Region rg ON rg.RegionMasterKey = rt.RegionMasterKey
LEFT JOIN City ct ON ct.ID = rg.CityId";

        /// <summary>
        /// TotalPrice adds the four payment parts. For example, cash 1000, remittance 0, POS 250
        /// and cheque 750 give 2000, while ChequeCount is copied as stored. VisitorId and
        /// VisitorLineId come through the customer and are NULL when the payment has none. Unlike
        /// PaymentCheques there is no row number, and unlike the supervisory views there is no
        /// SupervisorId.
        /// </summary>
        public const string PaymentList = @"
SELECT py.Date AS Date, py.ReceiptCode AS ReceiptCode, ISNULL(c.Name, py.Counterparty) AS Counterparty,
       py.CashPrice + py.RemittancePrice + py.POSPrice + py.ChequePrice AS TotalPrice,
       py.CashPrice AS CashPrice, py.RemittancePrice AS RemittancePrice, py.POSPrice AS POSPrice,
       py.ChequePrice AS ChequePrice, py.ChequeCount AS ChequeCount, py.Description AS Description, u.Code AS UserName,
       v.LineId AS VisitorLineId, py.Date AS DateFrom, c.CustomerGroupMasterKey AS CustomerGroupId,
       py.CustomerMasterKey AS CustomerId, c.VisitorMasterKey AS VisitorId, py.UserMasterKey AS UserId,
       ct.ProvinceId AS ProvinceId, rg.CityId AS CityId, rt.RegionMasterKey AS RegionId, c.RouteMasterKey AS RouteId
FROM Payment py
LEFT JOIN Customer c ON c.CustomerMasterKey = py.CustomerMasterKey
LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
LEFT JOIN [User] u ON u.UserMasterKey = py.UserMasterKey
LEFT JOIN Route rt ON rt.RouteMasterKey = c.RouteMasterKey
LEFT JOIN Region rg ON rg.RegionMasterKey = rt.RegionMasterKey
LEFT JOIN City ct ON ct.ID = rg.CityId";

        /// <summary>
        /// A pre-invoice can be accepted or rejected while it is neither accepted nor rejected.
        /// FactorType is the accepted flag.
        /// </summary>
        public const string PreInvoiceList = @"
SELECT pre.PreInvoiceMasterKey AS PreInvoiceId, pre.SaleAccept AS PreInvoiceSaleAccept, v.Name AS VisitorName,
       c.Name AS CustomerName, ISNULL(r.Remain, 0) AS CustomerRemain, pre.Date AS PreInvoiceDate,
       pre.TotalPrice AS PreInvoiceTotal,
       CAST(CASE WHEN pre.SaleAccept = 0 AND pre.Rejected = 0 THEN 1 ELSE 0 END AS BIT) AS PreInvoiceCanAccept,
       CAST(CASE WHEN pre.SaleAccept = 0 AND pre.Rejected = 0 THEN 1 ELSE 0 END AS BIT) AS PreInvoiceCanReject,
       v.LineId AS VisitorLineId, pre.Date AS DateFrom, c.CustomerGroupMasterKey AS CustomerGroupId,
       pre.CustomerMasterKey AS CustomerId, pre.VisitorMasterKey AS VisitorId, pre.SaleAccept AS FactorType,
       v.SupervisorId AS SupervisorId
FROM PreInvoice pre
INNER JOIN Customer c ON c.CustomerMasterKey = pre.CustomerMasterKey
LEFT JOIN Visitor v ON v.VisitorMasterKey = pre.VisitorMasterKey
LEFT JOIN (SELECT CustomerMasterKey, SUM(Bed - Bes) AS Remain FROM CustomerAct GROUP BY CustomerMasterKey) r
    ON r.CustomerMasterKey = pre.CustomerMasterKey";

        /// <summary>
        /// One row per product and store. Stock is kept in items: UnitStock is whole units and
        /// PartStock the items left over. IsStock is 1 or -1; the line is the store's.
        /// </summary>
        public const string ProductList = @"
SELECT ROW_NUMBER() OVER (ORDER BY p.Code, s.StoreMasterKey) AS Row,
       g.Name AS ProductGroupName, p.Name AS ProductName, p.Code AS ProductCode, p.ContentNumber AS ProductContent,
       p.ContentMeasure AS ProductContentMeasure, s.Stock % p.ContentNumber AS ProductPartStock,
       s.Stock / p.ContentNumber AS ProductUnitStock, p.OrderPoint AS ProductOrderPoint,
       p.SalePrice1 AS ProductSalePrice1, p.PayTime1 AS ProductPayTime1,
       p.SalePrice2 AS ProductSalePrice2, p.PayTime2 AS ProductPayTime2,
       p.SalePrice3 AS ProductSalePrice3, p.PayTime3 AS ProductPayTime3,
       p.SalePrice4 AS ProductSalePrice4, p.PayTime4 AS ProductPayTime4,
       p.SalePrice5 AS ProductSalePrice5, p.PayTime5 AS ProductPayTime5,
       p.ConsumerPrice AS ProductConsumerPrice, s.ExpireDate AS ProductExpireDate, st.Name AS StoreName,
       ISNULL(lb.ItemsPrice, 0) AS ProductLastBuyPrice,
       p.ProductGroupMasterKey AS ProductGroupId, s.StoreMasterKey AS StoreId,
       CASE WHEN s.Stock > 0 THEN 1 ELSE -1 END AS IsStock,
       CASE WHEN s.Stock <= ISNULL(p.OrderPoint, 0) THEN 1 ELSE 0 END AS IsInOrderPoint,
       st.LineId AS VisitorLineId
FROM ProductStock s
INNER JOIN Product p ON p.ProductMasterKey = s.ProductMasterKey
LEFT JOIN ProductGroup g ON g.ProductGroupMasterKey = p.ProductGroupMasterKey
LEFT JOIN Store st ON st.StoreMasterKey = s.StoreMasterKey
LEFT JOIN (SELECT i.ProductMasterKey, MAX(i.ItemsPrice) AS ItemsPrice
           FROM BuyInvoiceItem i
           INNER JOIN BuyInvoice b ON b.BuyInvoiceMasterKey = i.BuyInvoiceMasterKey
           WHERE b.IsReturn = 0
             AND b.Date = (SELECT MAX(b2.Date) FROM BuyInvoice b2
                           INNER JOIN BuyInvoiceItem i2 ON i2.BuyInvoiceMasterKey = b2.BuyInvoiceMasterKey
                           WHERE b2.IsReturn = 0 AND i2.ProductMasterKey = i.ProductMasterKey)
           GROUP BY i.ProductMasterKey) lb
    ON lb.ProductMasterKey = p.ProductMasterKey";

        /// <summary>
        /// Holds the dashboard chart view, whose rows carry SetId, Label and Value. Only Moeen
        /// accounts of Kind 1 and 2 appear, the kinds that Liquidity sums into LiquidityChestRemain
        /// and LiquidityBanksRemain. An account with no acts gets Remain 0 through ISNULL and lands
        /// in set 2. Value is never negative: Remain -400 gives set 1 with Value 400, and Remain
        /// 250 gives set 2 with Value 250.
        /// </summary>
        public static class Dashboard
        {
            /// <summary>
            /// Balances of the cash box and bank accounts: set 1 (credit) holds the accounts with a
            /// credit balance, set 2 (debt) those with a debit balance. Every row is repeated for
            /// each line, so the Line filter (VisitorLineId) always finds them.
            /// </summary>
            public const string DashboardBank = @"
SELECT CAST(CASE WHEN b.Remain < 0 THEN 1 ELSE 2 END AS INT) AS SetId, b.Name AS Label,
       CASE WHEN b.Remain < 0 THEN 0 - b.Remain ELSE b.Remain END AS Value, l.ID AS VisitorLineId
FROM (SELECT mo.MoeenMasterKey, mo.Name, ISNULL(SUM(a.Bed - a.Bes), 0) AS Remain
      FROM Moeen mo
      LEFT JOIN MoeenAct a ON a.MoeenMasterKey = mo.MoeenMasterKey
      WHERE mo.Kind IN (1, 2)
      GROUP BY mo.MoeenMasterKey, mo.Name) b
CROSS JOIN Line l";
        }
    }

    /// <summary>
    /// Complete CREATE FUNCTION scripts; each function is named as in DbObjectNames and takes its
    /// report group's filters in order (a range as two arguments, an IN list as one comma-joined
    /// text), then @SupervisorId for supervisory items. A NULL argument means no filter.
    /// </summary>
    public static class CreateFunctions
    {
        /// <summary>
        /// Customers with a debit balance. StartBedDate is the first ledger date after the last day
        /// that ended with a balance of zero or less; the date range filters it, the price range
        /// filters BedPrice.
        /// </summary>
        public const string CustomerBedehkaranGhadimiHeader = @"
CREATE FUNCTION CustomerBedehkaranGhadimiHeader(@VisitorLineId INT, @DateFrom NVARCHAR(10), @DateFrom1 NVARCHAR(10),
    @VisitorId NVARCHAR(MAX), @CustomerGroupId NVARCHAR(MAX), @ProvinceId NVARCHAR(MAX), @CityId NVARCHAR(MAX),
    @RegionId NVARCHAR(MAX), @RouteId NVARCHAR(MAX), @BedPrice DECIMAL(18, 0), @BedPrice1 DECIMAL(18, 0), @SupervisorId INT)
RETURNS TABLE
AS
RETURN (
SELECT c.CustomerMasterKey AS CustomerId, c.Name AS CustomerName, c.Tel1 AS CustomerTel1, c.Address AS CustomerAddress,
       s.StartDate AS StartBedDate,
       (SELECT SUM(m.Bed - m.Bes) FROM CustomerAct m
        WHERE m.CustomerMasterKey = c.CustomerMasterKey AND m.Date <= s.StartDate) AS StartBedPrice,
       (SELECT MIN(m.DocNo) FROM CustomerAct m
        WHERE m.CustomerMasterKey = c.CustomerMasterKey AND m.Date = s.StartDate) AS StartBedGhno,
       (SELECT MIN(m.Description) FROM CustomerAct m
        WHERE m.CustomerMasterKey = c.CustomerMasterKey AND m.Date = s.StartDate) AS StartBedActName,
       r.Remain AS BedPrice,
       ISNULL((SELECT SUM(m.Bed - m.Bes) FROM CustomerAct m
               WHERE m.CustomerMasterKey = c.CustomerMasterKey
                 AND (@DateFrom IS NULL OR m.Date >= @DateFrom)
                 AND (@DateFrom1 IS NULL OR m.Date <= @DateFrom1)), 0) AS BedPriceInRange
FROM Customer c
INNER JOIN (SELECT CustomerMasterKey, SUM(Bed - Bes) AS Remain FROM CustomerAct GROUP BY CustomerMasterKey) r
    ON r.CustomerMasterKey = c.CustomerMasterKey
INNER JOIN (SELECT x.CustomerMasterKey, MIN(x.Date) AS StartDate FROM CustomerAct x
            WHERE x.Date > ISNULL((SELECT MAX(y.Date) FROM CustomerAct y
                                   WHERE y.CustomerMasterKey = x.CustomerMasterKey
                                     AND (SELECT SUM(z.Bed - z.Bes) FROM CustomerAct z
                                          WHERE z.CustomerMasterKey = y.CustomerMasterKey AND z.Date <= y.Date) <= 0), N'')
            GROUP BY x.CustomerMasterKey) s
    ON s.CustomerMasterKey = c.CustomerMasterKey
LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
LEFT JOIN Route rt ON rt.RouteMasterKey = c.RouteMasterKey
LEFT JOIN Region rg ON rg.RegionMasterKey = rt.RegionMasterKey
LEFT JOIN City ct ON ct.ID = rg.CityId
WHERE r.Remain > 0
  AND (@VisitorLineId IS NULL OR v.LineId = @VisitorLineId)
  AND (@DateFrom IS NULL OR s.StartDate >= @DateFrom)
  AND (@DateFrom1 IS NULL OR s.StartDate <= @DateFrom1)
  AND (@VisitorId IS NULL OR c.VisitorMasterKey IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@VisitorId, ',')))
  AND (@CustomerGroupId IS NULL OR c.CustomerGroupMasterKey IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@CustomerGroupId, ',')))
  AND (@ProvinceId IS NULL OR ct.ProvinceId IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@ProvinceId, ',')))
  AND (@CityId IS NULL OR rg.CityId IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@CityId, ',')))
  AND (@RegionId IS NULL OR rt.RegionMasterKey IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@RegionId, ',')))
  AND (@RouteId IS NULL OR c.RouteMasterKey IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@RouteId, ',')))
  AND (@BedPrice IS NULL OR r.Remain >= @BedPrice)
  AND (@BedPrice1 IS NULL OR r.Remain <= @BedPrice1)
  AND (@SupervisorId IS NULL OR @SupervisorId = 0 OR v.SupervisorId = @SupervisorId)
)";

        /// <summary>
        /// One row. Cash box, banks, visitors, workers and other accounts come from the general
        /// ledger; @IsBlackList, when given, keeps only the visitor, worker and other accounts with
        /// that black-list flag. Stores are valued at cost.
        /// </summary>
        public const string Liquidity = @"
CREATE FUNCTION Liquidity(@IsBlackList BIT)
RETURNS TABLE
AS
RETURN (
SELECT m.LiquidityChestRemain, q.LiquidityReceivedChequesSum, q.LiquidityPaymentChequesSum, m.LiquidityBanksRemain,
       m.LiquidityBedMoeensSum, m.LiquidityBesMoeensSum, m.LiquidityBedVisitorsSum, m.LiquidityBesVisitorsSum,
       m.LiquidityBedWorkersSum, m.LiquidityBesWorkersSum, q.LiquidityStoresSum,
       m.LiquidityChestRemain + q.LiquidityReceivedChequesSum + m.LiquidityBanksRemain + m.LiquidityBedMoeensSum
           + m.LiquidityBedVisitorsSum + m.LiquidityBedWorkersSum + q.LiquidityStoresSum AS LiquidityDarayi,
       m.LiquidityChestRemain + q.LiquidityReceivedChequesSum + m.LiquidityBanksRemain + m.LiquidityBedMoeensSum
           + m.LiquidityBedVisitorsSum + m.LiquidityBedWorkersSum + q.LiquidityStoresSum
           - q.LiquidityPaymentChequesSum - m.LiquidityBesMoeensSum - m.LiquidityBesVisitorsSum
           - m.LiquidityBesWorkersSum AS LiquidityTotal
FROM (SELECT ISNULL(SUM(CASE WHEN b.Kind = 1 THEN b.Remain ELSE 0 END), 0) AS LiquidityChestRemain,
             ISNULL(SUM(CASE WHEN b.Kind = 2 THEN b.Remain ELSE 0 END), 0) AS LiquidityBanksRemain,
             ISNULL(SUM(CASE WHEN b.Kind = 5 AND b.Remain > 0 THEN b.Remain ELSE 0 END), 0) AS LiquidityBedMoeensSum,
             ISNULL(SUM(CASE WHEN b.Kind = 5 AND b.Remain < 0 THEN 0 - b.Remain ELSE 0 END), 0) AS LiquidityBesMoeensSum,
             ISNULL(SUM(CASE WHEN b.Kind = 3 AND b.Remain > 0 THEN b.Remain ELSE 0 END), 0) AS LiquidityBedVisitorsSum,
             ISNULL(SUM(CASE WHEN b.Kind = 3 AND b.Remain < 0 THEN 0 - b.Remain ELSE 0 END), 0) AS LiquidityBesVisitorsSum,
             ISNULL(SUM(CASE WHEN b.Kind = 4 AND b.Remain > 0 THEN b.Remain ELSE 0 END), 0) AS LiquidityBedWorkersSum,
             ISNULL(SUM(CASE WHEN b.Kind = 4 AND b.Remain < 0 THEN 0 - b.Remain ELSE 0 END), 0) AS LiquidityBesWorkersSum
      FROM (SELECT mo.MoeenMasterKey, mo.Kind, ISNULL(SUM(a.Bed - a.Bes), 0) AS Remain
            FROM Moeen mo
            LEFT JOIN MoeenAct a ON a.MoeenMasterKey = mo.MoeenMasterKey
            WHERE mo.Kind IN (1, 2) OR (mo.Kind IN (3, 4, 5) AND (@IsBlackList IS NULL OR mo.IsBlackList = @IsBlackList))
            GROUP BY mo.MoeenMasterKey, mo.Kind) b) m
CROSS JOIN (SELECT ISNULL((SELECT SUM(ChequePrice) FROM Cheque WHERE Status IN (N'در صندوق', N'در بانک')), 0) AS LiquidityReceivedChequesSum,
                   ISNULL((SELECT SUM(ChequePrice) FROM PaymentCheque WHERE Passed <> 1), 0) AS LiquidityPaymentChequesSum,
                   ISNULL((SELECT SUM(s.Stock * ISNULL(p.CostPrice, 0)) FROM ProductStock s
                           INNER JOIN Product p ON p.ProductMasterKey = s.ProductMasterKey), 0) AS LiquidityStoresSum) q
)";

        public static class Dashboard
        {
            /// <summary>
            /// Net sale (sales less returns) of each of the last 30 days that have invoices.
            /// </summary>
            public const string DashboardSale = @"
CREATE FUNCTION DashboardSale(@VisitorLineId INT)
RETURNS TABLE
AS
RETURN (
SELECT d.Date AS Label, d.Total AS Value
FROM (SELECT t.Date, t.Total, ROW_NUMBER() OVER (ORDER BY t.Date DESC) AS RowNo
      FROM (SELECT s.Date, SUM(CASE WHEN s.IsReturn = 1 THEN 0 - s.TotalPrice ELSE s.TotalPrice END) AS Total
            FROM SaleInvoice s
            LEFT JOIN Visitor v ON v.VisitorMasterKey = s.VisitorMasterKey
            WHERE @VisitorLineId IS NULL OR v.LineId = @VisitorLineId
            GROUP BY s.Date) t) d
WHERE d.RowNo <= 30
)";

            /// <summary>
            /// The ten customers with the largest debit balance.
            /// </summary>
            public const string DashboardTopBeds = @"
CREATE FUNCTION DashboardTopBeds(@VisitorLineId INT)
RETURNS TABLE
AS
RETURN (
SELECT d.Name AS Label, d.Remain AS Value
FROM (SELECT c.Name, r.Remain, ROW_NUMBER() OVER (ORDER BY r.Remain DESC) AS RowNo
      FROM Customer c
      INNER JOIN (SELECT CustomerMasterKey, SUM(Bed - Bes) AS Remain FROM CustomerAct GROUP BY CustomerMasterKey) r
          ON r.CustomerMasterKey = c.CustomerMasterKey
      LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
      WHERE r.Remain > 0 AND (@VisitorLineId IS NULL OR v.LineId = @VisitorLineId)) d
WHERE d.RowNo <= 10
)";

            /// <summary>
            /// The ten products with the largest net sold quantity, in items.
            /// </summary>
            public const string DashboardTopKala = @"
CREATE FUNCTION DashboardTopKala(@VisitorLineId INT)
RETURNS TABLE
AS
RETURN (
SELECT d.Name AS Label, d.Quantity AS Value
FROM (SELECT t.Name, t.Quantity, ROW_NUMBER() OVER (ORDER BY t.Quantity DESC) AS RowNo
      FROM (SELECT p.ProductMasterKey, p.Name,
                   SUM(CASE WHEN s.IsReturn = 1 THEN -1 ELSE 1 END * (i.UnitsNumber * p.ContentNumber + i.ItemsNumber)) AS Quantity
            FROM SaleInvoiceItem i
            INNER JOIN SaleInvoice s ON s.SaleInvoiceMasterKey = i.SaleInvoiceMasterKey
            INNER JOIN Product p ON p.ProductMasterKey = i.ProductMasterKey
            LEFT JOIN Visitor v ON v.VisitorMasterKey = s.VisitorMasterKey
            WHERE @VisitorLineId IS NULL OR v.LineId = @VisitorLineId
            GROUP BY p.ProductMasterKey, p.Name) t) d
WHERE d.RowNo <= 10
)";
        }
    }
}
