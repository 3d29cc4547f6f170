-- Database schema of the DataAccess library: the tables, views, functions and stored procedures
-- the code uses, in T-SQL. GO separates batches.

-- ===== Options, organisation trees, reference data, work states =====
-- Application options: one row a name, the value kept as text; UserGUID is the user who saved it.
CREATE TABLE options (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	UserGUID uniqueidentifier NULL,
	Name varchar(100) NOT NULL,
	Value nvarchar(4000) NULL,
	COMPUTER nvarchar(100) NULL
)
GO
-- Organisation trees: a root node has the empty GUID as its parent.
CREATE TABLE DepartmentHierarchy (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	ParentGUID uniqueidentifier NOT NULL,
	Number int NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	Code varchar(50) NULL
)
GO
CREATE TABLE ClassHierarchy (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	ParentGUID uniqueidentifier NOT NULL,
	Number int NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	Code varchar(50) NULL
)
GO
CREATE TABLE Jobs (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	ParentGUID uniqueidentifier NOT NULL,
	Number int NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	Code varchar(50) NULL
)
GO
-- Browse rights: a secured row (department, class, job) is seen by a user whose flag shares a bit
-- with its BrowseFlag.
CREATE TABLE Security (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	BrowseFlag bigint NOT NULL
)
GO
CREATE TABLE Employee (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Code varchar(50) NULL,
	CardNum varchar(50) NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	DepartmentGUID uniqueidentifier NULL,
	ClassGuid uniqueidentifier NULL,
	JobsGuid uniqueidentifier NULL,
	Type int NULL
)
GO
CREATE TABLE DepartmentPersonnel (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	DepartmentGUID uniqueidentifier NOT NULL,
	JobGUID uniqueidentifier NULL,
	CertificateGUID uniqueidentifier NULL,
	Personnel int NULL,
	SpecializationGUID uniqueidentifier NULL
)
GO
CREATE TABLE Degree (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Code varchar(50) NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	Minimum int NULL,
	Maximum int NULL,
	Notes nvarchar(250) NULL,
	Number int NULL
)
GO
CREATE TABLE Certificate (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Code varchar(50) NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	Number int NULL
)
GO
CREATE TABLE DegreeSalary (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	DegreeGUID uniqueidentifier NOT NULL,
	CertificateGUID uniqueidentifier NOT NULL,
	StartSalary float NULL,
	Number int NULL
)
GO
CREATE TABLE WorkState (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NULL,
	Code varchar(50) NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	ProcessAttendance bit NOT NULL,
	ProcessPayRoll bit NOT NULL,
	InService bit NOT NULL,
	Paid bit NULL
)
GO
-- An employee's work state history: the state in force is the latest by Date.
CREATE TABLE EmpWorkState (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	EmpGUID uniqueidentifier NOT NULL,
	WorkStateGUID uniqueidentifier NOT NULL,
	Date datetime NOT NULL,
	Type int NOT NULL,
	Notes nvarchar(250) NULL
)
GO
CREATE TABLE InOutState (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	ID int NULL,
	StateID int NULL,
	Code varchar(50) NULL,
	Name nvarchar(100) NULL,
	LatinName nvarchar(100) NULL
)
GO
CREATE PROCEDURE prcOptions_UpdateInsert @Name varchar(100), @Value nvarchar(4000), @UserGUID uniqueidentifier
AS
	DELETE FROM options WHERE Name = @Name
	INSERT INTO options (GUID, UserGUID, Name, Value) VALUES (NEWID(), @UserGUID, @Name, @Value)
GO
-- The tree lists: all rows for an administrator, else the rows whose Security.BrowseFlag shares a
-- bit with the user's flag.
CREATE PROCEDURE prcDepartment_GetListForTree @UserFlag bigint, @IsAdmin bit
AS
	IF (@IsAdmin = 1)
		SELECT d.GUID, d.ParentGUID, d.Number, d.Name, d.LatinName, d.Code, CONCAT(d.Code, ' - ', d.Name) AS CodeName, LEN(d.Code) AS LenCode
		FROM DepartmentHierarchy AS d
		ORDER BY LEN(d.Code), d.Code
	ELSE
		SELECT d.GUID, d.ParentGUID, d.Number, d.Name, d.LatinName, d.Code, CONCAT(d.Code, ' - ', d.Name) AS CodeName, LEN(d.Code) AS LenCode
		FROM DepartmentHierarchy AS d
			INNER JOIN Security AS s ON s.GUID = d.GUID AND s.BrowseFlag & @UserFlag <> 0
		ORDER BY LEN(d.Code), d.Code
GO
CREATE PROCEDURE prcClass_GetListForTree @UserFlag bigint, @IsAdmin bit
AS
	IF (@IsAdmin = 1)
		SELECT c.GUID, c.ParentGUID, c.Number, c.Name, c.LatinName, c.Code, CONCAT(c.Code, ' - ', c.Name) AS CodeName, LEN(c.Code) AS LenCode
		FROM ClassHierarchy AS c
		ORDER BY LEN(c.Code), c.Code
	ELSE
		SELECT c.GUID, c.ParentGUID, c.Number, c.Name, c.LatinName, c.Code, CONCAT(c.Code, ' - ', c.Name) AS CodeName, LEN(c.Code) AS LenCode
		FROM ClassHierarchy AS c
			INNER JOIN Security AS s ON s.GUID = c.GUID AND s.BrowseFlag & @UserFlag <> 0
		ORDER BY LEN(c.Code), c.Code
GO
CREATE PROCEDURE prcJobs_GetListForTree @UserFlag bigint, @IsAdmin bit
AS
	IF (@IsAdmin = 1)
		SELECT j.GUID, j.ParentGUID, j.Number, j.Name, j.LatinName, j.Code, CONCAT(j.Code, ' - ', j.Name) AS CodeName, LEN(j.Code) AS LenCode
		FROM Jobs AS j
		ORDER BY LEN(j.Code), j.Code
	ELSE
		SELECT j.GUID, j.ParentGUID, j.Number, j.Name, j.LatinName, j.Code, CONCAT(j.Code, ' - ', j.Name) AS CodeName, LEN(j.Code) AS LenCode
		FROM Jobs AS j
			INNER JOIN Security AS s ON s.GUID = j.GUID AND s.BrowseFlag & @UserFlag <> 0
		ORDER BY LEN(j.Code), j.Code
GO
CREATE PROCEDURE prcDepartment_UpdateInsert @GUID uniqueidentifier, @ParentGUID uniqueidentifier, @Number int, @Name nvarchar(100), @LatinName nvarchar(100), @Code varchar(50)
AS
	DELETE FROM DepartmentHierarchy WHERE GUID = @GUID
	INSERT INTO DepartmentHierarchy (GUID, ParentGUID, Number, Name, LatinName, Code) VALUES (@GUID, @ParentGUID, @Number, @Name, @LatinName, @Code)
GO
CREATE PROCEDURE prcClass_UpdateInsert @GUID uniqueidentifier, @ParentGUID uniqueidentifier, @Number int, @Name nvarchar(100), @LatinName nvarchar(100), @Code varchar(50)
AS
	DELETE FROM ClassHierarchy WHERE GUID = @GUID
	INSERT INTO ClassHierarchy (GUID, ParentGUID, Number, Name, LatinName, Code) VALUES (@GUID, @ParentGUID, @Number, @Name, @LatinName, @Code)
GO
CREATE PROCEDURE prcJobs_UpdateInsert @GUID uniqueidentifier, @ParentGUID uniqueidentifier, @Number int, @Name nvarchar(100), @LatinName nvarchar(100), @Code varchar(50)
AS
	DELETE FROM Jobs WHERE GUID = @GUID
	INSERT INTO Jobs (GUID, ParentGUID, Number, Name, LatinName, Code) VALUES (@GUID, @ParentGUID, @Number, @Name, @LatinName, @Code)
GO
CREATE PROCEDURE prcDeptPersonnel_UpdateInsert @GUID uniqueidentifier, @DepartmentGUID uniqueidentifier, @JobGUID uniqueidentifier, @CertificateGUID uniqueidentifier, @SpecializationGUID uniqueidentifier, @Personnel int
AS
	DELETE FROM DepartmentPersonnel WHERE GUID = @GUID
	INSERT INTO DepartmentPersonnel (GUID, DepartmentGUID, JobGUID, CertificateGUID, Personnel, SpecializationGUID) VALUES (@GUID, @DepartmentGUID, @JobGUID, @CertificateGUID, @Personnel, @SpecializationGUID)
GO
CREATE PROCEDURE prcDegree_UpdateInsert @GUID uniqueidentifier, @Code varchar(50), @Name nvarchar(100), @LatinName nvarchar(100), @Minimum int, @Maximum int, @Notes nvarchar(250), @Number int
AS
	DELETE FROM Degree WHERE GUID = @GUID
	INSERT INTO Degree (GUID, Code, Name, LatinName, Minimum, Maximum, Notes, Number) VALUES (@GUID, @Code, @Name, @LatinName, @Minimum, @Maximum, @Notes, @Number)
GO
CREATE PROCEDURE prcCertificate_UpdateInsert @GUID uniqueidentifier, @Code varchar(50), @Name nvarchar(100), @LatinName nvarchar(100), @Number int
AS
	DELETE FROM Certificate WHERE GUID = @GUID
	INSERT INTO Certificate (GUID, Code, Name, LatinName, Number) VALUES (@GUID, @Code, @Name, @LatinName, @Number)
GO
CREATE PROCEDURE prcDegreeSalary_UpdateInsert @GUID uniqueidentifier, @DegreeGUID uniqueidentifier, @CertificateGUID uniqueidentifier, @StartSalary float, @Number int
AS
	DELETE FROM DegreeSalary WHERE GUID = @GUID
	INSERT INTO DegreeSalary (GUID, DegreeGUID, CertificateGUID, StartSalary, Number) VALUES (@GUID, @DegreeGUID, @CertificateGUID, @StartSalary, @Number)
GO
CREATE PROCEDURE prcWorkState_UpdateInsert @GUID uniqueidentifier, @Code varchar(50), @Name nvarchar(100), @LatinName nvarchar(100), @Number int, @ProcessAttendance bit, @ProcessPayRoll bit, @InService bit, @Paid bit
AS
	DELETE FROM WorkState WHERE GUID = @GUID
	INSERT INTO WorkState (GUID, Number, Code, Name, LatinName, ProcessAttendance, ProcessPayRoll, InService, Paid) VALUES (@GUID, @Number, @Code, @Name, @LatinName, @ProcessAttendance, @ProcessPayRoll, @InService, @Paid)
GO
-- The employees in service at some time in the period: their state in force at @StartDate, or one
-- they entered during the period, is an InService one. A user who is not an administrator sees
-- the employees of the departments his flag may browse. @CountOnly = 1 gives their number.
CREATE PROCEDURE prc_GetOnEmps @UserFlag bigint, @IsAdmin bit, @StartDate datetime, @EndDate datetime, @CountOnly int
AS
	IF (@CountOnly = 1)
		SELECT COUNT(*) AS EmpCount
		FROM Employee AS e
		WHERE EXISTS (SELECT ews.GUID FROM EmpWorkState AS ews INNER JOIN WorkState AS ws ON ws.GUID = ews.WorkStateGUID
				WHERE ews.EmpGUID = e.GUID AND ws.InService = 1 AND ews.Date <= @EndDate
				AND (ews.Date >= @StartDate OR ews.Date = (SELECT MAX(x.Date) FROM EmpWorkState AS x WHERE x.EmpGUID = e.GUID AND x.Date <= @StartDate)))
			AND (@IsAdmin = 1 OR EXISTS (SELECT s.GUID FROM Security AS s WHERE s.GUID = e.DepartmentGUID AND s.BrowseFlag & @UserFlag <> 0))
	ELSE
		SELECT e.GUID, e.Code, e.CardNum, e.Name, e.LatinName, e.DepartmentGUID
		FROM Employee AS e
		WHERE EXISTS (SELECT ews.GUID FROM EmpWorkState AS ews INNER JOIN WorkState AS ws ON ws.GUID = ews.WorkStateGUID
				WHERE ews.EmpGUID = e.GUID AND ws.InService = 1 AND ews.Date <= @EndDate
				AND (ews.Date >= @StartDate OR ews.Date = (SELECT MAX(x.Date) FROM EmpWorkState AS x WHERE x.EmpGUID = e.GUID AND x.Date <= @StartDate)))
			AND (@IsAdmin = 1 OR EXISTS (SELECT s.GUID FROM Security AS s WHERE s.GUID = e.DepartmentGUID AND s.BrowseFlag & @UserFlag <> 0))
		ORDER BY LEN(e.Code), e.Code
GO
-- ===== end of options, organisation trees, reference data, work states =====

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
	LatinName nvarchar(100) NOT NULL DEFAULT '',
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
-- ===== end of the Business layer =====

-- ===== Time-state entries, attendance parameters, periods, daily evaluation, recorders, administration =====
-- Manual time states: one employee in one time state between two dates.
CREATE TABLE ManualTimeState (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NULL,
	EmpGUID uniqueidentifier NOT NULL,
	TimeStateGUID uniqueidentifier NOT NULL,
	StartDate datetime NOT NULL,
	EndDate datetime NOT NULL,
	UserGUID uniqueidentifier NULL,
	Notes nvarchar(250) NULL
)
GO
-- Time-state entries (leaves, absences): for one employee, or for a group (all employees, a
-- department, an attendance system, a calculation template, a class, a job); State 1 = approved.
CREATE TABLE EmpTimeState (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NULL,
	Type int NULL,
	EmpGUID uniqueidentifier NULL,
	TimeStateGUID uniqueidentifier NULL,
	StartDate datetime NULL,
	EndDate datetime NULL,
	StartTime datetime NULL,
	EndTime datetime NULL,
	InSpecificDays bit NULL,
	InDays varchar(100) NULL,
	EnteredUserGUID uniqueidentifier NULL,
	ApprovedUserGUID uniqueidentifier NULL,
	Flag bigint NULL,
	Notes nvarchar(250) NULL,
	State int NOT NULL DEFAULT 0,
	ForAllEmp bit NULL,
	ForDepGUID uniqueidentifier NULL,
	ForAttSysGUID uniqueidentifier NULL,
	ForCalcTemplateGUID uniqueidentifier NULL,
	ForClass1 varchar(100) NULL,
	ForClass2 varchar(100) NULL,
	ForJobGUID uniqueidentifier NULL,
	ForClassGUID uniqueidentifier NULL,
	ParentGUID uniqueidentifier NULL,
	ForDetEmp bit NULL,
	SubType varchar(50) NULL
)
GO
-- The employees an entry names one by one (ParentGUID = the entry).
CREATE TABLE EmpTimeStateDet (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NOT NULL,
	ParentGUID uniqueidentifier NOT NULL,
	EmpGUID uniqueidentifier NOT NULL,
	Notes nvarchar(250) NULL
)
GO
-- Entries that cancel time states, in the same form.
CREATE TABLE EmpDelTimeState (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NULL,
	Type int NULL,
	EmpGUID uniqueidentifier NULL,
	TimeStateGUID uniqueidentifier NULL,
	StartDate datetime NULL,
	EndDate datetime NULL,
	StartTime datetime NULL,
	EndTime datetime NULL,
	InSpecificDays bit NULL,
	InDays varchar(100) NULL,
	EnteredUserGUID uniqueidentifier NULL,
	ApprovedUserGUID uniqueidentifier NULL,
	Flag bigint NULL,
	Notes nvarchar(250) NULL,
	State int NOT NULL DEFAULT 0,
	ForAllEmp bit NULL,
	ForDepGUID uniqueidentifier NULL,
	ForAttSysGUID uniqueidentifier NULL,
	ForCalcTemplateGUID uniqueidentifier NULL,
	ForClass1 varchar(100) NULL,
	ForClass2 varchar(100) NULL
)
GO
-- Calculation templates; an attendance parameter's link to a template holds the time states it
-- needs (ExistTimeState) and excludes (NotExistTimeState) as bit masks of TimeState.FlagValue, and
-- its value levels. Type 12 marks the parameters supervisors evaluate daily.
CREATE TABLE CalcTemplate (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL,
	Code varchar(50) NULL
)
GO
CREATE TABLE AttParamCalcTemplate (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	AttParamGUID uniqueidentifier NOT NULL,
	CalcTemplateGUID uniqueidentifier NOT NULL,
	ExistTimeState bigint NOT NULL DEFAULT 0,
	NotExistTimeState bigint NOT NULL DEFAULT 0,
	Type int NULL
)
GO
CREATE TABLE ParamValueLevels (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	ParentGUID uniqueidentifier NOT NULL,
	FromValue float NOT NULL,
	ToValue float NOT NULL,
	Value float NOT NULL
)
GO
-- Attendance systems, and period systems that apply an attendance system from a date on.
CREATE TABLE AttendanceSys (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NULL,
	Code varchar(50) NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL
)
GO
CREATE TABLE PeriodSys (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Number int NULL,
	Code varchar(50) NULL,
	Name nvarchar(100) NOT NULL,
	LatinName nvarchar(100) NULL
)
GO
CREATE TABLE PeriodSysAttSys (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	PeriodSysGUID uniqueidentifier NOT NULL,
	Date datetime NOT NULL,
	AttendanceSysGUID uniqueidentifier NOT NULL
)
GO
-- An employee's attendance system (or period system) from a date on.
CREATE TABLE EmpAttendanceSys (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	EmpGUID uniqueidentifier NOT NULL,
	AttendanceSysGUID uniqueidentifier NOT NULL,
	Date datetime NOT NULL
)
GO
CREATE VIEW vwAttSysAndPeriod
AS
	SELECT GUID, Number, Code, Name, LatinName FROM AttendanceSys
	UNION ALL
	SELECT GUID, Number, Code, Name, LatinName FROM PeriodSys
GO
-- An employee's supervisor (an employee too).
ALTER TABLE Employee ADD SupervisorGUID uniqueidentifier NULL
GO
CREATE FUNCTION fnGetList_EmpOfSupervisor (@SupervisorGUID uniqueidentifier)
RETURNS TABLE
AS
RETURN (SELECT GUID FROM Employee WHERE SupervisorGUID = @SupervisorGUID)
GO
-- A supervisor's daily value of a parameter for an employee.
CREATE TABLE EmpCustomParamDaily (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	EmpGUID uniqueidentifier NOT NULL,
	ParamGUID uniqueidentifier NOT NULL,
	Value int NOT NULL,
	Date datetime NOT NULL,
	Notes nvarchar(250) NULL
)
GO
-- Attendance devices and their settings text.
CREATE TABLE Recorder (
	GUID uniqueidentifier NOT NULL PRIMARY KEY,
	Name nvarchar(100) NULL,
	Setting nvarchar(4000) NULL
)
GO
-- The accounting tables whose schemas are cached (TableSchema).
CREATE TABLE Bill (GUID uniqueidentifier NOT NULL PRIMARY KEY)
GO
CREATE TABLE BillItem (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE BillDetail (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE SerialNum (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE BillItemPicture (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE BillPayTerms (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE BillRelation (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE BillCash (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE Entry (GUID uniqueidentifier NOT NULL PRIMARY KEY)
GO
CREATE TABLE EntryDetail (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE BillPay (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE TABLE Bond (GUID uniqueidentifier NOT NULL PRIMARY KEY)
GO
CREATE TABLE NotePayableHead (GUID uniqueidentifier NOT NULL PRIMARY KEY)
GO
CREATE TABLE NotePayable (GUID uniqueidentifier NOT NULL PRIMARY KEY, ParentGUID uniqueidentifier NOT NULL)
GO
CREATE PROCEDURE prcManualTimeState_UpdateInsert @GUID uniqueidentifier, @Number int, @EmpGUID uniqueidentifier, @TimeStateGUID uniqueidentifier, @StartDate datetime, @EndDate datetime, @UserGUID uniqueidentifier, @Notes nvarchar(250)
AS
	DELETE FROM ManualTimeState WHERE GUID = @GUID
	INSERT INTO ManualTimeState (GUID, Number, EmpGUID, TimeStateGUID, StartDate, EndDate, UserGUID, Notes) VALUES (@GUID, @Number, @EmpGUID, @TimeStateGUID, @StartDate, @EndDate, @UserGUID, @Notes)
GO
CREATE PROCEDURE prcEmpTimeState_UpdateInsert @GUID uniqueidentifier, @Number int, @Type int, @EmpGUID uniqueidentifier, @TimeStateGUID uniqueidentifier,
	@StartDate datetime, @EndDate datetime, @StartTime datetime, @EndTime datetime, @InSpecificDays bit, @InDays varchar(100),
	@EnteredUserGUID uniqueidentifier, @ApprovedUserGUID uniqueidentifier, @Flag bigint, @Notes nvarchar(250), @State int, @ForAllEmp bit,
	@ForDepGUID uniqueidentifier, @ForAttSysGUID uniqueidentifier, @ForCalcTemplateGUID uniqueidentifier, @ForClass1 varchar(100), @ForClass2 varchar(100),
	@ForJobGUID uniqueidentifier, @ForClassGUID uniqueidentifier, @ParentGUID uniqueidentifier, @ForDetEmp bit, @SubType varchar(50)
AS
	DELETE FROM EmpTimeState WHERE GUID = @GUID
	INSERT INTO EmpTimeState (GUID, Number, Type, EmpGUID, TimeStateGUID, StartDate, EndDate, StartTime, EndTime, InSpecificDays, InDays,
		EnteredUserGUID, ApprovedUserGUID, Flag, Notes, State, ForAllEmp, ForDepGUID, ForAttSysGUID, ForCalcTemplateGUID, ForClass1, ForClass2,
		ForJobGUID, ForClassGUID, ParentGUID, ForDetEmp, SubType)
	VALUES (@GUID, @Number, @Type, @EmpGUID, @TimeStateGUID, @StartDate, @EndDate, @StartTime, @EndTime, @InSpecificDays, @InDays,
		@EnteredUserGUID, @ApprovedUserGUID, @Flag, @Notes, @State, @ForAllEmp, @ForDepGUID, @ForAttSysGUID, @ForCalcTemplateGUID, @ForClass1, @ForClass2,
		@ForJobGUID, @ForClassGUID, @ParentGUID, @ForDetEmp, @SubType)
GO
CREATE PROCEDURE prcEmpDelTimeState_UpdateInsert @GUID uniqueidentifier, @Number int, @Type int, @EmpGUID uniqueidentifier, @TimeStateGUID uniqueidentifier,
	@StartDate datetime, @EndDate datetime, @StartTime datetime, @EndTime datetime, @InSpecificDays bit, @InDays varchar(100),
	@EnteredUserGUID uniqueidentifier, @ApprovedUserGUID uniqueidentifier, @Flag bigint, @Notes nvarchar(250), @State int, @ForAllEmp bit,
	@ForDepGUID uniqueidentifier, @ForAttSysGUID uniqueidentifier, @ForCalcTemplateGUID uniqueidentifier, @ForClass1 varchar(100), @ForClass2 varchar(100)
AS
	DELETE FROM EmpDelTimeState WHERE GUID = @GUID
	INSERT INTO EmpDelTimeState (GUID, Number, Type, EmpGUID, TimeStateGUID, StartDate, EndDate, StartTime, EndTime, InSpecificDays, InDays,
		EnteredUserGUID, ApprovedUserGUID, Flag, Notes, State, ForAllEmp, ForDepGUID, ForAttSysGUID, ForCalcTemplateGUID, ForClass1, ForClass2)
	VALUES (@GUID, @Number, @Type, @EmpGUID, @TimeStateGUID, @StartDate, @EndDate, @StartTime, @EndTime, @InSpecificDays, @InDays,
		@EnteredUserGUID, @ApprovedUserGUID, @Flag, @Notes, @State, @ForAllEmp, @ForDepGUID, @ForAttSysGUID, @ForCalcTemplateGUID, @ForClass1, @ForClass2)
GO
CREATE PROCEDURE prcPeriodSys_UpdateInsert @GUID uniqueidentifier, @Code varchar(50), @Number int, @Name nvarchar(100), @LatinName nvarchar(100)
AS
	DELETE FROM PeriodSys WHERE GUID = @GUID
	INSERT INTO PeriodSys (GUID, Number, Code, Name, LatinName) VALUES (@GUID, @Number, @Code, @Name, @LatinName)
GO
CREATE PROCEDURE prcPeriodSysAttendancesys_UpdateInsert @GUID uniqueidentifier, @PeriodSysGUID uniqueidentifier, @Date datetime, @AttendanceSysGUID uniqueidentifier
AS
	DELETE FROM PeriodSysAttSys WHERE GUID = @GUID
	INSERT INTO PeriodSysAttSys (GUID, PeriodSysGUID, Date, AttendanceSysGUID) VALUES (@GUID, @PeriodSysGUID, @Date, @AttendanceSysGUID)
GO
-- Keeps one of the rows that give an employee the same attendance system from the same date.
CREATE PROCEDURE prcMaintenance_DelRepeatedEmpAttSys
AS
	DELETE FROM EmpAttendanceSys
	WHERE EXISTS (SELECT x.GUID FROM EmpAttendanceSys AS x
		WHERE x.EmpGUID = EmpAttendanceSys.EmpGUID AND x.AttendanceSysGUID = EmpAttendanceSys.AttendanceSysGUID
			AND x.Date = EmpAttendanceSys.Date AND x.GUID < EmpAttendanceSys.GUID)
GO
-- The connections to a database: spid, login and host.
CREATE PROCEDURE prcDatabase_getCurrentConnections @DataBaseName varchar(128)
AS
	SELECT spid, loginame, hostname FROM master..sysprocesses WHERE dbid = DB_ID(@DataBaseName)
GO
-- ===== end of time-state entries, attendance parameters, periods, daily evaluation, recorders, administration =====

-- ===== Search dialog: window dimensions kept per user =====
-- One row a form, user and measure: obj is "this" (the window) or "<grid>.<column>", prop the
-- measure ("width", "height"), Value its size in pixels.
CREATE TABLE Dimensions (
	Form nvarchar(100) NOT NULL,
	UserGUID uniqueidentifier NOT NULL,
	Type uniqueidentifier NOT NULL,
	obj nvarchar(200) NOT NULL,
	prop nvarchar(50) NOT NULL,
	Value float NULL,
	PRIMARY KEY (Form, UserGUID, Type, obj, prop)
)
GO
-- ===== end of the search dialog =====
