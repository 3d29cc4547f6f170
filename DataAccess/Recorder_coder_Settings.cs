/*
 * Holds recorder device options, mostly as text with defaults, and a static update that writes a
 * settings string into the Recorder row whose GUID matches.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace DataAccess
{
    public class Recorder_coder_Settings:BaseClass
    {
        public bool  optSerialDevice;
        public bool optNetworkDevice=true;
        public string txtTelNumber="801";
        public string txtWaitDialTime="20";
        public bool chkUDPFlag;
        public bool chkUsingModem;
        public bool optUSBDevice;
        public string cmbComPort;
        public string txtDeviceName="FingerKeeper";
        public string txtIPAddress="192.168.0.9";
        public string txtPortNo="5005";
        public string txtPassword="0";
        public string txtTimeOut="5000";
        public int PROTOCOL=1;
        public string starts="1";
        public string cmbCommBaudRate;

     
        /// <summary>
        /// Returns true whether or not a row matched, because the ExecuteNonQuery count is ignored;
        /// database errors propagate as exceptions.
        /// </summary>
        public static bool UpdateRecorders(Guid GUID, string setting)
        {
            System.Data.SqlClient.SqlCommand Cmd = new System.Data.SqlClient.SqlCommand("", (System.Data.SqlClient.SqlConnection)GetConnection());
            Cmd.CommandType = System.Data.CommandType.Text;
            Cmd.CommandText ="UPDATE Recorder Set Setting = @Setting where GUID = @GUID";
            // A null setting is stored as an empty string rather than passed as a null parameter.
            Cmd.Parameters.AddWithValue("@Setting", setting ?? string.Empty);
            // The GUID is compared as its string form, so the stored column must use the same
            // format.
            Cmd.Parameters.AddWithValue("@GUID", GUID.ToString());
            Cmd.ExecuteNonQuery();
           
            return true;
        }
    }
}
