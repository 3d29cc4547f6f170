-- Database schema of the DataAccess library: the tables, views, functions and stored procedures
-- the code uses, in T-SQL. GO separates batches.

-- Coupon designer (CouponDesign): a design's header, its items, the columns of its table items;
-- the attendance parameters its items show; the activity log.
CREATE TABLE CouponDesign (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Type int NOT NULL DEFAULT 0,
	Name nvarchar(100) NULL,
	PageWidth int NOT NULL DEFAULT 0,
	PageHeight int NOT NULL DEFAULT 0
)
GO
CREATE TABLE CouponDesignDetail (
	GUID uniqueidentifier NOT NULL,
	ParentGUID uniqueidentifier NOT NULL,
	Type int NOT NULL,
	X int NOT NULL, Y int NOT NULL, W int NOT NULL, H int NOT NULL,
	TextAlign int NOT NULL, ValueType int NOT NULL, BackColor int NOT NULL,
	BorderTop int NOT NULL, BorderBottom int NOT NULL, BorderLeft int NOT NULL, BorderRight int NOT NULL,
	BorderWidth int NOT NULL, BorderColor int NOT NULL,
	FontName nvarchar(100) NULL, FontSize real NOT NULL,
	StrValue nvarchar(max) NULL, FieldName nvarchar(100) NULL, ValueFormat nvarchar(100) NULL,
	ValueGUID uniqueidentifier NOT NULL,
	Image varbinary(max) NULL,
	PRIMARY KEY (ParentGUID, GUID)
)
GO
CREATE TABLE CouponDesignColDetail (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	ParentGUID uniqueidentifier NOT NULL,
	Number int NOT NULL,
	Type int NOT NULL,
	X int NOT NULL, Y int NOT NULL, W int NOT NULL, H int NOT NULL,
	TextAlign int NOT NULL, ValueType int NOT NULL, BackColor int NOT NULL,
	BorderTop int NOT NULL, BorderBottom int NOT NULL, BorderLeft int NOT NULL, BorderRight int NOT NULL,
	BorderWidth int NOT NULL, BorderColor int NOT NULL,
	FontName nvarchar(100) NULL, FontSize real NOT NULL,
	StrValue nvarchar(max) NULL, FieldName nvarchar(100) NULL, ValueFormat nvarchar(100) NULL,
	ValueGUID uniqueidentifier NOT NULL
)
GO
CREATE TABLE AttendanceParam (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Name nvarchar(100) NULL,
	ValueType int NOT NULL DEFAULT 0
)
GO
CREATE TABLE LogFile (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	LogDate datetime NOT NULL,
	UserGUID uniqueidentifier NOT NULL,
	UserName nvarchar(100) NULL,
	RecordGUID uniqueidentifier NOT NULL,
	Operation int NOT NULL,
	ScreenID int NOT NULL,
	ScreenName nvarchar(200) NULL
)
GO
