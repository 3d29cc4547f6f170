/*
 * Stores application options in two places. Per-user settings (language, a language display flag,
 * date format and calendar) live in the current user's registry under Software and the program
 * root key. Named option values live in an options table on SQL Server or Oracle. Typed Save
 * methods turn values into strings and hand them to SaveOption, which calls the insert-or-update
 * stored procedure. Typed Get methods read either straight from the database through GetOption or
 * from the cached options table through GetOption_FromCash, then convert the text.
 * ReadCalanderOptions copies the registry calendar and date format into static fields that other
 * code reads.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using OracleClient = System.Data.OracleClient;

namespace DataAccess
{
    public class OptionsData : BaseClass
    {
        /// <summary>
        /// Registry subkey and value names. Language serves as both a subkey and the value name
        /// inside it. The DateFormate subkey holds two values, the date format and the calendar.
        /// </summary>
        private const string m_Language = "Language";
        private const string m_ShowLang = "ShowLang";
        private const string m_Software = "Software";
        private const string m_DateFormate = "DateFormate";
        private const string m_Calander = "Calander";

        #region OptionsName

        /// <summary>
        /// Each constant is the text stored in the Name column of the options table; the Get and
        /// Save methods look rows up by that string.
        /// </summary>
        public class OptionsName
        {
            public const string Warning_OnExitApp = "Warning_OnExit";
            public const string Backup_OnExitApp = "Backup_OnExit";
            public const string Bill_BlockOutByNegative = "Bill_BlockOutByNegative";
            public const string Warning_BeforInsert = "Warning_BeforInsert";
            public const string Warning_BeforDelete = "Warning_BeforDelete";
            public const string Warning_BeforDeleteConfirm = "Warning_BeforDeleteConfirm";
            public const string Warning_BeforUpdate = "Warning_BeforUpdate";
            public const string Backup_TerminalPath = "Backup_TerminalPath";
            public const string Backup_ServerPath = "Backup_ServerPath";
            public const string Backup_ClientPath = "Backup_ClientPath";
            public const string T_ImagesPath = "T_ImagesPath";
            public const string T_DocsPath = "T_DocsPath";
            public const string T_ExternalDocsFolderPath = "T_ExternalDocsFolderPath";
            public const string Func_DontAllowChangeDateTime = "Func_DontAllowChangeDateTime";
            public const string Bill_GetCustPriceWithDiscInReturnBill = "Bill_GetCustPriceWithDiscInReturnBill";

            public const string Increase_CodeAfterInsert = "Increase_CodeAfterInsert";
            public const string Increase_NamAfterInsert = "Increase_NamAfterInsert";
            public const string Increase_LatinAfterInsert = "Increase_LatinAfterInsert";
            /// <summary>
            /// The stored string has no underscore after Increase, unlike the constant's own name.
            /// Existing rows are matched by the string value, so changing it would stop them being
            /// found.
            /// </summary>
            public const string Increase_CardNumAfterInsert = "IncreaseCardNumAfterInsert";

            public const string OpenNewRecordOnInsert = "OpenNewRecordOnInsert";
            public const string AllowRepeatingMaterialName = "AllowRepeatingMaterialName";
            public const string ShowPrintDialogAfterInsertBill = "ShowPrintDialogAfterInsertBill";
            public const string MinanceQtyNotAffectCost = "MinanceQtyNotAffectCost";
            public const string ConfirmedMessages_AfterInsert = "ConfirmedMessages_AfterInsert";
            public const string ConfirmedMessages_AfterUpdate = "ConfirmedMessages_AfterUpdate";
            public const string ConfirmedMessages_AfterDelete = "ConfirmedMessages_AfterDelete";
            public const string MustEnterLatinNameInCust = "MustEnterLatinNameInCust";
            public const string MatCardAutoCalcUnitPrice = "MatCardAutoCalcUnitPrice";

            public const string BillWarning_QtyUnderZero = "BillWarning_QtyUnderZero";
            public const string BillWarning_DetQtyUnderZero = "BillWarning_DetQtyUnderZero";
            public const string BillWarning_QtySkipOrderLimit = "BillWarning_QtySkipOrderLimit";
            public const string BillWarning_QtySkipHigh = "BillWarning_QtySkipHigh";
            public const string BillWarning_QtySkipLow = "BillWarning_QtySkipLow";
            public const string BillWarning_TryingToReturnAnUnsoldProduct = "BillWarning_TryingToReturnAnUnsoldProduct";
            public const string BillWarning_PriceLessThanTheLastPurchase = "BillWarning_PriceLessThanTheLastPurchase";
            public const string BillWarning_PriceBigerThanThe5DoubleLastPurchase = "BillWarning_PriceBigerThanThe5DoubleLastPurchase";
            public const string BillWarning_ThereisRepeatedItem = "BillWarning_ThereisRepeatedItem";




            public const string ShowEmployeeCard = "ShowEmployeeCard";
            public const string ShowChartOfAccOnStartup = "ShowChartOfAccOnStartup";
            public const string ShowPriceOfMatCardInInfoWindow = "ShowPriceOfMatCardInInfoWindow";
            
            
            public const string ShowReportTemplateOnDashpord = "ShowReportTemplateOnDashpord";
            public const string ShowAccountCard = "ShowAccountCard";
            

            public const string DisplayCardNum = "DisplayCardNum";

            public const string DisplayEmpWithOutWork = "DisplayEmpWithOutWork";
            public const string NotUseMergeColorInAttendanceCalander = "NotUseMergeColorInAttendanceCalander";

            public const string Maintining_Indexes = "Maintining_Indexes";

            public const string ActiveLogFile = "ActiveLogFile";
            public const string SaveCopyBeforDeleteAndUpdateInLogFile = "SaveCopyBeforDeleteAndUpdateInLogFile";

            public const string Arabic = "Arabic";
            public const string English = "English";

            public const string SaveDataLive = "SaveDataLive";
            public const string ShowLastAttLogAtHomeForm = "ShowLastAttLogAtHomeForm";
            public const string ReGenerateEmployeesOfMonthDirectly = "ReGenerateEmployeesOfMonthDirectly";


            public const string ProcessActualDirection = "ProcessActualDirection";

            public const string HomeFormType  = "HomeFormType";
            public const string EndDateIsNextLastDay = "EndDateIsNextLastDay";



            public const string OpenWindowsInMaximized = "OpenWindowsInMaximized";

            public const string FormatQty = "FormatQty";
            public const string FormatPrice = "FormatPrice";
            public const string FormatCurrency = "FormatCurrency";
            public const string NumberGroupSeparator = "NumberGroupSeparator";

            public const string ShowInfoWindow = "ShowInfoWindow";
            public const string ShowPictureWindow = "ShowPictureWindow";

            public const string CalcDiscAfterItemsDiscAndExtraVal = "CalcDiscAfterItemsDiscAndExtraVal";
            public const string CalcVATAfterDiscAndExtraVal = "CalcVATAfterDiscAndExtraVal";
            public const string UsingTimeInFunctionsAndReports = "UsingTimeInFunctionsAndReports";
            public const string ChangeItemQtyWhenChangeColorQty = "ChangeItemQtyWhenChangeColorQty";
            public const string ShowDetWinWhenEnterInvoiceItem = "ShowDetWinWhenEnterInvoiceItem";
            public const string PrintingBeforSave = "PrintingBeforSave";
            
        }
        #endregion
        #region Statistic data

        /// <summary>
        /// Defaults used until ReadCalanderOptions runs and replaces them with the registry
        /// settings.
        /// </summary>
        public static System.Globalization.Calendar s_Calander = new System.Globalization.GregorianCalendar(GregorianCalendarTypes.Arabic);
        /// <summary>
        /// Updated only when the chosen calendar is Gregorian. Choosing Um Al Qura or Hijri leaves
        /// whatever value it held before.
        /// </summary>
        public static System.Globalization.GregorianCalendarTypes s_GregorianCalendarTypes = System.Globalization.GregorianCalendarTypes.Arabic;

        public static string s_DateFormat = "dd/MM/yyyy";
        #endregion



        /// <summary>
        /// Maps the calendar name from GetCalander onto s_Calander. A name matching no case leaves
        /// the current calendar untouched. The date format is refreshed in every case.
        /// </summary>
        public static void ReadCalanderOptions()
        {


            switch (GetCalander())

            {
                case "System":
                    // The calendar type is copied only when the culture calendar is exactly
                    // GregorianCalendar, because the test compares types rather than using a cast
                    // check.
                    s_Calander = CultureInfo.CurrentCulture.Calendar;
                    
                    if (s_Calander.GetType() == typeof(GregorianCalendar))
                        s_GregorianCalendarTypes = (s_Calander as GregorianCalendar).CalendarType;


                    break;

                case "GregorianCalendar_Localized":

                    s_Calander = new GregorianCalendar(GregorianCalendarTypes.Localized);
                    s_GregorianCalendarTypes = GregorianCalendarTypes.Localized;
                    break;

                case "UmAlQuraCalendar":

                    // These two cases do not touch s_GregorianCalendarTypes, so it keeps its
                    // previous value.
                    s_Calander = new UmAlQuraCalendar();

                    break;
                case "HijriCalendar":

                    s_Calander = new HijriCalendar();

                    break;

                case "GregorianCalendar_USEnglish":

                    s_Calander = new GregorianCalendar(GregorianCalendarTypes.USEnglish);
                    s_GregorianCalendarTypes = GregorianCalendarTypes.USEnglish;
                    break;

                case "GregorianCalendar_MiddleEastFrench":

                    s_Calander = new GregorianCalendar(GregorianCalendarTypes.MiddleEastFrench);
                    s_GregorianCalendarTypes = GregorianCalendarTypes.MiddleEastFrench;
                    break;

                case "GregorianCalendar_Arabic":

                    s_Calander = new GregorianCalendar(GregorianCalendarTypes.Arabic);
                    s_GregorianCalendarTypes = GregorianCalendarTypes.Arabic;
                    break;

                case "GregorianCalendar_TransliteratedFrench":

                    s_Calander = new GregorianCalendar(GregorianCalendarTypes.TransliteratedFrench);
                    s_GregorianCalendarTypes = GregorianCalendarTypes.TransliteratedFrench;
                    break;


            };

            s_DateFormat = GetDateFormate();

        }
        public string m_value = "";
        public string m_name = "";

        public OptionsData()
        {

        }

        /// <summary>
        /// Name of the program's own subkey under HKEY_CURRENT_USER\Software. It is read once when
        /// the type is first initialised, and every registry method below uses it.
        /// </summary>
        static public string m_HRMS = WindowsReg.PROGRAMROOTE;

        /// <summary>
        /// Builds an empty table named after the options table, with the columns GUID, UserGUID,
        /// Name, VALUE and COMPUTER. The two GUID columns are typed System.Guid and the rest are
        /// strings. No rows are added.
        /// </summary>
        public static DataTable GetTableSchema()
        {
            DataTable dataTable = new DataTable(DbConst.Tables.options);
            DataColumn column = new DataColumn("GUID", Type.GetType("System.Guid"));

            dataTable.Columns.Add(column);
            column = new DataColumn("UserGUID", Type.GetType("System.Guid"));

            dataTable.Columns.Add(column);
            column = new DataColumn("Name", Type.GetType("System.String"));

            dataTable.Columns.Add(column);
            column = new DataColumn("VALUE", Type.GetType("System.String"));

            dataTable.Columns.Add(column);
            column = new DataColumn("COMPUTER", Type.GetType("System.String"));

            dataTable.Columns.Add(column);

            return dataTable;
        }




        /// <summary>
        /// CreateSubKey opens a key that exists or creates one that does not. The first call
        /// therefore builds the whole Software\root\Language path before writing the value.
        /// </summary>
        public static void SetLanguage(string str)
        {
            RegistryKey RootKey = Registry.CurrentUser;

            RegistryKey SoftWareKey = RootKey.CreateSubKey(m_Software);
            RegistryKey MainKey = SoftWareKey.CreateSubKey(m_HRMS);
            RegistryKey Key;

            Key = MainKey.CreateSubKey(m_Language);
            Debug.Assert(Key != null);

            Key.SetValue(m_Language, str);

        }
        
        /// <summary>
        /// Written under the DateFormate subkey rather than a subkey of its own. GetCalander reads
        /// it back from the same place.
        /// </summary>
        public static void SetCalander(string str)
        {
            RegistryKey RootKey = Registry.CurrentUser;

            RegistryKey SoftWareKey = RootKey.CreateSubKey(OptionsData.m_Software);
            RegistryKey MainKey = SoftWareKey.CreateSubKey(OptionsData.m_HRMS);
            RegistryKey Key;

            Key = MainKey.CreateSubKey(m_DateFormate);
            Debug.Assert(Key != null);

            Key.SetValue(m_Calander, str);

        }

        public static void SetDateFormate(string str)
        {
            RegistryKey RootKey = Registry.CurrentUser;

            RegistryKey SoftWareKey = RootKey.CreateSubKey(OptionsData.m_Software);
            RegistryKey MainKey = SoftWareKey.CreateSubKey(OptionsData.m_HRMS);
            RegistryKey Key;

            Key = MainKey.CreateSubKey(m_DateFormate);
            Debug.Assert(Key != null);

            Key.SetValue(m_DateFormate, str);

        }

        /// <summary>
        /// An int passed to SetValue is stored as a DWORD. GetShowLang converts it back with
        /// Convert.ToInt32.
        /// </summary>
        public static void SetShowLang(int Show)
        {
            RegistryKey RootKey = Registry.CurrentUser;

            RegistryKey SoftWareKey = RootKey.CreateSubKey(m_Software);
            RegistryKey MainKey = SoftWareKey.CreateSubKey(m_HRMS);
            RegistryKey Key;

            Key = MainKey.CreateSubKey(m_Language);
            Debug.Assert(Key != null);

            Key.SetValue(m_ShowLang, Show);

        }
        /// <summary>
        /// A missing value makes GetValue return null, and Convert.ToInt32(null) gives 0. Any other
        /// failure is caught and also gives 0.
        /// </summary>
        public static int GetShowLang()
        {
            try
            {
                RegistryKey RootKey = Registry.CurrentUser;

                RegistryKey SoftWareKey = RootKey.CreateSubKey(m_Software);
                RegistryKey MainKey = SoftWareKey.CreateSubKey(m_HRMS);
                RegistryKey Key;

                Key = MainKey.CreateSubKey(m_Language);
                Debug.Assert(Key != null);

                return Convert.ToInt32(Key.GetValue(m_ShowLang));


            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the raw stored code. It returns "ar" when nothing is stored or the registry
        /// cannot be read.
        /// </summary>
        public static string GetLanguage2()
        {

            try
            {
                RegistryKey RootKey = Registry.CurrentUser;

                RegistryKey SoftWareKey = RootKey.CreateSubKey(m_Software);
                RegistryKey MainKey = SoftWareKey.CreateSubKey(m_HRMS);
                RegistryKey Key;

                Key = MainKey.CreateSubKey(m_Language);
                Debug.Assert(Key != null);

                if (Key.GetValue(m_Language) != null)
                    return Key.GetValue(m_Language).ToString();
                else
                    return "ar";


            }
            catch
            {
                return "ar";
            }
        }

        /// <summary>
        /// When no value is stored, GetValue returns null and ToString throws. The catch turns that
        /// into false, so "no language set" never matches any argument.
        /// </summary>
        public static bool GetLanguage(string str)
        {
            bool Result = false;

            try
            {
                RegistryKey RootKey = Registry.CurrentUser;

                RegistryKey SoftWareKey = RootKey.CreateSubKey(m_Software);
                RegistryKey MainKey = SoftWareKey.CreateSubKey(m_HRMS);
                RegistryKey Key;

                Key = MainKey.CreateSubKey(m_Language);
                Debug.Assert(Key != null);

                if (Key.GetValue(m_Language).ToString() == str)
                    Result = true;
                else
                    Result = false;
                return Result;

            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Turns the stored code into a culture name. Worked cases: stored "ar" with current
        /// culture "ar-SA" gives "ar-SA". Stored "ar" with current culture "en-US" gives "ar-EG".
        /// Stored "en" gives "en-US". Nothing stored gives "ar-EG". A registry failure gives
        /// "ar-SY". Any other stored text, such as "fr-FR", is returned unchanged.
        /// </summary>
        public static string GetLanguage()
        {

            string langCode = "ar-EG";
            try
            {
                RegistryKey RootKey = Registry.CurrentUser;

                RegistryKey SoftWareKey = RootKey.CreateSubKey(m_Software);
                RegistryKey MainKey = SoftWareKey.CreateSubKey(m_HRMS);
                RegistryKey Key;

                Key = MainKey.CreateSubKey(m_Language);
                Debug.Assert(Key != null);

                if (Key.GetValue(m_Language) != null)
                    langCode = Key.GetValue(m_Language).ToString();


            }
            catch
            {
                langCode = "ar-SY";
            }


            string currentCulture = CultureInfo.CurrentCulture.Name;

            // Only the bare code "ar" picks up the machine's Arabic regional culture. A stored
            // full culture name is never overridden.
            if (currentCulture.StartsWith("ar") && langCode == "ar")
                langCode = currentCulture;

            if (langCode == "ar") langCode = "ar-EG";
            else if (langCode == "en") langCode = "en-US";

            return langCode;


        }

        /// <summary>
        /// Read from the DateFormate subkey. When the value is absent or the read fails, it falls
        /// back to the same day/month/year pattern as s_DateFormat's initial value.
        /// </summary>
        public static string GetDateFormate()
        {



            string dateFormat = "dd/MM/yyyy";
            try
            {
                RegistryKey RootKey = Registry.CurrentUser;

                RegistryKey SoftWareKey = RootKey.CreateSubKey(m_Software);
                RegistryKey MainKey = SoftWareKey.CreateSubKey(m_HRMS);
                RegistryKey Key;

                Key = MainKey.CreateSubKey(m_DateFormate);
                Debug.Assert(Key != null);

                if (Key.GetValue(m_DateFormate) != null)
                    dateFormat = Key.GetValue(m_DateFormate).ToString();


            }
            catch
            {
                dateFormat = "dd/MM/yyyy";
            }


            return dateFormat;


        }


        /// <summary>
        /// "System" is the fallback, and ReadCalanderOptions maps it to the current culture's
        /// calendar.
        /// </summary>
        public static string GetCalander()
        {



           string calendar = "System";
            try
            {
                RegistryKey RootKey = Registry.CurrentUser;

                RegistryKey SoftWareKey = RootKey.CreateSubKey(m_Software);
                RegistryKey MainKey = SoftWareKey.CreateSubKey(m_HRMS);
                RegistryKey Key;

                Key = MainKey.CreateSubKey(m_DateFormate);
                Debug.Assert(Key != null);

                if (Key.GetValue(m_Calander) != null)
                    calendar = Key.GetValue(m_Calander).ToString();


            }
            catch
            {
                calendar = "System";
            }


            return calendar;


        }


        #region SaveOption

        /// <summary>
        /// Inserts or updates one option through the same stored procedure on either server; any
        /// server type other than SQLServer takes the Oracle path. Uses the shared connection
        /// from GetConnection, which is expected to be open.
        /// </summary>
        static private bool SaveOption(string aName, string aValue)
        {

            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {

                SqlCommand sqlcmdSaveOption = new SqlCommand(DbConst.StoredProcedure.prcOptions_UpdateInsert, (SqlConnection)GetConnection());
                sqlcmdSaveOption.CommandType = CommandType.StoredProcedure;

                sqlcmdSaveOption.Parameters.Add(DbConst.Param.Name, SqlDbType.VarChar).Value = aName;
                sqlcmdSaveOption.Parameters.Add(DbConst.Param.Value, SqlDbType.VarChar).Value = aValue;
                // When there is no current user, Guid.Empty is sent, so the option is saved
                // against the empty user id.
                SqlParameter sqlparam = sqlcmdSaveOption.Parameters.Add(DbConst.Param.UserGUID, SqlDbType.UniqueIdentifier);

                if (GetCurrentUserInfo() == null)
                {
                    sqlparam.Value = System.Guid.Empty;
                }
                else
                {
                    sqlparam.Value = GetCurrentUserInfo().m_Guid;
                }

                // Result only becomes true after ExecuteNonQuery succeeds. Any exception
                // propagates, so in practice the method returns true or throws.
                bool Result = false;

                try
                {
                    sqlcmdSaveOption.ExecuteNonQuery();
                    Result = true;
                }
                catch (SqlException sqlex)
                {
                    throw sqlex;
                }

                finally
                {
                    sqlcmdSaveOption.Dispose();
                }

                return Result;
            }

            // Reached for every server type other than SQLServer. The Oracle parameter names are
            // written here directly rather than taken from DbConst.Param.
            OracleClient.OracleCommand oraclecmdSaveOption = new OracleClient.OracleCommand(DbConst.StoredProcedure.prcOptions_UpdateInsert, (OracleClient.OracleConnection)GetConnection());
            oraclecmdSaveOption.CommandType = CommandType.StoredProcedure;

            oraclecmdSaveOption.Parameters.Add("NameParam", OracleClient.OracleType.VarChar).Value = aName;
            oraclecmdSaveOption.Parameters.Add("ValueParam", OracleClient.OracleType.VarChar).Value = aValue;
            // As on SQL Server, no logged-in user gives an empty GUID; it is sent as 16 raw bytes.
            oraclecmdSaveOption.Parameters.Add("UserGUIDParam", OracleClient.OracleType.Raw).Value = GetCurrentUser().ToByteArray();
            bool ResultOracl = false;

            try
            {
                oraclecmdSaveOption.ExecuteNonQuery();
                ResultOracl = true;
            }
            catch (OracleClient.OracleException oraex)
            {
                throw oraex;
            }

            finally
            {
                oraclecmdSaveOption.Dispose();
            }

            return ResultOracl;
        }
        /// <summary>
        /// Returns the Value of the first row whose name matches, or "" when no row matches. A null
        /// name is sent as "".
        /// </summary>
        static private string GetOption(string aName)
        {
            string sValue = "";
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlCommand sqlcmdGetOption = new SqlCommand("", (SqlConnection)GetConnection());
                ConnectionState Stat = ((SqlConnection)GetConnection()).State;
                Stat.ToString();

                sqlcmdGetOption.CommandType = CommandType.Text;

                // The filter uses only the name, not UserGUID or COMPUTER. If several rows share a
                // name, TOP 1 returns whichever the server yields first.
                sqlcmdGetOption.CommandText = "select TOP 1 [Value] from options where name = @Name";
                sqlcmdGetOption.Parameters.Add("@Name", SqlDbType.VarChar).Value = aName ?? "";
                //send query
                SqlDataReader sqldrGetOption = null;
                try
                {
                    sqldrGetOption = sqlcmdGetOption.ExecuteReader();
                    // A NULL Value column makes GetString throw rather than return "".
                    if (sqldrGetOption.Read())
                        sValue = sqldrGetOption.GetString(0);

                }

                catch (SqlException sqlex)
                {
                    throw sqlex;
                }


                finally
                {
                    // The reader is closed before the command is disposed. The shared connection
                    // stays open for later calls, and it cannot run another command while a reader
                    // is still open on it.
                    if (sqldrGetOption != null) sqldrGetOption.Close();

                    sqlcmdGetOption.Dispose();


                }


                return sValue;
            }

            OracleClient.OracleCommand oraclecmdGetOption = new OracleClient.OracleCommand("", (OracleClient.OracleConnection)GetConnection());
            ConnectionState Stat2 = ((OracleClient.OracleConnection)GetConnection()).State;
            Stat2.ToString();

            // rownum = 1 plays the role of TOP 1 on Oracle, with the same name-only filter.
            oraclecmdGetOption.CommandText = "select Value from options where name = :NameParam and rownum = 1";
            oraclecmdGetOption.Parameters.Add("NameParam", OracleClient.OracleType.VarChar).Value = aName ?? "";
            //send query
            OracleClient.OracleDataReader oracledrGetOption = null;
            try
            {
                oracledrGetOption = oraclecmdGetOption.ExecuteReader();
                if (oracledrGetOption.Read())
                    sValue = oracledrGetOption.GetString(0);

            }

            catch (SqlException sqlex)
            {
                throw sqlex;
            }


            finally
            {
                if (oracledrGetOption != null) oracledrGetOption.Close();

                oraclecmdGetOption.Dispose();


            }


            return sValue;
        }

        /// <summary>
        /// Reads from the in-memory options table instead of the database. It returns "" when that
        /// table has not been loaded or no row matches.
        /// </summary>
        static private string GetOption_FromCash(string aName)
        {
            string sValue = "";


         
            if (CashingData.m_Options == null) return sValue;
             // Single quotes are doubled for the DataTable filter expression, so a name such as
             // O'Brien becomes name = 'O''Brien' instead of breaking the expression.
             DataRow[] Dr = CashingData.m_Options.Select("name = '" + (aName ?? "").Replace("'", "''") + "'");
             if (Dr == null || Dr.Length == 0) return sValue;
            // A DBNull Value makes this cast throw InvalidCastException, which is not caught here.
            sValue = (string)Dr[0]["Value"];




            return sValue;
        }

        /// <summary>
        /// Same queries as GetOption(string), but defVal is returned when no row matches. A row
        /// that exists with an empty Value still returns "", not defVal.
        /// </summary>
        static private string GetOption(string aName, string defVal)
        {
            string sValue = "";
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
                SqlCommand sqlcmdGetOption = new SqlCommand("", (SqlConnection)GetConnection());
                ConnectionState Stat = ((SqlConnection)GetConnection()).State;
                Stat.ToString();

                sqlcmdGetOption.CommandType = CommandType.Text;

                sqlcmdGetOption.CommandText = "select TOP 1 [Value] from options where name = @Name";
                sqlcmdGetOption.Parameters.Add("@Name", SqlDbType.VarChar).Value = aName ?? "";
                //send query
                SqlDataReader sqldrGetOption = null;
                try
                {
                    sqldrGetOption = sqlcmdGetOption.ExecuteReader();
                    if (sqldrGetOption.Read())
                        sValue = sqldrGetOption.GetString(0);
                    else
                        sValue = defVal;

                }

                catch (SqlException sqlex)
                {
                    throw sqlex;
                }


                finally
                {
                    if (sqldrGetOption != null) sqldrGetOption.Close();

                    sqlcmdGetOption.Dispose();
                }


                return sValue;


            }

            OracleClient.OracleCommand oraclecmdGetOption = new OracleClient.OracleCommand("", (OracleClient.OracleConnection)GetConnection());
            ConnectionState Stat2 = ((OracleClient.OracleConnection)GetConnection()).State;
            Stat2.ToString();

            oraclecmdGetOption.CommandText = "select Value from options where name = :NameParam and rownum = 1";
            oraclecmdGetOption.Parameters.Add("NameParam", OracleClient.OracleType.VarChar).Value = aName ?? "";
            //send query
            OracleClient.OracleDataReader oracledrGetOption = null;
            try
            {
                oracledrGetOption = oraclecmdGetOption.ExecuteReader();
                if (oracledrGetOption.Read())
                    sValue = oracledrGetOption.GetString(0);
                else
                    sValue = defVal;
            }

            catch (SqlException sqlex)
            {
                throw sqlex;
            }


            finally
            {
                if (oracledrGetOption != null) oracledrGetOption.Close();

                oraclecmdGetOption.Dispose();


            }


            return sValue;
        }


        /// <summary>
        /// Cached counterpart of GetOption(string, string). defVal covers both an unloaded cache
        /// and a missing row.
        /// </summary>
        static private string GetOption_FromCash(string aName, string defVal)
        {

            if (CashingData.m_Options == null) return defVal;
            DataRow[] Dr = CashingData.m_Options.Select("name = '" + (aName ?? "").Replace("'", "''") + "'");
            if (Dr == null || Dr.Length == 0) return defVal;
            return (string)Dr[0]["Value"];

           
        }



        /// <summary>
        /// Each typed Save method turns its value into text and passes it to SaveOption. Any
        /// failure arrives as an exception rather than a false result.
        /// </summary>
        static public bool SaveInt(int avalue, string OptionName)
        {

            string strValue = avalue.ToString();
            return SaveOption(OptionName, strValue);
        }
        static public bool SaveGUID(System.Guid avalue, string OptionName)
        {

            string strValue = avalue.ToString();
            return SaveOption(OptionName, strValue);
        }
        static public bool SaveString(string avalue, string OptionName)
        {

            return SaveOption(OptionName, avalue);
        }
        /// <summary>
        /// ToString uses the current culture, and Getdouble parses with the current culture too.
        /// Under a comma-decimal culture, 1.5 is stored as "1,5", and it reads back correctly only
        /// while that culture is in effect.
        /// </summary>
        static public bool Savedouble(double avalue, string OptionName)
        {

            string strValue = avalue.ToString();

            return SaveOption(OptionName, strValue);
        }
        /// <summary>
        /// Stores "True" or "False", which Convert.ToBoolean in the Get methods parses.
        /// </summary>
        static public bool SaveBool(bool avalue, string OptionName)
        {

            string strValue = avalue.ToString();
            return SaveOption(OptionName, strValue);


        }
        
        #endregion

        #region GetOption



        /// <summary>
        /// Always written as two-digit day, two-digit month and four-digit year, separated by
        /// dashes and formatted with the ar-SY culture. GetDate and GetDate_FromCash parse with
        /// that same culture.
        /// </summary>
        static public bool SaveDate(System.DateTime avalue, string OptionName)
        {
            System.IFormatProvider format = new System.Globalization.CultureInfo("ar-SY", true);
            string strValue = avalue.ToString("dd-MM-yyyy", format);
            return SaveOption(OptionName, strValue);
        }
        /// <summary>
        /// A missing option gives "", and Convert.ToInt32("") throws FormatException, so the result
        /// is 0. Non-numeric text also gives 0.
        /// </summary>
        static public int GetInt(string OptionName)
        {

            string sValue = GetOption(OptionName);
            try
            {
                return Convert.ToInt32(sValue);
            }
            catch
            {
                return 0;
            }

        }


        /// <summary>
        /// DefVal is used only when no row exists. A stored value that is not an integer gives 0,
        /// not DefVal.
        /// </summary>
        static public int GetInt(string OptionName, int DefVal)
        {
            string sValue = GetOption(OptionName, DefVal.ToString());
            try
            {
                return Convert.ToInt32(sValue);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Same rules as GetInt(string, int), read from the cached table.
        /// </summary>
        static public int GetInt_FromCash(string OptionName, int DefVal)
        {
            string sValue = GetOption_FromCash(OptionName, DefVal.ToString());
            try
            {
                return Convert.ToInt32(sValue);
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// A missing row yields DefVal's text, which parses back to DefVal. TryParse does not throw
        /// and sets id to Guid.Empty on failure, so a stored value that is not a GUID gives
        /// Guid.Empty, not DefVal.
        /// </summary>
        static public System.Guid GetGUID(string OptionName, System.Guid DefVal)
        {
            string sValue = GetOption(OptionName, DefVal.ToString());
            System.Guid id = System.Guid.Empty;
            
            try
            {
                 System.Guid.TryParse(sValue, out id);
                 
            }
            catch
            {
                id = System.Guid.Empty;
            }
            return id;
        }


        /// <summary>
        /// Returns "" when the option is not stored.
        /// </summary>
        static public string GetString(string OptionName)
        {
            return GetOption(OptionName);
        }

        static public string GetString_FromCash(string OptionName)
        {
            return GetOption_FromCash(OptionName);
        }


        /// <summary>
        /// A missing option or unparsable text gives 0. Parsing uses the current culture, which
        /// matches Savedouble only when the culture is unchanged.
        /// </summary>
        static public double Getdouble(string OptionName)
        {
            string sValue = GetOption(OptionName);
            try
            {
                return Convert.ToDouble(sValue);
            }
            catch
            {
                return 0;
            }
        }






        /// <summary>
        /// Parses with the ar-SY culture used by SaveDate. An empty or unparsable value falls back
        /// to the fixed DateTime built in the catch.
        /// </summary>
        static public System.DateTime GetDate(string OptionName)
        {
            string strValue = GetOption(OptionName);
            System.DateTime dtValue;
            try
            {
                System.IFormatProvider format = new System.Globalization.CultureInfo("ar-SY", true);
                dtValue = DateTime.Parse(strValue, format, DateTimeStyles.AssumeLocal);

            }
            catch
            {
                dtValue = new System.DateTime(1980, 1, 1);
            }

            return dtValue;
        }


        /// <summary>
        /// Same parsing and fallback as GetDate, read from the cached table.
        /// </summary>
        static public System.DateTime GetDate_FromCash(string OptionName)
        {
            string strValue = GetOption_FromCash(OptionName);
            System.DateTime dtValue;
            try
            {
                System.IFormatProvider format = new System.Globalization.CultureInfo("ar-SY", true);
                dtValue = DateTime.Parse(strValue, format, DateTimeStyles.AssumeLocal);

            }
            catch
            {
                dtValue = new System.DateTime(1980, 1, 1);
            }

            return dtValue;
        }



        /// <summary>
        /// An empty value, which includes a missing row, returns DefaultValue and writes it to the
        /// database so later reads find a row. Text that is not a boolean gives false, not
        /// DefaultValue. If that save throws, the catch also returns false.
        /// </summary>
        static public bool GetBool(string OptionName, bool DefaultValue)
        {
            string strValue = GetOption(OptionName);
            bool bValue;
            try
            {
                if (strValue != "")
                {
                    bValue = Convert.ToBoolean(strValue);
                }
                else
                {
                    bValue = DefaultValue;
                    SaveOption(OptionName, DefaultValue.ToString());
                }

            }
            catch
            {
                bValue = false;
            }

            return bValue;
        }


        /// <summary>
        /// Reads from the cache, but on a miss it saves the default to the database. This method
        /// does not add the row to the cached table, so each later cached read of the same name
        /// saves again until the cached table is replaced.
        /// </summary>
        static public bool GetBool_FromCash(string OptionName, bool DefaultValue)
        {
            string strValue = GetOption_FromCash(OptionName);
            bool bValue;
            try
            {
                if (strValue != "")
                {
                    bValue = Convert.ToBoolean(strValue);
                }
                else
                {
                    bValue = DefaultValue;
                    SaveOption(OptionName, DefaultValue.ToString());
                }

            }
            catch
            {
                bValue = false;
            }

            return bValue;
        }

        /// <summary>
        /// An empty or non-boolean value makes Convert.ToBoolean throw, so the result is false.
        /// Nothing is written back.
        /// </summary>
        static public bool GetBool(string OptionName)
        {
            string strValue = GetOption(OptionName);

            try
            {
                return Convert.ToBoolean(strValue);
            }
            catch (Exception ex)
            {
                return false;
            }
            
           
        }

        /// <summary>
        /// Same rule as GetBool(string), read from the cached table. A cache that has not been
        /// loaded also gives false.
        /// </summary>
        static public bool GetBool_FromCash(string OptionName)
        {
            string strValue = GetOption_FromCash(OptionName);

            try
            {
                return Convert.ToBoolean(strValue);
            }
            catch (Exception ex)
            {
                return false;
            }


        }
        #endregion
    }
}
