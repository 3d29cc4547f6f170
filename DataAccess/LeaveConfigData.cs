/*
 * Keeps leave-type settings as name/value text rows in the LeaveConfig table, keyed by the type's
 * GUID, and turns them into a typed LeaveConfig object. GetLeaveConfig loads all rows for one type
 * through GetLeavetConfigOfType, then looks up each known option name and reads its text as a
 * boolean flag, an integer, a string or a Guid. SaveLeaveConfig replaces a type's settings
 * wholesale by deleting its rows and inserting one new row per entry of the supplied table. All
 * queries run against SQL Server through the connection from BaseClass.GetConnection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace DataAccess
{
    public class LeaveConfigData : BaseClass
    {
        /// <summary>
        /// Each constant is the Name value of a stored LeaveConfig row; renaming one changes which
        /// stored row GetLeaveConfig reads.
        /// </summary>
        public const string YearlyBalance = "YearlyBalance";
        public const string StartBalance_Day = "StartBalance_Day";
        public const string StartBalance_Month = "StartBalance_Month";
        public const string ParentType = "ParentType";
        public const string AllowGetFromParentBalance = "AllowGetFromParentBalance";
        public const string WarningGetMoreThanBalance = "WarningGetMoreThanBalance";
        public const string WarningGetMoreThanCumulativeBalance = "WarningGetMoreThanCumulativeBalance";
        public const string DontAllowGetMoreThanBalance = "DontAllowGetMoreThanBalance";
        public const string DontAllowGetMoreThanCumulativeBalance = "DontAllowGetMoreThanCumulativeBalance";
        public const string AllowCustomeBalance = "AllowCustomeBalance";
        public const string AlternativeTimeState = "AlternativeTimeState";
        public const string Trialperiod = "Trialperiod";
        public const string GetTrialperiodBalanceAfterEnd = "GetTrialperiodBalanceAfterEnd";
        public const string GetTrialperiodBalanceFromOldYear = "GetTrialperiodBalanceFromOldYear";
        public const string CanGetFromYearlyBalance = "CanGetFromYearlyBalance";
        public const string CalcHourLeaves = "CalcHourLeaves";
        public const string HourLeavesType = "HourLeavesType";
        public const string HoursOfDay = "HoursOfDay";
        public const string BalanceToNextYear_No = "BalanceToNextYear_No";
        public const string BalanceToNextYear_AutoPost = "BalanceToNextYear_AutoPost";
        public const string BalanceToNextYear_PayOrPost = "BalanceToNextYear_PayOrPost";
        public const string CumulativeBalanceForEndOfMonth = "CumulativeBalanceForEndOfMonth";
        public const string CalcOldService = "CalcOldService";

        /// <summary>
        /// Takes the first row whose Name equals optionName and returns true only when its Value
        /// text is exactly "1"; any other text, or no row at all, gives false.
        /// </summary>
        static bool GetBoolOptionsFromConfigTable(DataTable LeaveConfigTbl, string optionName)
        {
            DataRow[] dr = LeaveConfigTbl.Select("Name= '" + optionName + "'");
            if (dr != null && dr.Length > 0)
            {
                // The cast expects Value to be text; a DBNull value throws InvalidCastException.
                if (((string)dr[0]["Value"]) == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            return false;
        }

        /// <summary>
        /// Builds a LeaveConfig for one leave type from its stored rows. Integer and Guid options
        /// are overwritten only when a row exists, so their field defaults hold otherwise; boolean
        /// options are always assigned from GetBoolOptionsFromConfigTable, so a missing row turns
        /// m_WarningGetMoreThanBalance, for example, from its default true to false.
        /// </summary>
        public static LeaveConfig GetLeaveConfig(Guid typeGUID)
        {
            LeaveConfig result = new LeaveConfig();
            DataTable LeaveConfigTbl = LeaveConfigData.GetLeavetConfigOfType(typeGUID);
            result.m_YearlyBalance = GetBoolOptionsFromConfigTable(LeaveConfigTbl, YearlyBalance);

            DataRow[] dr = LeaveConfigTbl.Select("Name= '" + StartBalance_Day + "'");
            if (dr != null && dr.Length > 0)
            {
                // Int32.Parse throws FormatException on non-numeric text, which ends the whole
                // load; a StartBalance_Day value of "15" sets the field to 15, and no row leaves
                // it at 1.
                result.m_StartBalance_Day = Int32.Parse((string)dr[0]["Value"]);
            }
            dr = LeaveConfigTbl.Select("Name= '" + StartBalance_Month + "'");
            if (dr != null && dr.Length > 0)
            {
                result.m_StartBalance_Month = Int32.Parse((string)dr[0]["Value"]);
            }


            dr = LeaveConfigTbl.Select("Name= '" + ParentType + "'");
            if (dr != null && dr.Length > 0)
            {
                // ParentType is kept as the raw string.
                result.m_ParentType = (string)dr[0]["Value"];
            }

            dr = LeaveConfigTbl.Select("Name= '" + AllowGetFromParentBalance + "'");
            if (dr != null && dr.Length > 0)
            {
                result.m_AllowGetFromParentBalance = ((string)dr[0]["Value"]) == "1";
            }

            result.m_AllowGetFromParentBalance = GetBoolOptionsFromConfigTable(LeaveConfigTbl, AllowGetFromParentBalance);
            result.m_WarningGetMoreThanBalance = GetBoolOptionsFromConfigTable(LeaveConfigTbl, WarningGetMoreThanBalance);
            result.m_WarningGetMoreThanCumulativeBalance = GetBoolOptionsFromConfigTable(LeaveConfigTbl, WarningGetMoreThanCumulativeBalance);
            result.m_DontAllowGetMoreThanBalance = GetBoolOptionsFromConfigTable(LeaveConfigTbl, DontAllowGetMoreThanBalance);
            result.m_DontAllowGetMoreThanCumulativeBalance = GetBoolOptionsFromConfigTable(LeaveConfigTbl, DontAllowGetMoreThanCumulativeBalance);
            result.m_AllowCustomeBalance = GetBoolOptionsFromConfigTable(LeaveConfigTbl, AllowCustomeBalance);

            dr = LeaveConfigTbl.Select("Name= '" + AlternativeTimeState + "'");
            if (dr != null && dr.Length > 0)
            {
                // Guid.Parse throws FormatException unless the text is a valid Guid; without a row
                // the field stays Guid.Empty.
                result.m_AlternativeTimeState = Guid.Parse((string)dr[0]["Value"]);
            }

            dr = LeaveConfigTbl.Select("Name= '" + Trialperiod + "'");
            if (dr != null && dr.Length > 0)
            {
                result.m_Trialperiod = Int32.Parse((string)dr[0]["Value"]);
            }

            // CalcOldService has a key constant but no field, so it is not read here.
            result.m_GetTrialperiodBalanceAfterEnd = GetBoolOptionsFromConfigTable(LeaveConfigTbl, GetTrialperiodBalanceAfterEnd);
            // This is the one LeaveConfig field without the m_ prefix.
            result.GetTrialperiodBalanceFromOldYear = GetBoolOptionsFromConfigTable(LeaveConfigTbl, GetTrialperiodBalanceFromOldYear);
            result.m_CanGetFromYearlyBalance = GetBoolOptionsFromConfigTable(LeaveConfigTbl, CanGetFromYearlyBalance);
            result.m_CalcHourLeaves = GetBoolOptionsFromConfigTable(LeaveConfigTbl, CalcHourLeaves);

            dr = LeaveConfigTbl.Select("Name= '" + HourLeavesType + "'");
            if (dr != null && dr.Length > 0)
            {
                result.m_HourLeavesType = Guid.Parse((string)dr[0]["Value"]);
            }

            dr = LeaveConfigTbl.Select("Name= '" + HoursOfDay + "'");
            if (dr != null && dr.Length > 0)
            {
                // With no HoursOfDay row the default of 480 is kept.
                result.m_HoursOfDay = Int32.Parse((string)dr[0]["Value"]);
            }

            result.m_BalanceToNextYear_No = GetBoolOptionsFromConfigTable(LeaveConfigTbl, BalanceToNextYear_No);
            result.m_BalanceToNextYear_AutoPost = GetBoolOptionsFromConfigTable(LeaveConfigTbl, BalanceToNextYear_AutoPost);
            result.m_BalanceToNextYear_PayOrPost = GetBoolOptionsFromConfigTable(LeaveConfigTbl, BalanceToNextYear_PayOrPost);
            result.m_CumulativeBalanceForEndOfMonth = GetBoolOptionsFromConfigTable(LeaveConfigTbl, CumulativeBalanceForEndOfMonth);
            return result;
        }

        /// <summary>
        /// Holder for one leave type's settings; the initial values are what GetLeaveConfig leaves
        /// in place for integer, string and Guid options with no stored row, while boolean fields
        /// are always reassigned.
        /// </summary>
        public class LeaveConfig
        {
            public bool m_YearlyBalance = false;
            public int m_StartBalance_Day = 1;
            public int m_StartBalance_Month = 1;
            public string m_ParentType = "";
            public bool m_AllowGetFromParentBalance = false;
            public bool m_WarningGetMoreThanBalance = true;
            public bool m_WarningGetMoreThanCumulativeBalance = true;
            public bool m_DontAllowGetMoreThanBalance = true;
            public bool m_DontAllowGetMoreThanCumulativeBalance = true;
            public bool m_AllowCustomeBalance = true;
            public Guid m_AlternativeTimeState = Guid.Empty;
            public int m_Trialperiod = 0;
            public bool m_GetTrialperiodBalanceAfterEnd = true;
            public bool GetTrialperiodBalanceFromOldYear = true;
            public bool m_CanGetFromYearlyBalance = true;
            public bool m_CalcHourLeaves = false;
            public Guid m_HourLeavesType = Guid.Empty;
            public int m_HoursOfDay = 480;
            public bool m_BalanceToNextYear_No = true;
            public bool m_BalanceToNextYear_AutoPost = false;
            public bool m_BalanceToNextYear_PayOrPost = false;
            public bool m_CumulativeBalanceForEndOfMonth = false;

        }



        /// <summary>
        /// Loads every LeaveConfig row for one type, ordered by Name, into a new table named
        /// LeaveConfig; no rows give an empty table rather than null.
        /// </summary>
        public static DataTable GetLeavetConfigOfType(Guid typeGUID)
        {
            System.Data.DataTable dt = new System.Data.DataTable("LeaveConfig");

            SqlDataAdapter da = new SqlDataAdapter("", (SqlConnection)BaseClass.GetConnection());
            da.SelectCommand.CommandType = CommandType.Text;
            da.SelectCommand.CommandText = " select * from LeaveConfig where TypeGUID = @TypeGUID order by Name";
            da.SelectCommand.Parameters.Add(new SqlParameter("@TypeGUID", typeGUID));
            try
            {
                da.Fill(dt);
                return dt;

            }
            catch (SqlException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Replaces a type's settings: deletes all its rows, then inserts one row per entry of
        /// leaveConfigTbl with a fresh GUID, copying only its Name and Value. The statements run
        /// one at a time with no transaction set here, so a failing insert leaves the delete and
        /// any earlier inserts in place.
        /// </summary>
        public static void SaveLeaveConfig(Guid typeGUID, DataTable leaveConfigTbl)
        {
            SqlCommand cmd = new SqlCommand("delete LeaveConfig WHERE TypeGUID = @TypeGUID", (SqlConnection)BaseClass.GetConnection());
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new SqlParameter("@TypeGUID", typeGUID));

            try
            {
                cmd.ExecuteNonQuery();

                foreach (System.Data.DataRow dr in leaveConfigTbl.Rows)
                {

                    cmd.CommandText = " insert into LeaveConfig(GUID, TypeGUID, Name, Value) "
                                                + " select"
                                                + "	@GUID, @TypeGUID, @Name, @Value";
                    // The same command is reused, so the delete's @TypeGUID must be cleared first;
                    // adding it again without Clear would duplicate the parameter name.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@GUID", Guid.NewGuid()));
                    cmd.Parameters.Add(new SqlParameter("@TypeGUID", typeGUID));
                    // Name and Value are passed as whatever objects the row holds; each row of
                    // leaveConfigTbl needs both columns or the indexer throws.
                    cmd.Parameters.Add(new SqlParameter("@Name", dr["Name"]));
                    cmd.Parameters.Add(new SqlParameter("@Value", dr["Value"]));
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                throw e;
            }
        }
    }
}
