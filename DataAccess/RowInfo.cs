/*
 * Holds one row's data in public mutable fields. Each non-default constructor sets only its own
 * group (GUID and name, date, or value), and the other fields keep their defaults.
 */
using System;

namespace DataAccess
{
    public class RowInfo
    {
        /// <summary>
        /// No constructor sets this field.
        /// </summary>
        public Guid RowGUID = Guid.Empty;
        public Guid m_GUID = Guid.Empty;
        

        public DateTime Date = DateTime.MinValue;        

        
        public string m_Name = "";

        public RowInfo()
        {

        }
        public RowInfo(Guid guid, string name)
        {
            this.m_GUID = guid;
            this.m_Name = name;
        }
        public RowInfo(DateTime date)
        {
            this.Date = date;
        }
        public RowInfo(double value)
        {
            this.Value = value;
        }
        public double Value;
    }
}
