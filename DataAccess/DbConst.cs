/*
 * Holds the string constants the data classes share: table and column names, SQL Server parameter
 * names, stored procedure and transaction names, and one raw SQL query. Every member is const, so
 * its value is compiled into each calling assembly, and changing one means rebuilding those
 * callers. Table and field values name both database objects and in-memory DataTable and
 * DataColumn names. A change here must therefore match the database schema and any code that
 * indexes rows by these strings.
 */
using System;

namespace DataAccess
{
	/// <summary>
	/// The names the data classes use: tables, columns, parameters, procedures and transactions.
	/// </summary>
	public class DbConst
	{
		/// <summary>
		/// Values are database table names. Class maps to ClassHierarchy, the same table that
		/// ClassData's literal SQL names directly. DepartmentHeerarchy keeps its identifier
		/// spelling while its value is DepartmentHierarchy.
		/// </summary>
		public class Tables
		{
			public const string Certificate = "Certificate";
			public const string Class = "ClassHierarchy";
			public const string Degree = "Degree";
			public const string DegreeSalary = "DegreeSalary";
			public const string DepartmentHeerarchy = "DepartmentHierarchy";
			public const string Employee = "Employee";
			public const string Jobs = "Jobs";
			public const string ManualTimeState = "ManualTimeState";
			public const string options = "options";
			public const string PeriodSys = "PeriodSys";
			public const string PeriodSysAttSys = "PeriodSysAttSys";
			public const string TimeState = "TimeState";
			public const string WorkState = "WorkState";
		}
		/// <summary>
		/// Column names used both as DataRow indexers and as schema column names. FldNumber is
		/// Number here, while the Oracle readers read a column named Num.
		/// </summary>
		public class Fields
		{
			public const string FldAttendanceSysGUID = "AttendanceSysGUID";
			public const string FldCertificateGUID = "CertificateGUID";
			public const string FldCode = "Code";
			public const string FldDate = "Date";
			public const string FldDegreeGUID = "DegreeGUID";
			public const string FldDepartmentGUID = "DepartmentGUID";
			public const string FldEmpGUID = "EmpGUID";
			public const string FldEndDate = "EndDate";
			public const string FldEndTime = "EndTime";
			/// <summary>
			/// FldGUID is the key column in both reads and writes, and on SQL Server ClassData
			/// pairs it with Param.GUID.
			/// </summary>
			public const string FldGUID = "GUID";
			public const string FldInService = "InService";
			public const string FldJobGUID = "JobGUID";
			public const string FldLatinName = "LatinName";
			public const string FldMaximum = "Maximum";
			public const string FldMinimum = "Minimum";
			public const string FldName = "Name";
			public const string FldNotes = "Notes";
			public const string FldNumber = "Number";
			public const string FldParentGUID = "ParentGUID";
			public const string FldPeriodSysGUID = "PeriodSysGUID";
			public const string Fldpersonnel = "Personnel";
			public const string FldProcessAttendance = "ProcessAttendance";
			public const string FldProcessPayRoll = "ProcessPayRoll";
			public const string FldSpecializationGUID = "SpecializationGUID";
			public const string FldStartDate = "StartDate";
			public const string FldStartSalary = "StartSalary";
			public const string FldStartTime = "StartTime";
			public const string FldTimeStateGUID = "TimeStateGUID";
			public const string FldType = "Type";
			public const string FldUserGUID = "UserGUID";
		}
		/// <summary>
		/// SqlClient parameter names, mostly the matching field name with an @ prefix. The Oracle
		/// branches in ClassData use their own literal names, such as GUIDParam, instead.
		/// </summary>
		public class Param
		{
			public const string AttendanceSysGUID = "@AttendanceSysGUID";
			public const string CardNum = "@CardNum";
			public const string CertificateGUID = "@CertificateGUID";
			public const string Code = "@Code";
			public const string DataBaseName = "@DataBaseName";
			public const string Date = "@Date";
			public const string DegreeGUID = "@DegreeGUID";
			public const string DepartmentGUID = "@DepartmentGUID";
			public const string EmpGUID = "@EmpGUID";
			public const string EndDate = "@EndDate";
			public const string GUID = "@GUID";
			public const string InService = "@InService";
			public const string JobGUID = "@JobGUID";
			public const string LatinName = "@LatinName";
			public const string Maximum = "@Maximum";
			public const string Minimum = "@Minimum";
			public const string Name = "@Name";
			public const string Notes = "@Notes";
			public const string Number = "@Number";
			public const string ParentGUID = "@ParentGUID";
			public const string PeriodSysGUID = "@PeriodSysGUID";
			public const string Personnel = "@Personnel";
			public const string ProcessAttendance = "@ProcessAttendance";
			public const string ProcessPayRoll = "@ProcessPayRoll";
			public const string SpecializationGUID = "@SpecializationGUID";
			public const string StartDate = "@StartDate";
			public const string StartSalary = "@StartSalary";
			public const string TimeStateGUID = "@TimeStateGUID";
			public const string Type = "@Type";
			public const string UserGUID = "@UserGUID";
			public const string Value = "@Value";
		}
		/// <summary>
		/// Each value equals its identifier, and ClassData passes the same constant to both
		/// SqlCommand and OracleCommand, so both branches call a procedure of this name.
		/// </summary>
		public class StoredProcedure
		{
			public const string prcCertificate_UpdateInsert = "prcCertificate_UpdateInsert";
			public const string prcClass_GetListForTree = "prcClass_GetListForTree";
			public const string prcClass_UpdateInsert = "prcClass_UpdateInsert";
			public const string prcDatabase_getCurrentConnections = "prcDatabase_getCurrentConnections";
			public const string prcDegree_UpdateInsert = "prcDegree_UpdateInsert";
			public const string prcDegreeSalary_UpdateInsert = "prcDegreeSalary_UpdateInsert";
			public const string prcDepartment_GetListForTree = "prcDepartment_GetListForTree";
			public const string prcDepartment_UpdateInsert = "prcDepartment_UpdateInsert";
			public const string prcDeptPersonnel_UpdateInsert = "prcDeptPersonnel_UpdateInsert";
			public const string prcEmpDelTimeState_UpdateInsert = "prcEmpDelTimeState_UpdateInsert";
			public const string prcEmployee_GetEmployee = "prcEmployee_GetEmployee";
			public const string prcEmpTimeState_UpdateInsert = "prcEmpTimeState_UpdateInsert";
			public const string prcJobs_GetListForTree = "prcJobs_GetListForTree";
			public const string prcJobs_UpdateInsert = "prcJobs_UpdateInsert";
			public const string prcManualTimeState_UpdateInsert = "prcManualTimeState_UpdateInsert";
			public const string prcMT_INS = "prcMT_INS";
			public const string prcOptions_UpdateInsert = "prcOptions_UpdateInsert";
			public const string prcPeriodSys_UpdateInsert = "prcPeriodSys_UpdateInsert";
			public const string prcPeriodSysAttendancesys_UpdateInsert = "prcPeriodSysAttendancesys_UpdateInsert";
			public const string prcWorkState_UpdateInsert = "prcWorkState_UpdateInsert";
		}
		/// <summary>
		/// Names passed to SqlConnection.BeginTransaction. Rollback is given the same string, as
		/// UpdateInsertCard does with UpdateInsertClass.
		/// </summary>
		public class Trans
		{
			public const string UpdateInsertClass = "UpdateInsertClass";
			public const string UpdateInsertDepartment = "UpdateInsertDepartment";
			public const string UpdateInsertJobs = "UpdateInsertJobs";
		}
		public class SqlStrings
		{
			/// <summary>
			/// Lists database names from the SQL Server master..sysdatabases system table,
			/// returning a single name column.
			/// </summary>
			public const string Databases = "select name from master..sysdatabases";
		}
	}
}
