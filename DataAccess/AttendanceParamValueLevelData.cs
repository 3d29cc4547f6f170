/*
 * Loads and saves the value levels of one attendance parameter under one calc template, on SQL
 * Server only. On Oracle, GetParamLevels returns an empty array, GetParamLevelsschema returns null
 * and WriteParamLevels does nothing. Each level is a ParamLevelNode whose ParentGUID points at an
 * AttParamCalcTemplate row, and WriteParamLevels works on the levels stored under one such parent.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;

using System.Data.Common;
using System.Globalization;
namespace DataAccess
{
	public class AttendanceParamValueLevelDataclass:BaseClass
	{


		/// <summary>
		/// Joins ParamValueLevels to the AttParamCalcTemplate row for the given parameter and
		/// template and returns one node per level, ordered by FromValue. Each number is parsed
		/// from its string form with the current culture.
		/// </summary>
		public static ParamLevelNode[] GetParamLevels(Guid  g , Guid CalcTemplateGUID)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				System.Data.DataSet ds = new DataSet("Levelds");
				string strSQL = "SELECT L.*"+ "FROM paramvaluelevels AS L INNER JOIN AttParamCalcTemplate AS apct ON apct.GUID = L.ParentGUID" + " INNER JOIN CalcTemplate AS ct ON ct.GUID = apct.CalcTemplateGUID INNER JOIN AttendanceParam AS ap on ap.GUID = apct.AttParamGUID" + " where ap.GUID = '" + g.ToString() + "' AND ct.GUID = '" + CalcTemplateGUID.ToString()  + "' ORDER BY FromValue";
				SqlCommand com= new SqlCommand(strSQL,(SqlConnection)BaseClass.GetConnection());
				com.CommandType=CommandType.Text;

				SqlDataAdapter sda = new SqlDataAdapter();
				sda.SelectCommand=com;

				sda.Fill(ds,"ParamValueLevels");
				if(ds.Tables.Count> 0)
				{
					//create ParamValueLevels object
					ParamLevelNode[] PLN=new ParamLevelNode[ds.Tables["ParamValueLevels"].Rows.Count];
					int i=0;
					foreach(DataRow dr in ds.Tables["ParamValueLevels"].Rows)
					{
						PLN[i] = new ParamLevelNode();
						PLN[i].GUID=new Guid(dr["GUID"].ToString());
						PLN[i].ParentGUID=new Guid(dr["ParentGUID"].ToString());
						PLN[i].FromValue=float.Parse(dr["FromValue"].ToString());
						PLN[i].ToValue=float.Parse(dr["ToValue"].ToString());
						PLN[i].Value=float.Parse(dr["Value"].ToString());
						i++;
					}
					return PLN;
				}
			}
			return new ParamLevelNode[0];
		}
		/// <summary>
		/// Builds an empty ParamValueLevels table with three columns; since they are given no type,
		/// they hold strings.
		/// </summary>
		public static DataTable GetParamLevelsschema()
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				System.Data.DataTable dtODT =  new DataTable("ParamValueLevels");
		
				System.Data.DataColumn dc1 = new DataColumn("FromValue");
				System.Data.DataColumn dc2 = new DataColumn("Tovalue");
				System.Data.DataColumn dc3 = new DataColumn("Value");
				dtODT.Columns.AddRange(new DataColumn[] {dc1,dc2,dc3});
				
				return dtODT;
			}
			return null;
		}
		
		/// <summary>
		/// Replaces all levels under the parent GUID: it deletes them first, then inserts the array
		/// in a single batch, both in one transaction that a failure rolls back.
		/// </summary>
		public static void WriteParamLevels(Guid g, ParamLevelNode[] PLNC)
		{
			if(m_DataType == DataBaseType.SQLServer)
			{
				//remove Levels
				string strSQL = "Delete from ParamValueLevels where ParentGUID='" + g.ToString() + "'";
				// The delete matches g against ParentGUID, which GetParamLevels joins to
				// AttParamCalcTemplate.GUID, so g here is that row's GUID rather than the
				// attendance-parameter GUID that GetParamLevels takes.
				SqlTransaction tr=((SqlConnection)BaseClass.GetConnection()).BeginTransaction();
				SqlCommand comnremove= new SqlCommand(strSQL,(SqlConnection)BaseClass.GetConnection(),tr);
				comnremove.CommandType=CommandType.Text;
				try
				{
					comnremove.ExecuteNonQuery();
				}
				catch(Exception e)
				{
					tr.Rollback();
					throw e;
				}
				//insert new rows
				string strInsert="";
				foreach(ParamLevelNode r in PLNC)
				{
					// The float values are formatted with the invariant culture, so a comma decimal
					// separator cannot split one value into two.
					strInsert += "insert into ParamValueLevels values('" + r.GUID.ToString() + "','" + r.ParentGUID.ToString() +"'," + r.FromValue.ToString(CultureInfo.InvariantCulture) + "," + r.ToValue.ToString(CultureInfo.InvariantCulture) + "," + r.Value.ToString(CultureInfo.InvariantCulture) +") \n";
	
				}
				SqlCommand comn= new SqlCommand(strInsert,(SqlConnection)BaseClass.GetConnection(),tr);
				comn.CommandType=CommandType.Text;
				try
				{
					// With an empty array no insert runs, but the delete is still committed,
					// leaving the parent with no levels.
					if(strInsert !="")
					comn.ExecuteNonQuery();
					tr.Commit();
				}
				catch(Exception e)
				{
					tr.Rollback();
					throw e;
				}
			}
		}
	}

	/// <summary>
	/// One ParamValueLevels row; the insert writes these fields in declaration order as positional
	/// column values.
	/// </summary>
	public class ParamLevelNode
	{
		public Guid GUID;
		public Guid ParentGUID;
		public float FromValue;
		public float ToValue;
		public float Value;
	}
}
