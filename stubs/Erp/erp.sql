-- Stand-in for the ERP database's schema (another program's database), not the real one: its
-- tables in dbo with only the columns that the report views, functions and procedures read, the
-- FormatDateG2J function and the Udf_Filter_* selector procedures (EXEC name supervisorId; they
-- return key, value, line and FK; a supervisorId of 0 means no restriction).
-- Dates are Persian date text such as '1399/07/16'. Run batch by batch: batches are separated by
-- lines holding only GO.

CREATE TABLE Province (ID INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NOT NULL)
GO
CREATE TABLE City (ID INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NOT NULL, ProvinceId INT NULL)
GO
CREATE TABLE Region (RegionMasterKey INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NOT NULL, CityId INT NULL)
GO
CREATE TABLE Route (RouteMasterKey INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NOT NULL, RegionMasterKey INT NULL)
GO
CREATE TABLE Line (ID INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NOT NULL)
GO
CREATE TABLE Visitor (
    VisitorMasterKey INT NOT NULL PRIMARY KEY,
    Code NVARCHAR(50) NOT NULL,
    Name NVARCHAR(100) NOT NULL,
    LineId INT NULL,
    SupervisorId INT NULL,
    VisitorPercent DECIMAL(5, 2) NULL)
GO
CREATE TABLE CustomerGroup (CustomerGroupMasterKey INT NOT NULL PRIMARY KEY, GroupName NVARCHAR(100) NOT NULL)
GO
CREATE TABLE Customer (
    CustomerMasterKey INT NOT NULL PRIMARY KEY,
    Code NVARCHAR(50) NOT NULL,
    Name NVARCHAR(100) NOT NULL,
    Tel1 NVARCHAR(20) NULL,
    Tel2 NVARCHAR(20) NULL,
    Mobile NVARCHAR(20) NULL,
    Address NVARCHAR(250) NULL,
    NationalCode NVARCHAR(20) NULL,
    EconomicCode NVARCHAR(20) NULL,
    PostalCode NVARCHAR(20) NULL,
    CustomerGroupMasterKey INT NULL,
    VisitorMasterKey INT NULL,
    RouteMasterKey INT NULL,
    UserName NVARCHAR(50) NULL)
GO
CREATE TABLE [User] (UserMasterKey INT NOT NULL PRIMARY KEY, Code NVARCHAR(50) NOT NULL)
GO
CREATE TABLE Driver (DriverMasterKey INT NOT NULL PRIMARY KEY, Code NVARCHAR(50) NOT NULL)
GO
CREATE TABLE Distributor (DistributorMasterKey INT NOT NULL PRIMARY KEY, Code NVARCHAR(50) NOT NULL)
GO
CREATE TABLE ClaimsOfficer (ID INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NOT NULL)
GO
CREATE TABLE Store (StoreMasterKey INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NOT NULL, LineId INT NULL)
GO
CREATE TABLE ProductGroup (ProductGroupMasterKey INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NOT NULL)
GO
CREATE TABLE Product (
    ProductMasterKey INT NOT NULL PRIMARY KEY,
    Code NVARCHAR(50) NOT NULL,
    Name NVARCHAR(100) NOT NULL,
    ProductGroupMasterKey INT NULL,
    ContentNumber INT NOT NULL,
    ContentMeasure NVARCHAR(50) NULL,
    OrderPoint INT NULL,
    SalePrice1 DECIMAL(18, 0) NULL,
    PayTime1 INT NULL,
    SalePrice2 DECIMAL(18, 0) NULL,
    PayTime2 INT NULL,
    SalePrice3 DECIMAL(18, 0) NULL,
    PayTime3 INT NULL,
    SalePrice4 DECIMAL(18, 0) NULL,
    PayTime4 INT NULL,
    SalePrice5 DECIMAL(18, 0) NULL,
    PayTime5 INT NULL,
    ConsumerPrice DECIMAL(18, 0) NULL,
    CostPrice DECIMAL(18, 0) NULL)
GO
-- Stock in single items (ContentNumber items make one unit).
CREATE TABLE ProductStock (
    ProductMasterKey INT NOT NULL,
    StoreMasterKey INT NOT NULL,
    Stock INT NOT NULL,
    ExpireDate NVARCHAR(10) NULL)
GO
CREATE TABLE Bank (ID INT NOT NULL PRIMARY KEY, BankName NVARCHAR(100) NOT NULL, BranchName NVARCHAR(100) NOT NULL, AccountCode NVARCHAR(50) NOT NULL)
GO
CREATE TABLE CurrentAccount (ID INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NULL, BankId INT NULL, AccountNumber NVARCHAR(50) NULL)
GO
-- The customer ledger. DocType 20 is a sale invoice, 17, 21 and 27 are return invoices; for
-- those DocMasterKey is the SaleInvoiceMasterKey of the document.
CREATE TABLE CustomerAct (
    CustActMasterKey INT NOT NULL PRIMARY KEY,
    CustomerMasterKey INT NOT NULL,
    Date NVARCHAR(10) NOT NULL,
    Description NVARCHAR(250) NULL,
    Bed DECIMAL(18, 0) NOT NULL,
    Bes DECIMAL(18, 0) NOT NULL,
    DocNo INT NULL,
    DocType INT NULL,
    DocMasterKey INT NULL,
    IsFinal BIT NOT NULL,
    ShowInReport BIT NOT NULL)
GO
-- Sale invoices and sale returns (IsReturn 1).
CREATE TABLE SaleInvoice (
    SaleInvoiceMasterKey INT IDENTITY(1, 1) NOT NULL PRIMARY KEY,
    PreInvoiceMasterKey INT NULL,
    CustomerMasterKey INT NOT NULL,
    VisitorMasterKey INT NULL,
    DriverMasterKey INT NULL,
    DistributorMasterKey INT NULL,
    UserMasterKey INT NULL,
    StoreMasterKey INT NULL,
    Date NVARCHAR(10) NOT NULL,
    TotalPrice DECIMAL(18, 0) NOT NULL,
    IsReturn BIT NOT NULL)
GO
CREATE TABLE SaleInvoiceItem (
    SaleInvoiceItemMasterKey INT NOT NULL PRIMARY KEY,
    SaleInvoiceMasterKey INT NOT NULL,
    ProductMasterKey INT NOT NULL,
    UnitsNumber INT NOT NULL,
    ItemsNumber INT NOT NULL,
    ItemsPrice DECIMAL(18, 0) NOT NULL,
    DiscountPercent DECIMAL(5, 2) NOT NULL,
    PromotionPercent DECIMAL(5, 2) NOT NULL,
    TaxPercent DECIMAL(5, 2) NOT NULL,
    ChargePercent DECIMAL(5, 2) NOT NULL,
    CountValueDiscount INT NOT NULL,
    ValueDiscount DECIMAL(18, 0) NOT NULL)
GO
-- Buy invoices and buy returns (IsReturn 1); the supplier is a Customer.
CREATE TABLE BuyInvoice (
    BuyInvoiceMasterKey INT NOT NULL PRIMARY KEY,
    CustomerMasterKey INT NOT NULL,
    UserMasterKey INT NULL,
    StoreMasterKey INT NULL,
    Date NVARCHAR(10) NOT NULL,
    IsReturn BIT NOT NULL)
GO
CREATE TABLE BuyInvoiceItem (
    BuyInvoiceItemMasterKey INT NOT NULL PRIMARY KEY,
    BuyInvoiceMasterKey INT NOT NULL,
    ProductMasterKey INT NOT NULL,
    UnitsNumber INT NOT NULL,
    ItemsNumber INT NOT NULL,
    ItemsPrice DECIMAL(18, 0) NOT NULL,
    DiscountPercent DECIMAL(5, 2) NOT NULL,
    PromotionPercent DECIMAL(5, 2) NOT NULL,
    TaxPercent DECIMAL(5, 2) NOT NULL,
    ChargePercent DECIMAL(5, 2) NOT NULL)
GO
CREATE TABLE PreInvoice (
    PreInvoiceMasterKey INT NOT NULL PRIMARY KEY,
    CustomerMasterKey INT NOT NULL,
    VisitorMasterKey INT NULL,
    Date NVARCHAR(10) NOT NULL,
    TotalPrice DECIMAL(18, 0) NOT NULL,
    SaleAccept BIT NOT NULL,
    Rejected BIT NOT NULL,
    PortalId INT NULL)
GO
-- Cheques the company paid. Passed: 0 not passed, 1 passed, 2 due. Type: 1 customer, 5 bank,
-- 6 box.
CREATE TABLE PaymentCheque (
    PaymentChequeMasterKey INT NOT NULL PRIMARY KEY,
    PayDate NVARCHAR(10) NOT NULL,
    DueDate NVARCHAR(10) NOT NULL,
    CustomerMasterKey INT NULL,
    Counterparty NVARCHAR(100) NULL,
    CurrentAccountId INT NULL,
    ChequeSerial NVARCHAR(50) NULL,
    Status NVARCHAR(50) NULL,
    Description NVARCHAR(250) NULL,
    ChequePrice DECIMAL(18, 0) NOT NULL,
    UserMasterKey INT NULL,
    Comment NVARCHAR(250) NULL,
    Passed INT NOT NULL,
    IsCurrentCirculation BIT NOT NULL,
    Type INT NOT NULL)
GO
-- Payments the company made.
CREATE TABLE Payment (
    PaymentMasterKey INT NOT NULL PRIMARY KEY,
    Date NVARCHAR(10) NOT NULL,
    ReceiptCode NVARCHAR(50) NULL,
    CustomerMasterKey INT NULL,
    Counterparty NVARCHAR(100) NULL,
    CashPrice DECIMAL(18, 0) NOT NULL,
    RemittancePrice DECIMAL(18, 0) NOT NULL,
    POSPrice DECIMAL(18, 0) NOT NULL,
    ChequePrice DECIMAL(18, 0) NOT NULL,
    ChequeCount INT NOT NULL,
    Description NVARCHAR(250) NULL,
    UserMasterKey INT NULL)
GO
-- General ledger accounts. Kind: 1 cash box, 2 bank, 3 visitor, 4 worker, 5 other account,
-- 6 personnel salary, 7 workers salary, 8 cost, 9 income, 10 transfer, 11 discount from
-- customers, 12 discount to customers.
CREATE TABLE Moeen (
    MoeenMasterKey INT NOT NULL PRIMARY KEY,
    Name NVARCHAR(100) NOT NULL,
    Kind INT NOT NULL,
    IsBlackList BIT NOT NULL)
GO
CREATE TABLE MoeenAct (
    MoeenActMasterKey INT NOT NULL PRIMARY KEY,
    MoeenMasterKey INT NOT NULL,
    Date NVARCHAR(10) NOT NULL,
    Bed DECIMAL(18, 0) NOT NULL,
    Bes DECIMAL(18, 0) NOT NULL,
    VisitorLineId INT NULL)
GO
-- Received cheques.
CREATE TABLE Cheque (
    ChequeMasterKey INT NOT NULL PRIMARY KEY,
    Date NVARCHAR(10) NOT NULL,
    DateServer DATETIME NULL,
    ReceiveDate NVARCHAR(10) NULL,
    DueDate NVARCHAR(10) NULL,
    CustomerCode NVARCHAR(50) NULL,
    Counterparty NVARCHAR(100) NULL,
    BankName NVARCHAR(100) NULL,
    BranchName NVARCHAR(100) NULL,
    AccountNumber NVARCHAR(50) NULL,
    ChequeSerial NVARCHAR(50) NULL,
    Description NVARCHAR(250) NULL,
    ChequePrice DECIMAL(18, 0) NOT NULL,
    Status NVARCHAR(50) NULL,
    ChequeReturnedStatus NVARCHAR(50) NULL,
    UserName NVARCHAR(50) NULL,
    Comment NVARCHAR(250) NULL)
GO
-- Received payments; date is a Gregorian date the report formats with FormatDateG2J.
CREATE TABLE ReceiveList (
    ReceiveListMasterKey INT NOT NULL PRIMARY KEY,
    date DATETIME NOT NULL,
    DateServer DATETIME NULL,
    ReciptCode NVARCHAR(50) NULL,
    Counterparty NVARCHAR(100) NULL,
    TotalPrice DECIMAL(18, 0) NULL,
    CashPrice DECIMAL(18, 0) NULL,
    RemittacePrice DECIMAL(18, 0) NULL,
    POSPrice DECIMAL(18, 0) NULL,
    ChequePrice DECIMAL(18, 0) NULL,
    RemittaceCount INT NULL,
    POSCount INT NULL,
    ChequeCount INT NULL,
    RialDiscount DECIMAL(18, 0) NULL,
    SalePriceAfterDiscount DECIMAL(18, 0) NULL,
    Description NVARCHAR(250) NULL,
    UserName NVARCHAR(50) NULL)
GO
CREATE TABLE GuardRecord (
    VisitorId INT NOT NULL,
    VisitorName NVARCHAR(100) NULL,
    DeviceId NVARCHAR(50) NULL,
    LastBillTime NVARCHAR(30) NULL,
    Latitude FLOAT NULL,
    Longitude FLOAT NULL,
    ActivationStatus NVARCHAR(20) NULL,
    NextActivationStatus NVARCHAR(20) NULL)
GO
-- vwVisitorSale and vwVisitorReturn are views in the ERP; tables stand in for them here.
CREATE TABLE vwVisitorSale (
    visitorcode INT NOT NULL,
    visitorName NVARCHAR(100) NULL,
    saleprice DECIMAL(18, 0) NULL,
    GrossDiscount DECIMAL(18, 0) NULL,
    finalgrossprice DECIMAL(18, 0) NULL,
    returnprice DECIMAL(18, 0) NULL,
    finalreturnreprice DECIMAL(18, 0) NULL,
    ReturnDiscount DECIMAL(18, 0) NULL,
    factorscount INT NULL,
    netfactorscount INT NULL,
    returnfactorscount INT NULL,
    saleunits INT NULL,
    saleitems INT NULL,
    returnunits INT NULL,
    returnitems INT NULL,
    netunits INT NULL,
    netitems INT NULL,
    saleweight DECIMAL(18, 2) NULL,
    returnweight DECIMAL(18, 2) NULL,
    netweight DECIMAL(18, 2) NULL,
    prosales INT NULL,
    plsales INT NULL,
    cusales INT NULL)
GO
CREATE TABLE vwVisitorReturn (visitorcode INT NOT NULL, returnprice DECIMAL(18, 0) NULL)
GO
CREATE TABLE PersantReporte (
    VisitorCode INT NOT NULL,
    VisitorName NVARCHAR(100) NULL,
    SalePrice DECIMAL(18, 0) NULL,
    ReturnPrice DECIMAL(18, 0) NULL,
    GrossDiscount DECIMAL(18, 0) NULL,
    ReturnDiscount DECIMAL(18, 0) NULL,
    NetDiscount DECIMAL(18, 0) NULL,
    FinalNetPrice DECIMAL(18, 0) NULL,
    year NVARCHAR(4) NULL,
    persiandate NVARCHAR(10) NULL,
    visitorrecordmasterkey INT NULL)
GO
-- Gregorian date to Persian date text (yyyy/mm/dd); the usual arithmetic conversion, written as
-- one expression.
CREATE FUNCTION FormatDateG2J(@Date DATETIME)
RETURNS NVARCHAR(10)
AS
BEGIN
    RETURN (
        SELECT CAST(z.jy AS NVARCHAR(4)) + N'/'
               + CASE WHEN z.jm < 10 THEN N'0' ELSE N'' END + CAST(z.jm AS NVARCHAR(2)) + N'/'
               + CASE WHEN z.jd < 10 THEN N'0' ELSE N'' END + CAST(z.jd AS NVARCHAR(2))
        FROM (SELECT y.jy,
                     CASE WHEN y.d < 186 THEN 1 + y.d / 31 ELSE 7 + (y.d - 186) / 30 END AS jm,
                     CASE WHEN y.d < 186 THEN 1 + y.d % 31 ELSE 1 + (y.d - 186) % 30 END AS jd
              FROM (SELECT x.jy + CASE WHEN x.r > 365 THEN (x.r - 1) / 365 ELSE 0 END AS jy,
                           CASE WHEN x.r > 365 THEN (x.r - 1) % 365 ELSE x.r END AS d
                    FROM (SELECT -1595 + 33 * (w.days / 12053) + 4 * ((w.days % 12053) / 1461) AS jy,
                                 (w.days % 12053) % 1461 AS r
                          FROM (SELECT 355666 + 365 * g.gy + (g.gy2 + 3) / 4 - (g.gy2 + 99) / 100 + (g.gy2 + 399) / 400 + g.gd
                                       + CASE g.gm WHEN 1 THEN 0 WHEN 2 THEN 31 WHEN 3 THEN 59 WHEN 4 THEN 90 WHEN 5 THEN 120
                                                   WHEN 6 THEN 151 WHEN 7 THEN 181 WHEN 8 THEN 212 WHEN 9 THEN 243 WHEN 10 THEN 273
                                                   WHEN 11 THEN 304 ELSE 334 END AS days
                                FROM (SELECT YEAR(@Date) AS gy, MONTH(@Date) AS gm, DAY(@Date) AS gd,
                                             YEAR(@Date) + CASE WHEN MONTH(@Date) > 2 THEN 1 ELSE 0 END AS gy2) g) w) x) y) z)
END
GO
CREATE PROCEDURE Udf_Filter_Visitor @SupervisorId INT
AS
SELECT VisitorMasterKey AS [Key], Name AS [Value], CAST(ISNULL(LineId, 0) AS NVARCHAR(20)) AS [Line], CAST(0 AS INT) AS FK
FROM Visitor
WHERE @SupervisorId = 0 OR SupervisorId = @SupervisorId
GO
CREATE PROCEDURE Udf_Filter_Customer @SupervisorId INT
AS
SELECT c.CustomerMasterKey AS [Key], c.Name AS [Value], CAST(ISNULL(v.LineId, 0) AS NVARCHAR(20)) AS [Line],
       ISNULL(c.CustomerGroupMasterKey, 0) AS FK
FROM Customer c
LEFT JOIN Visitor v ON v.VisitorMasterKey = c.VisitorMasterKey
WHERE @SupervisorId = 0 OR v.SupervisorId = @SupervisorId
GO
CREATE PROCEDURE Udf_Filter_City @SupervisorId INT
AS
SELECT ID AS [Key], Name AS [Value], N'' AS [Line], ISNULL(ProvinceId, 0) AS FK FROM City
GO
CREATE PROCEDURE Udf_Filter_Province @SupervisorId INT
AS
SELECT ID AS [Key], Name AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM Province
GO
CREATE PROCEDURE Udf_Filter_CustomerGroup @SupervisorId INT
AS
SELECT CustomerGroupMasterKey AS [Key], GroupName AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM CustomerGroup
GO
CREATE PROCEDURE Udf_Filter_User @SupervisorId INT
AS
SELECT UserMasterKey AS [Key], Code AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM [User]
GO
CREATE PROCEDURE Udf_Filter_User_Name @SupervisorId INT
AS
SELECT Code AS [Key], Code AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM [User]
GO
CREATE PROCEDURE Udf_Filter_Driver @SupervisorId INT
AS
SELECT DriverMasterKey AS [Key], Code AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM Driver
GO
CREATE PROCEDURE Udf_Filter_Distributor @SupervisorId INT
AS
SELECT DistributorMasterKey AS [Key], Code AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM Distributor
GO
CREATE PROCEDURE Udf_Filter_Claims_Officer @SupervisorId INT
AS
SELECT ID AS [Key], Name AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM ClaimsOfficer
GO
CREATE PROCEDURE Udf_Filter_Store @SupervisorId INT
AS
SELECT StoreMasterKey AS [Key], Name AS [Value], CAST(ISNULL(LineId, 0) AS NVARCHAR(20)) AS [Line], CAST(0 AS INT) AS FK FROM Store
GO
CREATE PROCEDURE Udf_Filter_Region @SupervisorId INT
AS
SELECT RegionMasterKey AS [Key], Name AS [Value], N'' AS [Line], ISNULL(CityId, 0) AS FK FROM Region
GO
CREATE PROCEDURE Udf_Filter_Route @SupervisorId INT
AS
SELECT RouteMasterKey AS [Key], Name AS [Value], N'' AS [Line], ISNULL(RegionMasterKey, 0) AS FK FROM Route
GO
CREATE PROCEDURE Udf_Filter_ProductGroup @SupervisorId INT
AS
SELECT ProductGroupMasterKey AS [Key], Name AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM ProductGroup
GO
CREATE PROCEDURE Udf_Filter_Product @SupervisorId INT
AS
SELECT ProductMasterKey AS [Key], Name AS [Value], N'' AS [Line], ISNULL(ProductGroupMasterKey, 0) AS FK FROM Product
GO
CREATE PROCEDURE Udf_Filter_Current_Account @SupervisorId INT
AS
SELECT ID AS [Key], ISNULL(Name, N'-') AS [Value], N'' AS [Line], ISNULL(BankId, 0) AS FK FROM CurrentAccount
GO
CREATE PROCEDURE Udf_Filter_Bank @SupervisorId INT
AS
SELECT ID AS [Key], BankName + N' - ' + BranchName + N' - ' + AccountCode AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM Bank
GO
CREATE PROCEDURE Udf_Filter_Bank_Name @SupervisorId INT
AS
SELECT DISTINCT BankName AS [Key], BankName AS [Value], N'' AS [Line], CAST(0 AS INT) AS FK FROM Cheque WHERE BankName IS NOT NULL
GO
CREATE PROCEDURE Udf_Filter_Line @SupervisorId INT
AS
SELECT ID AS [Key], Name AS [Value], CAST(ID AS NVARCHAR(20)) AS [Line], CAST(0 AS INT) AS FK
FROM Line
WHERE @SupervisorId = 0 OR ID IN (SELECT LineId FROM Visitor WHERE SupervisorId = @SupervisorId)
GO
