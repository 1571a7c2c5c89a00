-- Data.mdb: the tables the program's SQL uses and the rows it needs to start (SQLite).
-- Built by src/allafen.csproj: every src/Data/*.sql in name order through sqlite3, run in src/Data/.
-- Ids are GUID text (the code writes them as quoted literals); booleans are 'True'/'False' text.
-- Money columns are NUMERIC, so that '12.50' = 12.5 and sums are numeric; the per-digit columns
-- (X12 ... X1 = 10^11 ... 10^0, X_1 ... X_3 = 10^-1 ... 10^-3) and the ...Big capital figures are text.

-- Receipt headers. The counters are only ever updated as X = X + 1, so they default to 0.
CREATE TABLE tb_ReceiptMain (
    Id                 TEXT PRIMARY KEY,
    ReceiptNo          TEXT,
    ReceiptDate        DATETIME,
    CustomerNo         TEXT,
    CustomerName       TEXT,
    CustomerPhone      TEXT,
    CustomerAddress    TEXT,
    Approve            TEXT,
    Accountant         TEXT,
    Cashier            TEXT,
    Creator            TEXT,
    CreateDate         DATETIME,
    Paytype            TEXT,
    MainRemark         TEXT,
    Total              NUMERIC,            -- 合计金额
    TotalBig           TEXT,
    Total12 TEXT, Total11 TEXT, Total10 TEXT, Total9 TEXT, Total8 TEXT, Total7 TEXT, Total6 TEXT, Total5 TEXT, Total4 TEXT, Total3 TEXT, Total2 TEXT, Total1 TEXT, Total_1 TEXT, Total_2 TEXT, Total_3 TEXT,
    ActualTotal        NUMERIC,            -- 合计实收
    ActualTotalBig     TEXT,
    ActualTotal12 TEXT, ActualTotal11 TEXT, ActualTotal10 TEXT, ActualTotal9 TEXT, ActualTotal8 TEXT, ActualTotal7 TEXT, ActualTotal6 TEXT, ActualTotal5 TEXT, ActualTotal4 TEXT, ActualTotal3 TEXT, ActualTotal2 TEXT, ActualTotal1 TEXT, ActualTotal_1 TEXT, ActualTotal_2 TEXT, ActualTotal_3 TEXT,
    Prepay             NUMERIC,            -- 订金金额
    PrepayBig          TEXT,
    Prepay12 TEXT, Prepay11 TEXT, Prepay10 TEXT, Prepay9 TEXT, Prepay8 TEXT, Prepay7 TEXT, Prepay6 TEXT, Prepay5 TEXT, Prepay4 TEXT, Prepay3 TEXT, Prepay2 TEXT, Prepay1 TEXT, Prepay_1 TEXT, Prepay_2 TEXT, Prepay_3 TEXT,
    Unpay              NUMERIC,            -- 尾款金额
    UnpayBig           TEXT,
    Unpay12 TEXT, Unpay11 TEXT, Unpay10 TEXT, Unpay9 TEXT, Unpay8 TEXT, Unpay7 TEXT, Unpay6 TEXT, Unpay5 TEXT, Unpay4 TEXT, Unpay3 TEXT, Unpay2 TEXT, Unpay1 TEXT, Unpay_1 TEXT, Unpay_2 TEXT, Unpay_3 TEXT,
    Status             TEXT,
    DataEditCount      INTEGER NOT NULL DEFAULT 0,
    DataLastEditor     TEXT,
    DataLastEditTime   DATETIME,
    StatusEditCount    INTEGER NOT NULL DEFAULT 0,
    StatusLastEditor   TEXT,
    StatusLastEditTime DATETIME,
    PrintCount         INTEGER NOT NULL DEFAULT 0,
    PrintLastMan       TEXT,
    PrintLastTime      DATETIME,
    IsDeleted          INTEGER NOT NULL DEFAULT 0,
    DeleteTime         DATETIME,
    Deleter            TEXT
);
CREATE INDEX ix_tb_ReceiptMain_ReceiptNo ON tb_ReceiptMain(ReceiptNo);

-- Receipt lines: Id is the header's Id, [Index] numbers the lines from 1 (INTEGER, so 10 sorts after 2).
CREATE TABLE tb_ReceiptDetail (
    Id               TEXT NOT NULL,
    [Index]          INTEGER NOT NULL,
    GoodsNo          TEXT,
    GoodsName        TEXT,
    GoodsSpec        TEXT,
    GoodsVer         TEXT,
    GoodsUnit        TEXT,
    GoodsPrice       NUMERIC,
    Discount         NUMERIC,            -- in tenths: 8 = 80 %
    DiscountPrice    NUMERIC,
    Enterprise       TEXT,
    DetailRemark     TEXT,
    Num              NUMERIC,
    NumBig           TEXT,
    SubTotal         NUMERIC,
    SubTotal12 TEXT, SubTotal11 TEXT, SubTotal10 TEXT, SubTotal9 TEXT, SubTotal8 TEXT, SubTotal7 TEXT, SubTotal6 TEXT, SubTotal5 TEXT, SubTotal4 TEXT, SubTotal3 TEXT, SubTotal2 TEXT, SubTotal1 TEXT, SubTotal_1 TEXT, SubTotal_2 TEXT, SubTotal_3 TEXT,
    ActualSubTotal   NUMERIC,
    ActualSubTotal12 TEXT, ActualSubTotal11 TEXT, ActualSubTotal10 TEXT, ActualSubTotal9 TEXT, ActualSubTotal8 TEXT, ActualSubTotal7 TEXT, ActualSubTotal6 TEXT, ActualSubTotal5 TEXT, ActualSubTotal4 TEXT, ActualSubTotal3 TEXT, ActualSubTotal2 TEXT, ActualSubTotal1 TEXT, ActualSubTotal_1 TEXT, ActualSubTotal_2 TEXT, ActualSubTotal_3 TEXT
);
CREATE INDEX ix_tb_ReceiptDetail_Id ON tb_ReceiptDetail(Id, [Index]);

CREATE TABLE tb_Customer (
    Id               TEXT PRIMARY KEY,
    CustomerNo       TEXT,
    CustomerName     TEXT,
    CustomerPhone    TEXT,
    CustomerAddress  TEXT
);

CREATE TABLE tb_Goods (
    Id               TEXT PRIMARY KEY,
    GoodsNo          TEXT,
    GoodsName        TEXT,
    GoodsSpec        TEXT,
    GoodsVer         TEXT,
    GoodsUnit        TEXT,
    GoodsPrice       NUMERIC,
    Discount         NUMERIC,
    DiscountPrice    NUMERIC,
    Enterprise       TEXT,
    DetailRemark     TEXT
);

-- Power: 管理员 (administrator) | 普通用户 (ordinary user); Status: 有效 (valid) | 失效 (disabled).
CREATE TABLE tb_User (
    Id               TEXT PRIMARY KEY,
    Username         TEXT,
    Password         TEXT,
    Power            TEXT,
    Status           TEXT
);

-- Settings read by ReceiptHelper.InitSetting; SaveSetting inserts the Item alone, then sets Value.
CREATE TABLE tb_Setting (
    Item             TEXT PRIMARY KEY,
    Value            TEXT
);

-- Receipt-number scheme: exactly one row (ReceiptNoHelper reads Rows[0] and updates without WHERE).
-- Style: 0 serial | 1 yyyyMM | 2 yyMM | 3 yyyyMMdd | 4 yyMMdd | 5 text | 6-9 text + the date of 1-4.
CREATE TABLE tb_ReceiptNo (
    CustomText       TEXT,
    Style            INTEGER NOT NULL DEFAULT 0,
    NumLong          INTEGER NOT NULL DEFAULT 6,
    OverAgain        TEXT    NOT NULL DEFAULT 'False',  -- restart the serial at 1 each day
    CurrDay          INTEGER,                           -- yyyyMMdd of the last number
    CurrNum          INTEGER NOT NULL DEFAULT 1
);

-- Receipt statuses; ForeColor is an HTML colour ('' = none).
CREATE TABLE tb_Status (
    Id               TEXT PRIMARY KEY,
    Content          TEXT,
    ForeColor        TEXT,
    Sort             INTEGER
);

CREATE TABLE tb_Paytype (
    Id               TEXT PRIMARY KEY,
    Content          TEXT
);

CREATE TABLE tb_Remark (
    Id               TEXT PRIMARY KEY,
    Content          TEXT
);

-- Print templates: FRX text in Content; IsDefault 'True' sorts before 'False'.
CREATE TABLE tb_Template (
    Id               TEXT PRIMARY KEY,
    Title            TEXT,
    Content          TEXT,
    IsDefault        TEXT DEFAULT 'False'
);

-- Grid columns of dgvDetail, dgvGoods, dgvMain and dgvCustomer (Title holds the grid name).
CREATE TABLE tb_DataGridView (
    Id               INTEGER PRIMARY KEY,
    Title            TEXT,
    ColumnName       TEXT,
    ColumnText       TEXT,
    Width            INTEGER NOT NULL DEFAULT 100,
    IsVisible        TEXT    NOT NULL DEFAULT 'True',
    Sort             INTEGER NOT NULL DEFAULT 0
);

-- Captions: row ...0001 the original captions, row ...0002 the user's captions (printed as Tran).
CREATE TABLE tb_Translate (
    Id               TEXT PRIMARY KEY,
    ReceiptNo TEXT, ReceiptDate TEXT, Status TEXT, Paytype TEXT,
    CustomerNo TEXT, CustomerName TEXT, CustomerPhone TEXT, CustomerAddress TEXT,
    Approve TEXT, Accountant TEXT, Cashier TEXT, MainRemark TEXT,
    Total TEXT, ActualTotal TEXT, Prepay TEXT, Unpay TEXT,
    GoodsNo TEXT, GoodsName TEXT, GoodsSpec TEXT, GoodsVer TEXT, GoodsUnit TEXT, GoodsPrice TEXT,
    Discount TEXT, DiscountPrice TEXT, Enterprise TEXT, DetailRemark TEXT, Num TEXT, SubTotal TEXT, ActualSubTotal TEXT
);

-- Company letterhead, printed as Com.
CREATE TABLE tb_Company (
    Id               TEXT PRIMARY KEY,
    CompanyName      TEXT,
    CompanyAddress   TEXT,
    CompanyPhone     TEXT,
    CompanyFax       TEXT,
    CompanyBank      TEXT,
    CompanyAccount   TEXT,
    CompanyTaxNo     TEXT,
    CompanyRemark    TEXT,
    Logo             BLOB
);

-- Used only by ReceiptHelper.AddStudent / AddRoom / AddTenant, which nothing calls.
CREATE TABLE tb_Student (Id TEXT PRIMARY KEY, Grade TEXT, StudentName TEXT, StudentPhone TEXT, StudentAddress TEXT, NewOld TEXT);
CREATE TABLE tb_Room (Id TEXT PRIMARY KEY, RoomNo TEXT, Unit TEXT, Price NUMERIC, Deposit NUMERIC);
CREATE TABLE tb_Tenant (Id TEXT PRIMARY KEY, RoomNo TEXT, TenantName TEXT, TenantIdcard TEXT, TenantPhone TEXT, TenantAddress TEXT,
    CheckIn TEXT, CheckOut TEXT);

-- tb_RegHistory is not shipped: RegMachineHelper.AddRegHistoryTable creates it when a key is registered.

-- Rows the program needs.
-- The administrator account: admin / 123456 (see the README).
INSERT INTO tb_User (Id, Username, Password, Power, Status)
VALUES ('00000000-0000-0000-0000-0000000000a1', 'admin', '123456', '管理员', '有效');

INSERT INTO tb_ReceiptNo (CustomText, Style, NumLong, OverAgain, CurrDay, CurrNum) VALUES ('', 0, 6, 'False', NULL, 1);

INSERT INTO tb_Setting (Item, Value) VALUES
 ('Decimals','2'), ('PrintCopies','1'), ('DetailRows','10'), ('IsShowGoodsList','True'), ('IsAutoSaveGoods','True'),
 ('IsOnlyShowOwn','False'), ('IsCanEditIn30','False'), ('IsCanDeleteIn30','False');

INSERT INTO tb_Status (Id, Content, ForeColor, Sort) VALUES
 ('00000000-0000-0000-0000-0000000000b1','已开单','',1),
 ('00000000-0000-0000-0000-0000000000b2','已收款','#008000',2),
 ('00000000-0000-0000-0000-0000000000b3','未收款','#FF0000',3),
 ('00000000-0000-0000-0000-0000000000b4','已完成','#0000FF',4),
 ('00000000-0000-0000-0000-0000000000b5','批量开单','',5);

INSERT INTO tb_Paytype (Id, Content) VALUES
 ('00000000-0000-0000-0000-0000000000c1','现金'), ('00000000-0000-0000-0000-0000000000c2','微信'),
 ('00000000-0000-0000-0000-0000000000c3','支付宝'), ('00000000-0000-0000-0000-0000000000c4','银行转账');

INSERT INTO tb_Remark (Id, Content) VALUES
 ('00000000-0000-0000-0000-0000000000d1','货款两清'), ('00000000-0000-0000-0000-0000000000d2','月底结算'),
 ('00000000-0000-0000-0000-0000000000d3','送货上门');

INSERT INTO tb_Company (Id, CompanyName, CompanyAddress, CompanyPhone)
VALUES ('00000000-0000-0000-0000-0000000000e1', '公司名称', '公司地址', '联系电话');

INSERT INTO tb_Translate (Id, ReceiptNo, ReceiptDate, Status, Paytype, CustomerNo, CustomerName, CustomerPhone, CustomerAddress,
  Approve, Accountant, Cashier, MainRemark, Total, ActualTotal, Prepay, Unpay,
  GoodsNo, GoodsName, GoodsSpec, GoodsVer, GoodsUnit, GoodsPrice, Discount, DiscountPrice, Enterprise, DetailRemark, Num, SubTotal, ActualSubTotal)
SELECT '00000000-0000-0000-0000-000000000001', '单据编号','开单日期','单据状态','收款方式','客户编号','客户名称','客户电话','客户地址',
  '核准','会计','出纳','收据备注','合计金额','合计实收','订金金额','尾款金额',
  '商品编号','商品名称','规格','型号','单位','单价','折扣','折扣价','生产企业','备注','数量','合计金额','合计实收'
UNION ALL
SELECT '00000000-0000-0000-0000-000000000002', '单据编号','开单日期','单据状态','收款方式','客户编号','客户名称','客户电话','客户地址',
  '核准','会计','出纳','收据备注','合计金额','合计实收','订金金额','尾款金额',
  '商品编号','商品名称','规格','型号','单位','单价','折扣','折扣价','生产企业','备注','数量','合计金额','合计实收';

INSERT INTO tb_DataGridView (Title, ColumnName, ColumnText, Width, IsVisible, Sort) VALUES
 ('dgvDetail','GoodsNo','商品编号',120,'True',0), ('dgvDetail','GoodsName','商品名称',160,'True',1),
 ('dgvDetail','GoodsSpec','规格',100,'True',2), ('dgvDetail','GoodsVer','型号',100,'True',3),
 ('dgvDetail','GoodsUnit','单位',60,'True',4), ('dgvDetail','Num','数量',80,'True',5),
 ('dgvDetail','GoodsPrice','单价',90,'True',6), ('dgvDetail','SubTotal','合计金额',100,'True',7),
 ('dgvDetail','Discount','折扣',60,'True',8), ('dgvDetail','DiscountPrice','折扣价',90,'True',9),
 ('dgvDetail','ActualSubTotal','合计实收',100,'True',10), ('dgvDetail','Enterprise','生产企业',120,'True',11),
 ('dgvDetail','DetailRemark','备注',150,'True',12),
 ('dgvGoods','GoodsNo','商品编号',120,'True',0), ('dgvGoods','GoodsName','商品名称',160,'True',1),
 ('dgvGoods','GoodsSpec','规格',100,'True',2), ('dgvGoods','GoodsVer','型号',100,'True',3),
 ('dgvGoods','GoodsUnit','单位',60,'True',4), ('dgvGoods','GoodsPrice','单价',90,'True',5),
 ('dgvGoods','Discount','折扣',60,'True',6), ('dgvGoods','DiscountPrice','折扣价',90,'True',7),
 ('dgvGoods','Enterprise','生产企业',120,'True',8), ('dgvGoods','DetailRemark','备注',150,'True',9),
 ('dgvCustomer','CustomerNo','客户编号',120,'True',0), ('dgvCustomer','CustomerName','客户名称',160,'True',1),
 ('dgvCustomer','CustomerPhone','客户电话',120,'True',2), ('dgvCustomer','CustomerAddress','客户地址',200,'True',3),
 ('dgvMain','CustomerNo','客户编号',120,'True',0), ('dgvMain','CustomerName','客户名称',140,'True',1),
 ('dgvMain','CustomerPhone','客户电话',120,'True',2), ('dgvMain','CustomerAddress','客户地址',160,'True',3),
 ('dgvMain','Approve','核准',80,'True',4), ('dgvMain','Accountant','会计',80,'True',5),
 ('dgvMain','Cashier','出纳',80,'True',6), ('dgvMain','Paytype','收款方式',100,'True',7),
 ('dgvMain','MainRemark','收据备注',140,'True',8), ('dgvMain','Total','合计金额',100,'True',9),
 ('dgvMain','ActualTotal','合计实收',100,'True',10);
