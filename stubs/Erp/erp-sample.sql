-- Stand-in for an ERP database's content (not real data): a few sample rows for every table that
-- erp.sql creates, so the reports answer with data. Run after erp.sql, batch by batch (batches
-- are separated by lines holding only GO).

INSERT INTO Province (ID, Name) VALUES (1, N'تهران'), (2, N'اصفهان');
INSERT INTO City (ID, Name, ProvinceId) VALUES (1, N'تهران', 1), (2, N'اصفهان', 2);
INSERT INTO Region (RegionMasterKey, Name, CityId) VALUES (1, N'منطقه یک', 1), (2, N'منطقه دو', 2);
INSERT INTO Route (RouteMasterKey, Name, RegionMasterKey) VALUES (1, N'مسیر یک', 1), (2, N'مسیر دو', 2);
INSERT INTO Line (ID, Name) VALUES (1, N'خط یک'), (2, N'خط دو');
INSERT INTO Visitor (VisitorMasterKey, Code, Name, LineId, SupervisorId, VisitorPercent)
VALUES (1, N'V01', N'علی احمدی', 1, 2, 5), (2, N'V02', N'رضا کریمی', 2, 3, 4);
INSERT INTO CustomerGroup (CustomerGroupMasterKey, GroupName) VALUES (1, N'خرده فروش'), (2, N'عمده فروش');
INSERT INTO Customer (CustomerMasterKey, Code, Name, Tel1, Tel2, Mobile, Address, NationalCode, EconomicCode, PostalCode,
    CustomerGroupMasterKey, VisitorMasterKey, RouteMasterKey, UserName)
VALUES (1, N'C001', N'فروشگاه الف', N'02111111111', N'02111111112', N'09121111111', N'تهران، خیابان یک', N'0011111111', N'411111111111', N'1111111111', 1, 1, 1, N'admin'),
       (2, N'C002', N'فروشگاه ب', N'03122222222', NULL, N'09132222222', N'اصفهان، خیابان دو', N'1292222222', N'422222222222', N'8122222222', 2, 2, 2, N'sales'),
       (3, N'C003', N'شرکت تامین', N'02133333333', NULL, N'09123333333', N'تهران، خیابان سه', N'0013333333', N'433333333333', N'1133333333', 2, 1, 1, N'admin');
INSERT INTO [User] (UserMasterKey, Code) VALUES (1, N'admin'), (2, N'sales');
INSERT INTO Driver (DriverMasterKey, Code) VALUES (1, N'D01'), (2, N'D02');
INSERT INTO Distributor (DistributorMasterKey, Code) VALUES (1, N'DS01'), (2, N'DS02');
INSERT INTO ClaimsOfficer (ID, Name) VALUES (1, N'مسئول وصول یک'), (2, N'مسئول وصول دو');
INSERT INTO Store (StoreMasterKey, Name, LineId) VALUES (1, N'انبار مرکزی', 1), (2, N'انبار اصفهان', 2);
INSERT INTO ProductGroup (ProductGroupMasterKey, Name) VALUES (1, N'نوشیدنی'), (2, N'خوراکی');
INSERT INTO Product (ProductMasterKey, Code, Name, ProductGroupMasterKey, ContentNumber, ContentMeasure, OrderPoint,
    SalePrice1, PayTime1, SalePrice2, PayTime2, SalePrice3, PayTime3, SalePrice4, PayTime4, SalePrice5, PayTime5,
    ConsumerPrice, CostPrice)
VALUES (1, N'P001', N'آب معدنی', 1, 12, N'بسته', 50, 15000, 0, 15500, 30, 16000, 60, 16500, 90, 17000, 120, 20000, 10000),
       (2, N'P002', N'بیسکویت', 2, 24, N'کارتن', 100, 4000, 0, 4200, 30, 4400, 60, 4600, 90, 4800, 120, 6000, 2500);
INSERT INTO ProductStock (ProductMasterKey, StoreMasterKey, Stock, ExpireDate)
VALUES (1, 1, 130, N'1400/05/01'), (2, 1, 40, N'1400/03/01'), (1, 2, 0, NULL);
INSERT INTO Bank (ID, BankName, BranchName, AccountCode)
VALUES (1, N'ملت', N'مرکزی', N'1001'), (2, N'صادرات', N'اصفهان', N'2002');
INSERT INTO CurrentAccount (ID, Name, BankId, AccountNumber)
VALUES (1, N'جاری ملت', 1, N'123-456'), (2, N'جاری صادرات', 2, N'789-012');
GO
INSERT INTO CustomerAct (CustActMasterKey, CustomerMasterKey, Date, Description, Bed, Bes, DocNo, DocType, DocMasterKey, IsFinal, ShowInReport)
VALUES (1, 1, N'1399/07/01', N'فاکتور فروش 1', 500000, 0, 101, 20, 1, 1, 1),
       (2, 1, N'1399/07/05', N'دریافت نقد', 0, 500000, 102, 0, NULL, 1, 1),
       (3, 1, N'1399/07/10', N'فاکتور فروش 2', 300000, 0, 103, 20, 2, 1, 1),
       (4, 1, N'1399/07/12', N'برگشت از فروش 3', 0, 50000, 104, 21, 3, 0, 1),
       (5, 2, N'1399/07/03', N'فاکتور فروش 4', 200000, 0, 105, 20, 4, 1, 1),
       (6, 2, N'1399/07/08', N'اصلاحیه', 0, 0, 106, 0, NULL, 0, 0),
       (7, 3, N'1399/06/20', N'فاکتور خرید 1', 0, 1000000, 107, 0, NULL, 1, 1),
       (8, 3, N'1399/07/02', N'پرداخت', 400000, 0, 108, 0, NULL, 1, 1);
INSERT INTO SaleInvoice (PreInvoiceMasterKey, CustomerMasterKey, VisitorMasterKey, DriverMasterKey, DistributorMasterKey,
    UserMasterKey, StoreMasterKey, Date, TotalPrice, IsReturn)
VALUES (NULL, 1, 1, 1, 1, 1, 1, N'1399/07/01', 500000, 0);
INSERT INTO SaleInvoice (PreInvoiceMasterKey, CustomerMasterKey, VisitorMasterKey, DriverMasterKey, DistributorMasterKey,
    UserMasterKey, StoreMasterKey, Date, TotalPrice, IsReturn)
VALUES (NULL, 1, 1, 1, 1, 1, 1, N'1399/07/10', 300000, 0);
INSERT INTO SaleInvoice (PreInvoiceMasterKey, CustomerMasterKey, VisitorMasterKey, DriverMasterKey, DistributorMasterKey,
    UserMasterKey, StoreMasterKey, Date, TotalPrice, IsReturn)
VALUES (NULL, 1, 1, 1, 1, 1, 1, N'1399/07/12', 50000, 1);
INSERT INTO SaleInvoice (PreInvoiceMasterKey, CustomerMasterKey, VisitorMasterKey, DriverMasterKey, DistributorMasterKey,
    UserMasterKey, StoreMasterKey, Date, TotalPrice, IsReturn)
VALUES (NULL, 2, 2, 2, 2, 2, 2, N'1399/07/03', 200000, 0);
INSERT INTO SaleInvoiceItem (SaleInvoiceItemMasterKey, SaleInvoiceMasterKey, ProductMasterKey, UnitsNumber, ItemsNumber, ItemsPrice,
    DiscountPercent, PromotionPercent, TaxPercent, ChargePercent, CountValueDiscount, ValueDiscount)
VALUES (1, 1, 1, 2, 4, 15000, 0, 0, 0, 0, 0, 0),
       (2, 1, 2, 1, 0, 4000, 0, 0, 0, 0, 0, 0),
       (3, 2, 1, 1, 0, 15000, 5, 0, 0, 0, 1, 2000),
       (4, 3, 1, 0, 3, 15000, 0, 0, 0, 0, 0, 0),
       (5, 4, 2, 2, 0, 4000, 0, 2, 9, 1, 0, 0);
INSERT INTO BuyInvoice (BuyInvoiceMasterKey, CustomerMasterKey, UserMasterKey, StoreMasterKey, Date, IsReturn)
VALUES (1, 3, 1, 1, N'1399/06/20', 0), (2, 3, 2, 1, N'1399/06/25', 1);
INSERT INTO BuyInvoiceItem (BuyInvoiceItemMasterKey, BuyInvoiceMasterKey, ProductMasterKey, UnitsNumber, ItemsNumber, ItemsPrice,
    DiscountPercent, PromotionPercent, TaxPercent, ChargePercent)
VALUES (1, 1, 1, 10, 0, 10000, 0, 0, 9, 0), (2, 1, 2, 5, 0, 2500, 2, 0, 9, 0), (3, 2, 2, 1, 0, 2500, 0, 0, 0, 0);
INSERT INTO PreInvoice (PreInvoiceMasterKey, CustomerMasterKey, VisitorMasterKey, Date, TotalPrice, SaleAccept, Rejected, PortalId)
VALUES (1, 1, 1, N'1399/07/14', 120000, 0, 0, NULL),
       (2, 2, 2, N'1399/07/15', 80000, 1, 0, NULL),
       (3, 1, 1, N'1399/07/16', 60000, 0, 0, NULL);
GO
INSERT INTO PaymentCheque (PaymentChequeMasterKey, PayDate, DueDate, CustomerMasterKey, Counterparty, CurrentAccountId, ChequeSerial,
    Status, Description, ChequePrice, UserMasterKey, Comment, Passed, IsCurrentCirculation, Type)
VALUES (1, N'1399/07/01', N'1399/08/01', 3, N'شرکت تامین', 1, N'A1001', N'پاس نشده', N'بابت خرید', 400000, 1, N'-', 0, 1, 1),
       (2, N'1399/06/15', N'1399/07/01', NULL, N'شرکت پخش', 2, N'B2002', N'پاس شده', N'اجاره', 250000, 2, N'-', 1, 1, 5);
INSERT INTO Payment (PaymentMasterKey, Date, ReceiptCode, CustomerMasterKey, Counterparty, CashPrice, RemittancePrice, POSPrice,
    ChequePrice, ChequeCount, Description, UserMasterKey)
VALUES (1, N'1399/07/02', N'R-1', 3, NULL, 100000, 200000, 0, 100000, 1, N'تسویه خرید', 1),
       (2, N'1399/07/09', N'R-2', NULL, N'اجاره انبار', 50000, 0, 0, 0, 0, N'اجاره', 2);
INSERT INTO Moeen (MoeenMasterKey, Name, Kind, IsBlackList)
VALUES (1, N'صندوق', 1, 0), (2, N'بانک ملت', 2, 0), (3, N'بانک صادرات', 2, 0), (4, N'حساب ویزیتور', 3, 0),
       (5, N'حساب کارگر', 4, 0), (6, N'سایر حساب ها', 5, 1), (7, N'حقوق پرسنل', 6, 0), (8, N'حقوق کارگران', 7, 0),
       (9, N'هزینه ها', 8, 0), (10, N'درآمدها', 9, 0), (11, N'انتقال', 10, 0), (12, N'تخفیف از مشتری', 11, 0),
       (13, N'تخفیف به مشتری', 12, 0);
INSERT INTO MoeenAct (MoeenActMasterKey, MoeenMasterKey, Date, Bed, Bes, VisitorLineId)
VALUES (1, 1, N'1399/07/01', 1000000, 0, NULL), (2, 2, N'1399/07/01', 5000000, 0, NULL), (3, 3, N'1399/07/02', 0, 300000, NULL),
       (4, 4, N'1399/07/03', 200000, 0, 1), (5, 5, N'1399/07/03', 0, 100000, 1), (6, 6, N'1399/07/04', 50000, 0, NULL),
       (7, 7, N'1399/07/05', 800000, 0, 1), (8, 8, N'1399/07/05', 300000, 0, 2), (9, 9, N'1399/07/06', 150000, 20000, 1),
       (10, 10, N'1399/07/07', 0, 400000, 1), (11, 11, N'1399/07/08', 0, 100000, 1), (12, 12, N'1399/07/09', 0, 30000, 1),
       (13, 13, N'1399/07/09', 10000, 0, 1);
INSERT INTO Cheque (ChequeMasterKey, Date, DateServer, ReceiveDate, DueDate, CustomerCode, Counterparty, BankName, BranchName,
    AccountNumber, ChequeSerial, Description, ChequePrice, Status, ChequeReturnedStatus, UserName, Comment)
VALUES (1, N'1399/07/05', '2020-09-26 10:00:00', N'1399/07/05', N'1399/08/05', N'C001', N'فروشگاه الف', N'ملت', N'مرکزی',
        N'111-222', N'C5001', N'بابت فاکتور 1', 300000, N'در صندوق', N'-', N'admin', N'-'),
       (2, N'1399/07/06', '2020-09-27 11:00:00', N'1399/07/06', N'1399/07/20', N'C002', N'فروشگاه ب', N'صادرات', N'اصفهان',
        N'333-444', N'C5002', N'بابت فاکتور 4', 150000, N'وصول شده', N'-', N'sales', N'-');
INSERT INTO ReceiveList (ReceiveListMasterKey, date, DateServer, ReciptCode, Counterparty, TotalPrice, CashPrice, RemittacePrice,
    POSPrice, ChequePrice, RemittaceCount, POSCount, ChequeCount, RialDiscount, SalePriceAfterDiscount, Description, UserName)
VALUES (1, '2020-10-07 09:30:00', '2020-10-07 09:31:00', N'RC-1', N'فروشگاه الف', 500000, 200000, 0, 0, 300000, 0, 0, 1, 0, 500000, N'تسویه فاکتور 1', N'admin'),
       (2, '2020-09-24 12:00:00', '2020-09-24 12:05:00', N'RC-2', N'فروشگاه ب', 150000, 0, 0, 150000, 0, 0, 1, 0, 0, 150000, N'علی الحساب', N'sales');
INSERT INTO GuardRecord (VisitorId, VisitorName, DeviceId, LastBillTime, Latitude, Longitude, ActivationStatus, NextActivationStatus)
VALUES (1, N'علی احمدی', N'DEV-1', N'1399/07/16 10:20', 35.6892, 51.3890, N'Online', NULL),
       (2, N'رضا کریمی', N'DEV-2', N'1399/07/16 09:05', 32.6539, 51.6660, N'Offline', N'Offline');
INSERT INTO vwVisitorSale (visitorcode, visitorName, saleprice, GrossDiscount, finalgrossprice, returnprice, finalreturnreprice,
    ReturnDiscount, factorscount, netfactorscount, returnfactorscount, saleunits, saleitems, returnunits, returnitems, netunits,
    netitems, saleweight, returnweight, netweight, prosales, plsales, cusales)
VALUES (1, N'علی احمدی', 800000, 10000, 790000, 50000, 50000, 0, 2, 1, 1, 4, 4, 0, 3, 4, 1, 40.5, 1.5, 39, 2, 2, 1),
       (2, N'رضا کریمی', 200000, 0, 200000, 0, 0, 0, 1, 1, 0, 2, 0, 0, 0, 2, 0, 12, 0, 12, 1, 1, 1);
INSERT INTO vwVisitorReturn (visitorcode, returnprice) VALUES (1, 50000);
INSERT INTO PersantReporte (VisitorCode, VisitorName, SalePrice, ReturnPrice, GrossDiscount, ReturnDiscount, NetDiscount,
    FinalNetPrice, year, persiandate, visitorrecordmasterkey)
VALUES (1, N'علی احمدی', 800000, 50000, 10000, 0, 10000, 740000, N'1399', N'1399/07/10', 1),
       (2, N'رضا کریمی', 200000, 0, 0, 0, 0, 200000, N'1399', N'1399/07/03', 2);
GO
