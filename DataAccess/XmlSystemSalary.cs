/*
 * Loads salary reference data from XML files. Each file is read into a DataSet, and each row of
 * its tables is passed to the Degree, Certificate or DegreeSalary upsert chosen by table name.
 * File paths come from GetInitDataPath.
 */
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Microsoft.Win32;

namespace DataAccess
{
    public class XmlSystemSalary : BaseClass
    {
        static string FolderInitData = "InitData";

        /// <summary>
        /// Uses the data-script folder from WindowsReg when that call returns a path, and otherwise
        /// Datascript under the application's startup folder. Either way the file sits in its
        /// InitData subfolder.
        /// </summary>
        private static string GetInitDataPath(string XmlName)
        {
            string path = "";
            path = WindowsReg.GetDataScriptPath();

            if (path == null)
                path = System.IO.Path.Combine(Application.StartupPath, "Datascript", FolderInitData, XmlName);
            else
            {
                path = System.IO.Path.Combine(path, FolderInitData, XmlName);
            }

            return path;
        }


        /// <summary>
        /// Insert Xml data into DataBase
        /// </summary>
        public static void InitializeDataBase()
        {
            string[] XmlFiles = new string[] { "syria" };
            for (int i = 0; i < XmlFiles.Length; i++)
            {
                DataSet dsInit = new DataSet();
                dsInit.ReadXml(XmlSystemSalary.GetInitDataPath(XmlFiles[i] + ".xml"));
                // Table index 0 is skipped, so only the second and later tables of each file are
                // saved.
                for (int iTabCnt = 1; iTabCnt < dsInit.Tables.Count; iTabCnt++)
                {
                    for (int iRowCnt = 0; iRowCnt < dsInit.Tables[iTabCnt].Rows.Count; iRowCnt++)
                    {
                        XmlSystemSalary.SaveData(dsInit.Tables[iTabCnt].Rows[iRowCnt], dsInit.Tables[iTabCnt].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Table names matched by none of these exact, case-sensitive checks are ignored without
        /// error.
        /// </summary>
        public static void SaveData(DataRow dr, string TableName)
        {
            if (TableName == "Degree")
            {
                Degree.UpdateInsertDegree(dr);
            }
            if (TableName == "Certificate")
            {
                Certificate.UpdateInsertCertificate(dr);
            }
            if (TableName == "DegreeSalary")
            {
                DegreeSalary.UpdateInsertDegreeSalary(dr);
            }

        }

        public XmlSystemSalary()
        {

        }


    }
}
