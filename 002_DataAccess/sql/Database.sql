-- Database schema of the DataAccess library: the tables, views, functions and stored procedures
-- the code uses, in T-SQL. GO separates batches.

-- ===== Business layer: time states, leave configuration, the working calendar, the employee list =====
-- Time states (leaves, absences, ...): one flag bit each; Type 0 counts by the day, 1 by the hour.
CREATE TABLE TimeState (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	FlagValue bigint NOT NULL,
	Type int NOT NULL DEFAULT 0
)
GO
-- Settings of a leave type (a time state): one Name/Value text row a setting.
CREATE TABLE LeaveConfig (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	TypeGUID uniqueidentifier NOT NULL,
	Name varchar(100) NOT NULL,
	Value nvarchar(250) NULL
)
GO
-- The working calendar: pay months of a year, their days, and the type of each day.
CREATE TABLE month (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NOT NULL,
	Year int NOT NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	StartDate datetime NOT NULL,
	EndDate datetime NOT NULL,
	Locked int NOT NULL DEFAULT 0
)
GO
CREATE TABLE DayType (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NOT NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL
)
GO
CREATE TABLE Day (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	MonthGUID uniqueidentifier NOT NULL,
	Date datetime NOT NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	DayTypeGUID uniqueidentifier NULL
)
GO
-- Employees by name, code, card number and department; a NULL filter keeps every employee.
CREATE PROCEDURE prcEmployee_GetEmployee
	@Name varchar(100),
	@Code varchar(50),
	@CardNum varchar(50),
	@DepartmentGUID uniqueidentifier
AS
	SELECT GUID, Code, CardNum, Name, LatinName, DepartmentGUID
	FROM Employee
	WHERE (@Name IS NULL OR Name LIKE CONCAT('%', @Name, '%'))
		AND (@Code IS NULL OR Code = @Code)
		AND (@CardNum IS NULL OR CardNum = @CardNum)
		AND (@DepartmentGUID IS NULL OR DepartmentGUID = @DepartmentGUID)
	ORDER BY Code
GO
