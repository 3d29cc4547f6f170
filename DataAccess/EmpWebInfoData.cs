/*
 * Runs parameterised SQL Server queries for browsing departments and employees, and for reading
 * and writing per-day custom attendance values. Each method builds its command on the connection
 * from GetConnection, then either fills a DataSet or executes the command directly, and keeps no
 * state between calls. The browsing methods return several result sets in one DataSet, so callers
 * read them by position. The last three methods work on attendance parameters and on
 * EmpCustomParamDaily rows, keyed by employee, parameter GUID and day.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DataAccess
{
    public class EmpWebInfoData: BaseClass
    {
        /// <summary>
        /// گرفتن لیست بخشها و کارکنانی که در یک بخش خاص حضور دارند
        /// فقط بخشهائي که در  سازمانی  قرار دارند که کاربر به آنها دسترسي دارد
        /// </summary>

        public static DataSet GetDirectAccGroup(Guid parentGUID)
        {
            // The batch yields four result sets, which Fill names Table, Table1, Table2 and
            // Table3. They hold the child departments of parentGUID, the employees directly in it,
            // the department above it, and the department itself.
            DataSet ds = new DataSet();
            SqlConnection cn = (SqlConnection)GetConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand("", cn);
            da.SelectCommand.CommandType = CommandType.Text;
            string SQLText =
@"
--declare @UserFlag bigint
--set @UserFlag = 0xFFFF
--declare @ParentGUID uniqueidentifier
--set @ParentGUID = 0x00
--declare @isAdmin bit
--set @isAdmin = 1

	if (@isAdmin = 1)
		SELECT 
			d.GUID, 
			ParentGUID, 
			Name, 
			LatinName,
			Code, 
			Code + ' - ' + Name As CodeName, 
			Len(Code) AS LenCode
		FROM 
			DepartmentHierarchy AS d
		where ParentGUID = @ParentGUID
		ORDER BY LEN(Code), Code
	else
		SELECT 
			d.GUID, 
			ParentGUID, 
			Name, 
			LatinName,
			Code, 
			Code + ' - ' + Name As CodeName, 
			Len(Code) AS LenCode
		FROM 
			DepartmentHierarchy AS d
			INNER JOIN Security AS s ON s.GUID = d.GUID AND s.BrowseFlag & @UserFlag <> 0
		where ParentGUID = @ParentGUID

        select 
			e.GUID, e.code, e.CardNum, e.Name, CardNum

			from 
		Employee as e 
		WHERE 
            e.DepartmentGUID = @ParentGUID
        ORDER BY Len(Code), Code
                
		select 
            ac.ParentGUID, ac.GUID, ac.Name
		FROM
	        DepartmentHierarchy as ac 
        where GUID = 
        (        
            select top 1
                ParentGUID
		    from 
		    DepartmentHierarchy
		    WHERE GUID = @ParentGUID
        )

        if (@ParentGUID = 0x00)
            select cast(0x00 as uniqueidentifier) as ParentGUID, cast(0x00 as uniqueidentifier) as GUID, '' as Name
        else            
            select ac.ParentGUID, ac.GUID, ac.Name
		    from 
				DepartmentHierarchy as ac
		    WHERE GUID = @ParentGUID
";

            // With @isAdmin set, every child is returned, ordered by code length and then by code,
            // so code 9 sorts before 10. Otherwise only children whose Security BrowseFlag shares
            // a bit with @UserFlag are returned, and that set has no ORDER BY.
            da.SelectCommand.CommandText = SQLText;

            // The user flag and the all-records switch come from the current user's info and
            // decide which branch of the first IF runs.
            da.SelectCommand.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = BaseClass.GetCurrentUserInfo().m_Flag;
            da.SelectCommand.Parameters.Add("@IsAdmin", SqlDbType.Bit).Value = GetCurrentUserInfo().m_AllRec;
            // When parentGUID matches the 0x00 literal, the last set is a single placeholder row
            // with an empty name instead of a lookup.
            da.SelectCommand.Parameters.AddWithValue("@ParentGUID", parentGUID);

            da.Fill(ds);

            return ds;
        }

        public static DataSet GetDetailOfAcc(Guid GUID)
        {
            // Three result sets come back: the employee's own row, the department that holds the
            // employee, and the employee's attendance-system assignments, ordered by date and then
            // by system number.
            DataSet ds = new DataSet();
            SqlConnection cn = (SqlConnection)GetConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand("", cn);
            da.SelectCommand.CommandType = CommandType.Text;
            string SQLText =
@"
--declare @GUID uniqueidentifier

SELECT 
	d.GUID, 
	DepartmentGUID, 
	Name, 
	LatinName,
	Code, 
	Code + ' - ' + Name As CodeName, 
	Len(Code) AS LenCode,
	Type
FROM 
	Employee AS d
where 
    GUID = @GUID
--------------------------------
select 
    ac.ParentGUID, ac.GUID, ac.Name
FROM
DepartmentHierarchy as ac 
where GUID = 
(        
    select top 1
        DepartmentGUID
	from 
	Employee
	WHERE GUID = @GUID
)
--------------------------------
select eas.Date, asys.Code, asys.Name 
from 
	EmpAttendanceSys as eas
	inner join vwAttSysAndPeriod as asys on asys.GUID = eas.AttendanceSysGUID
where
	EmpGUID = @GUID
ORDER BY eas.Date, asys.Number
";

            da.SelectCommand.CommandText = SQLText;
            da.SelectCommand.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = BaseClass.GetCurrentUserInfo().m_Flag;
            da.SelectCommand.Parameters.Add("@IsAdmin", SqlDbType.Bit).Value = GetCurrentUserInfo().m_AllRec;
            da.SelectCommand.Parameters.AddWithValue("@GUID", GUID);

            da.Fill(ds);

            return ds;
        }
       
        public static DataSet GetEmpsPerformanceEvaluationOfSupervisor(Guid supervisorGUID, Guid paramGUID, DateTime date)
        {
            // Every employee from fnGetList_EmpOfSupervisor is listed. The left join keeps
            // employees who have no stored value for that parameter and day, with Date and Value
            // null.
            DataSet ds = new DataSet();
            SqlConnection cn = (SqlConnection)GetConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand("", cn);
            da.SelectCommand.CommandType = CommandType.Text;
            string SQLText =
@"
--declare @SupervisorGUID uniqueidentifier
--set @SupervisorGUID = 0x00
--declare @Date datetime
--set @Date = CAST( GETDATE() AS Date )

--declare @ParamGUID uniqueidentifier
--set @ParamGUID = 0x00

	SELECT
		e.GUID, e.Code, e.CardNum, e.LatinName, e.Name, pe.Date, pe.Value
	from 
		Employee as e 
		inner join fnGetList_EmpOfSupervisor(@SupervisorGUID)  as emps on emps.GUID = e.GUID
		left join EmpCustomParamDaily as pe 
		on 
				pe.EmpGUID = e.guid 
				and pe.Date = @Date 
				and pe.ParamGUID = @ParamGUID
    ORDER BY Len(e.Code), e.Code
";

            da.SelectCommand.CommandText = SQLText;
            da.SelectCommand.Parameters.AddWithValue("@SupervisorGUID", supervisorGUID);
            da.SelectCommand.Parameters.AddWithValue("@ParamGUID", paramGUID);
            // The time part is dropped so that the parameter names a whole day; 14:30 becomes
            // 00:00 of the same day.
            da.SelectCommand.Parameters.AddWithValue("@Date", new DateTime(date.Year, date.Month, date.Day));

            da.Fill(ds);

            return ds;
        }

        public static DataSet GetDaielyAttParam()
        {
            DataSet ds = new DataSet();
            SqlConnection cn = (SqlConnection)GetConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand("", cn);
            da.SelectCommand.CommandType = CommandType.Text;
            // Only parameters linked to a calculation template of Type 12 are listed. DISTINCT
            // removes repeats when several templates link the same parameter.
            string SQLText =
@"
select distinct ap.GUID, ap.Name 
from 
	AttParamCalcTemplate as apct 
	inner join AttendanceParam as ap on ap.GUID = apct.AttParamGUID
where 
	apct.Type = 12
";

            da.SelectCommand.CommandText = SQLText;

            da.Fill(ds);

            return ds;
        }

        public static bool SetDaielyAttParam(Guid paramGUID, Guid empGUID, DateTime date, int value)
        {
            SqlConnection cn = (SqlConnection)GetConnection();
            SqlCommand cmd = new SqlCommand("", cn);
            cmd.CommandType = CommandType.Text;

            // The delete followed by the insert replaces any earlier rows for this employee,
            // parameter and day with one new row.
            string SQLText =
@"
DELETE EmpCustomParamDaily 
where 
	EmpGUID = @EmpGUID
	AND
	ParamGUID = @ParamGUID
	AND
	Date = @Date

insert into EmpCustomParamDaily 
select
	newid(), @EmpGUID, @ParamGUID, @Value, @Date, ''
";

            // The INSERT has no column list, so the selected values (new id, employee, parameter,
            // value, day, empty string) must follow the table's column order.
            cmd.CommandText = SQLText;
            cmd.Parameters.AddWithValue("@ParamGUID", paramGUID);
            cmd.Parameters.AddWithValue("@EmpGUID", empGUID);
            // The time is stripped as in GetEmpsPerformanceEvaluationOfSupervisor, so both methods
            // address the same day.
            cmd.Parameters.AddWithValue("@Date", new DateTime(date.Year, date.Month, date.Day));
            cmd.Parameters.AddWithValue("@Value", value);
            cmd.ExecuteNonQuery();
            // The result is always true; a failure surfaces as an exception from ExecuteNonQuery
            // instead.
            return true;
        }
    }
}
