namespace DaldaRel
{
    /// <summary>
    /// SQL of the reports named in Strings.cs: full CREATE FUNCTION scripts for the functions and
    /// bare SELECT bodies for the views. Dates are Persian date text such as '1399/07/16'.
    /// </summary>
    public static partial class Strings
    {
        /// <summary>
        /// One row for (@VisitorLineId, @DateFrom, @DateFrom1): product profit and item discounts
        /// from the sale lines (returns negative), the rest from the general ledger by account kind
        /// (6 personnel salary, 7 workers salary, 8 cost, 9 income, 10 transfer, 11 and 12
        /// discounts from and to customers).
        /// </summary>
        public const string Report_CompanyProfit_Query = @"
CREATE FUNCTION CompanyProfit(@VisitorLineId INT, @DateFrom NVARCHAR(10), @DateFrom1 NVARCHAR(10))
RETURNS TABLE
AS
RETURN (
SELECT p.ProfitTotalProducts, p.ProfitItemsDiscount, m.ProfitPersonalsSalary, m.ProfitDiscountsFromCustomer,
       m.ProfitDiscountsToCustomer, m.ProfitWorkersSalary, m.ProfitBedCost, m.ProfitBesCost, m.ProfitBedIncome,
       m.ProfitBesIncome, m.ProfitTransfer,
       p.ProfitTotalProducts - p.ProfitItemsDiscount - m.ProfitPersonalsSalary + m.ProfitDiscountsFromCustomer
           - m.ProfitDiscountsToCustomer - m.ProfitWorkersSalary - m.ProfitBedCost + m.ProfitBesCost
           - m.ProfitBedIncome + m.ProfitBesIncome + m.ProfitTransfer AS ProfitNet
FROM (SELECT ISNULL(SUM(d.Dir * (d.Quantity * (d.ItemsPrice - d.CostPrice))), 0) AS ProfitTotalProducts,
             ISNULL(SUM(d.Dir * (d.Quantity * d.ItemsPrice * (d.DiscountPercent + d.PromotionPercent) / 100 + d.ValueDiscount)), 0) AS ProfitItemsDiscount
      FROM (SELECT CASE WHEN s.IsReturn = 1 THEN -1 ELSE 1 END AS Dir,
                   i.UnitsNumber * pr.ContentNumber + i.ItemsNumber AS Quantity,
                   i.ItemsPrice, ISNULL(pr.CostPrice, 0) AS CostPrice, i.DiscountPercent, i.PromotionPercent, i.ValueDiscount
            FROM SaleInvoiceItem i
            INNER JOIN SaleInvoice s ON s.SaleInvoiceMasterKey = i.SaleInvoiceMasterKey
            INNER JOIN Product pr ON pr.ProductMasterKey = i.ProductMasterKey
            LEFT JOIN Visitor v ON v.VisitorMasterKey = s.VisitorMasterKey
            WHERE (@VisitorLineId IS NULL OR v.LineId = @VisitorLineId)
              AND (@DateFrom IS NULL OR s.Date >= @DateFrom)
              AND (@DateFrom1 IS NULL OR s.Date <= @DateFrom1)) d) p
CROSS JOIN (SELECT ISNULL(SUM(CASE WHEN mo.Kind = 6 THEN a.Bed - a.Bes ELSE 0 END), 0) AS ProfitPersonalsSalary,
                   ISNULL(SUM(CASE WHEN mo.Kind = 11 THEN a.Bes - a.Bed ELSE 0 END), 0) AS ProfitDiscountsFromCustomer,
                   ISNULL(SUM(CASE WHEN mo.Kind = 12 THEN a.Bed - a.Bes ELSE 0 END), 0) AS ProfitDiscountsToCustomer,
                   ISNULL(SUM(CASE WHEN mo.Kind = 7 THEN a.Bed - a.Bes ELSE 0 END), 0) AS ProfitWorkersSalary,
                   ISNULL(SUM(CASE WHEN mo.Kind = 8 THEN a.Bed ELSE 0 END), 0) AS ProfitBedCost,
                   ISNULL(SUM(CASE WHEN mo.Kind = 8 THEN a.Bes ELSE 0 END), 0) AS ProfitBesCost,
                   ISNULL(SUM(CASE WHEN mo.Kind = 9 THEN a.Bed ELSE 0 END), 0) AS ProfitBedIncome,
                   ISNULL(SUM(CASE WHEN mo.Kind = 9 THEN a.Bes ELSE 0 END), 0) AS ProfitBesIncome,
                   ISNULL(SUM(CASE WHEN mo.Kind = 10 THEN a.Bes - a.Bed ELSE 0 END), 0) AS ProfitTransfer
            FROM MoeenAct a
            INNER JOIN Moeen mo ON mo.MoeenMasterKey = a.MoeenMasterKey
            WHERE (@VisitorLineId IS NULL OR a.VisitorLineId = @VisitorLineId)
              AND (@DateFrom IS NULL OR a.Date >= @DateFrom)
              AND (@DateFrom1 IS NULL OR a.Date <= @DateFrom1)) m
)";

        /// <summary>
        /// The lines of sale or return invoices; BalanceStatus is the invoice number the customer
        /// activity row passes as CustActNumber. The IsReturn value and ") d" close it.
        /// </summary>
        private const string CustActDetail = @"
SELECT d.ProductName AS CustActDescription, d.Gross AS CustActRawPrice, d.UnitsNumber AS UnitsNumber,
       d.ItemsPrice AS ItemsPrice, d.ItemsNumber AS ItemsNumber,
       d.Net * (100 + d.TaxPercent + d.ChargePercent) / 100 AS CustActTotalPrice,
       d.Gross - d.Net AS CustActDiscountPrice, d.SaleInvoiceMasterKey AS BalanceStatus
FROM (SELECT s.SaleInvoiceMasterKey, p.Name AS ProductName, i.UnitsNumber, i.ItemsNumber, i.ItemsPrice,
             i.TaxPercent, i.ChargePercent,
             (i.UnitsNumber * p.ContentNumber + i.ItemsNumber) * i.ItemsPrice AS Gross,
             (i.UnitsNumber * p.ContentNumber + i.ItemsNumber) * i.ItemsPrice * (100 - i.DiscountPercent - i.PromotionPercent) / 100
                 - i.ValueDiscount AS Net
      FROM SaleInvoiceItem i
      INNER JOIN SaleInvoice s ON s.SaleInvoiceMasterKey = i.SaleInvoiceMasterKey
      INNER JOIN Product p ON p.ProductMasterKey = i.ProductMasterKey
      WHERE s.IsReturn = ";

        /// <summary>
        /// View body: the lines of return invoices (ledger documents 17, 21 and 27).
        /// </summary>
        public const string Report_CustActReturnDetail_Query = CustActDetail + "1) d";

        /// <summary>
        /// View body: the lines of sale invoices (ledger document 20), keyed by BalanceStatus like
        /// the return detail.
        /// </summary>
        public const string Report_CustActSellDetail_Query = CustActDetail + "0) d";

        /// <summary>
        /// The ledger rows of one customer. CustActRemain is the running balance (rows ordered by
        /// date, then key) over every earlier row the ShowInReport and ByFinalDoc options keep,
        /// including rows before @DateFrom. FromLastZero keeps only the rows after the last point
        /// where the balance was zero. A false or NULL option is no filter.
        /// </summary>
        public const string Report_CustomerActivity_Query = @"
CREATE FUNCTION CustomerActivity(@VisitorLineId INT, @CustomerId INT, @ShowInReport BIT, @ByFinalDoc BIT,
    @NoZeroBedBes BIT, @DateFrom NVARCHAR(10), @DateFrom1 NVARCHAR(10), @FromLastZero BIT)
RETURNS TABLE
AS
RETURN (
SELECT a.Date AS Date, a.Description AS CustActDescription, a.Bed AS CustActBed, a.Bes AS CustActBes,
       (SELECT SUM(b.Bed - b.Bes) FROM CustomerAct b
        WHERE b.CustomerMasterKey = a.CustomerMasterKey
          AND (b.Date < a.Date OR (b.Date = a.Date AND b.CustActMasterKey <= a.CustActMasterKey))
          AND (@ShowInReport IS NULL OR @ShowInReport = 0 OR b.ShowInReport = 1)
          AND (@ByFinalDoc IS NULL OR @ByFinalDoc = 0 OR b.IsFinal = 1)) AS CustActRemain,
       a.DocNo AS CustActDocNo, a.DocMasterKey AS CustActNumber,
       CAST(CASE WHEN a.DocType = 17 THEN 1 ELSE 0 END AS BIT) AS CustActIs17,
       CAST(CASE WHEN a.DocType = 20 THEN 1 ELSE 0 END AS BIT) AS CustActIs20,
       CAST(CASE WHEN a.DocType = 21 THEN 1 ELSE 0 END AS BIT) AS CustActIs21,
       CAST(CASE WHEN a.DocType = 27 THEN 1 ELSE 0 END AS BIT) AS CustActIs27
FROM CustomerAct a
INNER JOIN Customer c ON c.CustomerMasterKey = a.CustomerMasterKey
LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
WHERE a.CustomerMasterKey = @CustomerId
  AND (@VisitorLineId IS NULL OR v.LineId = @VisitorLineId)
  AND (@ShowInReport IS NULL OR @ShowInReport = 0 OR a.ShowInReport = 1)
  AND (@ByFinalDoc IS NULL OR @ByFinalDoc = 0 OR a.IsFinal = 1)
  AND (@NoZeroBedBes IS NULL OR @NoZeroBedBes = 0 OR a.Bed <> 0 OR a.Bes <> 0)
  AND (@DateFrom IS NULL OR a.Date >= @DateFrom)
  AND (@DateFrom1 IS NULL OR a.Date <= @DateFrom1)
  AND (@FromLastZero IS NULL OR @FromLastZero = 0 OR NOT EXISTS (
        SELECT 1 FROM CustomerAct z
        WHERE z.CustomerMasterKey = a.CustomerMasterKey
          AND (z.Date > a.Date OR (z.Date = a.Date AND z.CustActMasterKey >= a.CustActMasterKey))
          AND (SELECT SUM(y.Bed - y.Bes) FROM CustomerAct y
               WHERE y.CustomerMasterKey = z.CustomerMasterKey
                 AND (y.Date < z.Date OR (y.Date = z.Date AND y.CustActMasterKey <= z.CustActMasterKey))) = 0))
)";

        /// <summary>
        /// One row for the same arguments: the sums within the date range and over all dates
        /// (with the ShowInReport and ByFinalDoc options), and the customer's contact details.
        /// </summary>
        public const string Report_CustomerActivity_Parts_Query = @"
CREATE FUNCTION CustomerActivityParts(@VisitorLineId INT, @CustomerId INT, @ShowInReport BIT, @ByFinalDoc BIT,
    @NoZeroBedBes BIT, @DateFrom NVARCHAR(10), @DateFrom1 NVARCHAR(10), @FromLastZero BIT)
RETURNS TABLE
AS
RETURN (
SELECT ISNULL(p.Bed, 0) AS CustActBedPeriod, ISNULL(p.Bes, 0) AS CustActBesPeriod,
       ISNULL(p.Bed, 0) - ISNULL(p.Bes, 0) AS CustActRemainPeriod,
       ISNULL(t.Bed, 0) AS CustActBedAll, ISNULL(t.Bes, 0) AS CustActBesAll,
       ISNULL(t.Bed, 0) - ISNULL(t.Bes, 0) AS CustActRemainAll,
       c.Name AS CustomerName, c.Address AS CustomerAddress, c.Tel1 AS CustomerTel, c.Mobile AS CustomerMobile
FROM Customer c
LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
LEFT JOIN (SELECT CustomerMasterKey, SUM(Bed) AS Bed, SUM(Bes) AS Bes FROM CustomerAct
           WHERE CustomerMasterKey = @CustomerId
             AND (@ShowInReport IS NULL OR @ShowInReport = 0 OR ShowInReport = 1)
             AND (@ByFinalDoc IS NULL OR @ByFinalDoc = 0 OR IsFinal = 1)
             AND (@DateFrom IS NULL OR Date >= @DateFrom)
             AND (@DateFrom1 IS NULL OR Date <= @DateFrom1)
           GROUP BY CustomerMasterKey) p
    ON p.CustomerMasterKey = c.CustomerMasterKey
LEFT JOIN (SELECT CustomerMasterKey, SUM(Bed) AS Bed, SUM(Bes) AS Bes FROM CustomerAct
           WHERE CustomerMasterKey = @CustomerId
             AND (@ShowInReport IS NULL OR @ShowInReport = 0 OR ShowInReport = 1)
             AND (@ByFinalDoc IS NULL OR @ByFinalDoc = 0 OR IsFinal = 1)
           GROUP BY CustomerMasterKey) t
    ON t.CustomerMasterKey = c.CustomerMasterKey
WHERE c.CustomerMasterKey = @CustomerId
  AND (@VisitorLineId IS NULL OR v.LineId = @VisitorLineId)
)";
    }
}
