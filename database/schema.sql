-- LANVATO: the tables that the SQL of LANVATO.DAL and DDCX uses, and the paging procedure usp_Pager.
-- T-SQL for Microsoft SQL Server; batches are split by GO lines. Names are spelt as the code spells them.

-- Users (administrators, agencies, shops, customers, deliverymen log in here). Null3 holds the registration date as text.
CREATE TABLE T_Users (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserName nvarchar(50),
    Password nvarchar(50),
    PermissionsType int,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Agencies. Auditor is text (a T_Users.ID written as a number); ServiceTariffing is a percentage as text.
CREATE TABLE T_Agencys (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserId int,
    E_mail nvarchar(50),
    AgencyName nvarchar(50),
    ServiceTariffing nvarchar(50),
    Address nvarchar(500),
    LinkMan nvarchar(50),
    Tel nvarchar(50),
    CardId nvarchar(50),
    BankName nvarchar(50),
    BankAccount nvarchar(50),
    Longitude nvarchar(50),
    Latitude nvarchar(50),
    Radius decimal(18,2),
    Area nvarchar(500),
    AuditState int,
    Auditor nvarchar(50),
    AuditTime datetime,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50),
    MaxLongitude nvarchar(50),
    MaxLatitude nvarchar(50),
    MinLongitude nvarchar(50),
    MinLatitude nvarchar(50)
)
GO

-- Shops. Opening hours (OnStart, OnEnd, UnderStart, UnderEnd) and SettleTime are text.
CREATE TABLE T_Businesses (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserId int,
    E_mail nvarchar(50),
    AgencyId int,
    StoreName nvarchar(50),
    StoreType nvarchar(50),
    BtoreLogoUrl nvarchar(500),
    LinkMan nvarchar(50),
    Address nvarchar(500),
    Longitude nvarchar(50),
    Latitude nvarchar(50),
    MaxLongitude nvarchar(50),
    MaxLatitude nvarchar(50),
    MinLongitude nvarchar(50),
    MinLatitude nvarchar(50),
    ServiceTariffing nvarchar(50),
    Tel nvarchar(50),
    MainBusiness nvarchar(500),
    Settlement nvarchar(50),
    OnStart nvarchar(50),
    OnEnd nvarchar(50),
    UnderStart nvarchar(50),
    UnderEnd nvarchar(50),
    IsBusiness int,
    PayWay int,
    Auditor int,
    AuditState int,
    AuditTime datetime,
    SettleTime nvarchar(500),
    [File] nvarchar(500),
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- A shop's delivery bands: radius range and starting price.
CREATE TABLE T_Business_Area (
    ID int IDENTITY(1,1) PRIMARY KEY,
    BusinessId int,
    MaxRadius decimal(18,2),
    MinRadius decimal(18,2),
    StartingPerice money,
    CreateTime datetime,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Reviews of shops.
CREATE TABLE T_Business_Appraises (
    ID int IDENTITY(1,1) PRIMARY KEY,
    BusinessId int,
    Appraiser int,
    AppraiseType int,
    Note nvarchar(500),
    AppraiseTime datetime,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Shop categories.
CREATE TABLE T_Business_Classes (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    Picture nvarchar(500),
    CreateTime datetime,
    Creater int,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Subcategories; PrentId is the parent T_Business_Classes.ID.
CREATE TABLE T_Business_SubClasses (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ClassName nvarchar(50),
    PrentId int,
    CreateTime datetime,
    Creater int,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Standard pictures of a subcategory (ChildId is the T_Business_SubClasses.ID).
CREATE TABLE T_Business_StandardDrawings (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ChildId int,
    Picture nvarchar(500),
    CreateTime datetime,
    Creater int,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Goods; ParentId is the T_Business_Classes.ID, PictureId the T_Business_StandardDrawings.ID.
CREATE TABLE T_Business_Goods (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ParentId int,
    PictureId int,
    IsGrounding int,
    IsSpecialPrice int,
    SpecialPrice money,
    BusinessId int,
    GoodName nvarchar(50),
    Perice money,
    Unit nvarchar(50),
    Instruction nvarchar(500),
    Origin nvarchar(500),
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- A shop's partners; Null3 holds a T_Business_Classes.ID as text.
CREATE TABLE T_Business_Partner (
    ID int IDENTITY(1,1) PRIMARY KEY,
    BusinessId int,
    Name nvarchar(50),
    Tel nvarchar(50),
    BankName nvarchar(50),
    BankAccount nvarchar(50),
    [File] nvarchar(500),
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Customers.
CREATE TABLE T_Customer (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserId int,
    E_mail nvarchar(50),
    CustomerName nvarchar(50),
    NiceName nvarchar(50),
    Sex nvarchar(10),
    Tel nvarchar(50),
    CreateTime datetime,
    Auditor int,
    AuditState int,
    AuditTime datetime,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Customers' addresses. T_Customer.means inserts without a column list: keep this column order.
CREATE TABLE T_CustomerAddress (
    ID int IDENTITY(1,1) PRIMARY KEY,
    CustomerId int,
    Address nvarchar(500),
    Longitude nvarchar(50),
    Latitude nvarchar(50),
    CreateTime datetime,
    [Default] int,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Shopping carts; Number is a quantity that may be fractional.
CREATE TABLE T_Customer_Cart (
    ID int IDENTITY(1,1) PRIMARY KEY,
    StoreId int,
    CustomerId int,
    GoodsId int,
    Number money,
    CreateTime datetime,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Favourite goods.
CREATE TABLE T_Customer_CollectionGoods (
    ID int IDENTITY(1,1) PRIMARY KEY,
    GoodId int,
    CustomerId int,
    CreateTime datetime,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Favourite shops.
CREATE TABLE T_Customer_CollectionShops (
    ID int IDENTITY(1,1) PRIMARY KEY,
    BussinessId int,
    CustomerId int,
    CreateTime datetime,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Deliverymen. DeliveryTime is text.
CREATE TABLE T_Deliveryman (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserId int,
    AgencyId int,
    E_mail nvarchar(50),
    DeliverymanName nvarchar(50),
    Address nvarchar(500),
    Longitude nvarchar(50),
    Latitude nvarchar(50),
    Tel nvarchar(50),
    CardId nvarchar(50),
    DeliveryTime nvarchar(50),
    Experience int,
    Tool nvarchar(50),
    Settlement int,
    AuditState int,
    Auditor int,
    AuditTime datetime,
    Area nvarchar(500),
    Radius decimal(18,2),
    IsOnline int,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50),
    MaxLongitude nvarchar(50),
    MaxLatitude nvarchar(50),
    MinLongitude nvarchar(50),
    MinLatitude nvarchar(50)
)
GO

-- Reviews of deliverymen.
CREATE TABLE T_Deliveryman_Appraises (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DeliverymanId int,
    Appraiser int,
    Note nvarchar(500),
    AppraiseTime datetime,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Orders. OrderId is the order number (text); Null1 holds the delivery fee and Null2 a time, both as text.
CREATE TABLE T_Orders (
    ID int IDENTITY(1,1) PRIMARY KEY,
    yh nvarchar(50),
    OrderId nvarchar(50),
    CustomerId int,
    Receiver nvarchar(50),
    Address nvarchar(500),
    Tel nvarchar(50),
    BusinessId int,
    DeliveryStatus int,
    OrderTime datetime,
    PayWay int,
    PayState int,
    IsHandle int,
    ShowState int,
    PushState int,
    Note nvarchar(500),
    DeliveryTime datetime,
    QDState nvarchar(50),
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50),
    Cancellation int
)
GO

-- Order lines; OrderId is the T_Orders.ID.
CREATE TABLE T_Order_Item (
    ID int IDENTITY(1,1) PRIMARY KEY,
    OrderId int,
    GoodId int,
    Perice money,
    Number money,
    Money money,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Deliveries; OrderId is the T_Orders.ID.
CREATE TABLE T_Deliveryman_Orders (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DeliverymanId int,
    StoreId int,
    OrderId int,
    PushState int,
    LinkMan nvarchar(50),
    Tel nvarchar(50),
    OrderTime datetime,
    Address nvarchar(500),
    Note nvarchar(500),
    Reason nvarchar(4000),
    Employed int,
    ShowState int,
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- Promotions ("spend Price, save reduce", both text); b_ID is the shop. The spare columns are spelt Nul3..Nul5.
CREATE TABLE T_Fullreduction (
    ID int IDENTITY(1,1) PRIMARY KEY,
    b_ID int,
    Price nvarchar(50),
    reduce nvarchar(50),
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Nul3 nvarchar(500),
    Nul4 nvarchar(500),
    Nul5 nvarchar(500)
)
GO

-- Announcements (read with select *: every model column).
CREATE TABLE T_Announcement (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Title nvarchar(100),
    ReleaseTime datetime,
    Content nvarchar(max),
    Author int,
    AnnouncementType nvarchar(50),
    State int,
    Null1 nvarchar(max),
    Null2 nvarchar(max),
    Null3 nvarchar(50),
    Null4 nvarchar(50),
    Null5 nvarchar(50)
)
GO

-- DDCX: shops (id is the shop number, LoginModel.BH).
CREATE TABLE lanvato_dianp (
    id int,
    pname nvarchar(100)
)
GO

-- DDCX: orders. uid is the lanvato_slianxi.id, sid the lanvato_dianp.id; [count] is the handled flag, payed 1 = paid.
CREATE TABLE lanvato_dingdan (
    id int,
    uid int,
    sid int,
    dtime datetime,
    [count] bit,
    payed int,
    peisong nvarchar(50)
)
GO

-- DDCX: an order's contact.
CREATE TABLE lanvato_slianxi (
    id int,
    pname nvarchar(50),
    addr nvarchar(500),
    email nvarchar(100),
    mobile nvarchar(50),
    beizhu nvarchar(500)
)
GO

-- DDCX: order lines; did is the order, pid the product (lanvato_cp_xxl.id), uid the shop.
CREATE TABLE lanvato_shop (
    did int,
    pid int,
    uid int,
    num int
)
GO

-- DDCX: product catalogue, three levels.
CREATE TABLE lanvato_cp_dl (
    id int,
    title nvarchar(100),
    pic nvarchar(500),
    [type] int
)
GO

CREATE TABLE lanvato_cp_xl (
    id int,
    pname nvarchar(100),
    pic nvarchar(500)
)
GO

CREATE TABLE lanvato_cp_xxl (
    id int,
    pname nvarchar(100),
    pic nvarchar(500)
)
GO

-- DDCX: the catalogue entries a shop has chosen; [type] and uid are the shop number (LoginModel.BH).
CREATE TABLE lanvato_dp_dl (
    did int,
    [type] int
)
GO

CREATE TABLE lanvato_dp_xl (
    did int,
    pname nvarchar(100),
    uid int
)
GO

CREATE TABLE lanvato_dp_xxl (
    did int,
    pname nvarchar(100),
    uid int,
    pri money,
    txt nvarchar(max)
)
GO

-- DDCX: order printing (ddid is the lanvato_dingdan.id, dycs the print count).
CREATE TABLE lanvato_dddy (
    ddid int,
    dycs int,
    dysj datetime
)
GO

-- DDCX reads the same table as maicl.lanvato_dddy.
CREATE SCHEMA maicl
GO

CREATE SYNONYM maicl.lanvato_dddy FOR dbo.lanvato_dddy
GO

-- DDCX: registrations; the code only counts rows with the caller's condition.
CREATE TABLE lanvato_preg (
    id int
)
GO

-- Paging: page @pageIndex (from 1) of @pageSize rows of
--   select <@columnName> from <@tableName> where 1=1 <@where>
-- numbered with ROW_NUMBER() over(order by <@orderBy>); the page carries one extra last column, RowNum.
-- @totalCount: the number of rows of that whole query (counted over it as a derived table, so a group by in @where counts groups).
CREATE PROCEDURE usp_Pager
    @tableName nvarchar(max),
    @columnName nvarchar(max),
    @orderBy nvarchar(max),
    @where nvarchar(max),
    @pageSize int,
    @pageIndex int,
    @totalCount int OUTPUT
AS
BEGIN
    DECLARE @sql nvarchar(max)
    DECLARE @countSql nvarchar(max)
    DECLARE @firstRow int
    DECLARE @lastRow int

    SET @where = isnull(@where, N'')
    SET @firstRow = (@pageIndex - 1) * @pageSize + 1
    SET @lastRow = @pageIndex * @pageSize
    SET @totalCount = 0

    SET @sql = N'select * from (select ' + @columnName
        + N', ROW_NUMBER() over(order by ' + @orderBy + N') RowNum from ' + @tableName
        + N' where 1=1 ' + @where
        + N') T_Pager where T_Pager.RowNum between ' + CONVERT(nvarchar(20), @firstRow)
        + N' and ' + CONVERT(nvarchar(20), @lastRow)
        + N' order by T_Pager.RowNum'

    SET @countSql = N'select @totalCount = count(1) from (select ' + @columnName
        + N' from ' + @tableName
        + N' where 1=1 ' + @where
        + N') T_Count'

    EXEC(@sql)
    EXEC sp_executesql @countSql, N'@totalCount int output', @totalCount OUTPUT
END
GO
