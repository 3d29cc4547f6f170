/*
 * Holds connection settings for a networked attendance device and converts them to and from one
 * tab-separated line ordered as IP address, port, key, model, device number.
 */
using System;

namespace DataAccess
{
    public class Recorder_FTA_Settings
    {
        public long m_Key;
        public string m_IpAddress= "192.168.1.201";
        public int m_Port= 4370;
        public int m_DevNum= 1;
        public string m_Model="";
        public bool loadFromString(string str)
        {
            string[] fields = str.Split('\t');
            if (fields != null)
            {
                if (fields.Length >= 1)//IP地址
                {
                    m_IpAddress = fields[0];
                }
                if (fields.Length >= 2)//端口号
                {
                    m_Port = int.Parse(fields[1]);
                }
                if (fields.Length >= 3)//通讯密码
                {
                    m_Key = long.Parse(fields[2]);
                }
                if (fields.Length >= 4)//考勤机型号
                {
                    m_Model = fields[3];
                }
                if (fields.Length >= 5)//考勤机号码
                {
                    m_DevNum = int.Parse(fields[4]);
                }
            }
            else
            {
                m_IpAddress = "0.0.0.0";
                m_Port = 0;
                m_Key = 0;
                m_Model = "";
                m_DevNum = 0;
            }
            return true;
        }
        /// <summary>
        /// Fields are written in the order loadFromString reads them, so the line parses back.
        /// </summary>
        public override String ToString()
        {
            return "" + m_IpAddress + "\t" + m_Port.ToString() + "\t" + m_Key.ToString() + "\t" + m_Model + "\t" + m_DevNum.ToString();
        }
    }
}
