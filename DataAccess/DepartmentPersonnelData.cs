/*
 * Writes one department-personnel row to the database. On SQL Server the row's values go unchanged
 * to an update-or-insert stored procedure. On any other data type the method issues its own SQL:
 * it computes the next num, checks whether the GUID already exists, then runs an update or an
 * insert on the same command object.
 */
using System;
using System.Data;
using System.Data.SqlClient;//SQL Server .NET Data Provider
using System.Data.OracleClient;//Oracle Data Provider

namespace DataAccess
{
	/// <summary>
	/// Summary description for DepartmentPersonnelData.
	/// </summary>
	public class DepartmentPersonnelData:BaseClass
	{
		#region "FieldsName"
		public class FieldsName
		{
			public static string GUID  = DbConst.Fields.FldGUID;
			public static string DepartmentGUID   = DbConst.Fields.FldDepartmentGUID;
			public static string JobGUID          = DbConst.Fields.FldJobGUID;
			public static string CertificateGUID  = DbConst.Fields.FldCertificateGUID;
			public static string Personnel        =DbConst.Fields.Fldpersonnel;
			public static string SpecializationGUID = DbConst.Fields.FldSpecializationGUID;
			
		}
		#endregion
	
		public DepartmentPersonnelData()
		{
		}
	
		public static void UpdateInsertDepartmentPersonnel(DataRow r)		
		{
			switch(m_DataType)
			{
				case BaseClass.DataBaseType.SQLServer:					
			{
				

				SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcDeptPersonnel_UpdateInsert,(SqlConnection ) GetConnection());
			
				cmd.CommandType = CommandType.StoredProcedure;
			
				// Values are passed as stored in the row, so a DBNull field is sent as NULL
				// without conversion.
				cmd.Parameters.Add(DbConst.Param.GUID,System.Data.SqlDbType.UniqueIdentifier).Value = r[FieldsName.GUID];
				cmd.Parameters.Add(DbConst.Param.DepartmentGUID,System.Data.SqlDbType.UniqueIdentifier).Value = r[FieldsName.DepartmentGUID];
				cmd.Parameters.Add(DbConst.Param.JobGUID,System.Data.SqlDbType.UniqueIdentifier).Value = r[FieldsName.JobGUID];
				cmd.Parameters.Add(DbConst.Param.CertificateGUID,System.Data.SqlDbType.UniqueIdentifier).Value = r[FieldsName.CertificateGUID];
				cmd.Parameters.Add(DbConst.Param.SpecializationGUID,System.Data.SqlDbType.UniqueIdentifier).Value = r[FieldsName.SpecializationGUID];
				cmd.Parameters.Add(DbConst.Param.Personnel,System.Data.SqlDbType.Int).Value = r[FieldsName.Personnel];
					
			
				try
				{
					cmd.ExecuteNonQuery();			
				}
				catch (SqlException SE)
				{
					throw SE;				
				}
				finally
				{
					cmd.Dispose();
				}
			}
			break;
			default:
				{
					OracleCommand orc = new OracleCommand("",(OracleConnection)GetConnection());
					int num=1;
					try
					{
						// nvl makes the first num 1 on an empty table; otherwise it is one above
						// the largest, e.g. existing nums 1, 2 and 5 give 6.
						orc.CommandText="select nvl(max(num)+1,1) from DepartmentPersonnel";
						
						OracleDataReader odr = orc.ExecuteReader();
						if(odr.Read())
						{
							if(odr.GetValue(0)!=null)
								num=odr.GetInt32(0);	

							odr.Close();
						}

						orc.CommandText="select guid from  DepartmentPersonnel where guid=:guid";
						// GUIDs are sent as strings from GetOracleString here, not as raw bytes as
						// in DepartmentData.
						orc.Parameters.Add("guid",System.Data.OracleClient.OracleType.VarChar).Value = GetOracleString((Guid)r[FieldsName.GUID]);
						
						odr = orc.ExecuteReader();
						bool exists = odr.Read() && odr.IsDBNull(0)==false;
						odr.Close();

						// The command object is reused, so the parameter from the existence check
						// is cleared before the write parameters are added.
						orc.Parameters.Clear();
						if(exists)
						{
							// An update also sets num to the freshly computed value, so an
							// existing row moves to the end of the numbering.
							orc.CommandText="update  DepartmentPersonnel set DepartmentGUID=:DepartmentGUID,num=:num,JobGUID=:JobGUID,CertificateGUID=:CertificateGUID"+
								",Personnel=:Personnel,SpecializationGUID=:SpecializationGUID"+
								" where guid=:guid";
						}
						else
						{
							// The values are given without a column list, so they are matched to
							// the table's columns by position.
							orc.CommandText="insert into  DepartmentPersonnel values(:guid,:DepartmentGUID,:num,"+
								":JobGUID,:CertificateGUID,:Personnel,:SpecializationGUID)";	
						}
						orc.Parameters.Add("guid",System.Data.OracleClient.OracleType.VarChar).Value = GetOracleString((Guid)r[FieldsName.GUID]);
						// Each GUID field is cast to Guid, so on this path all five must be set; a
						// DBNull field throws InvalidCastException.
						orc.Parameters.Add("DepartmentGUID",System.Data.OracleClient.OracleType.VarChar).Value = GetOracleString((Guid)r[FieldsName.DepartmentGUID]);
						orc.Parameters.Add("num",System.Data.OracleClient.OracleType.Number).Value = num;
						orc.Parameters.Add("JobGUID",System.Data.OracleClient.OracleType.VarChar).Value = GetOracleString((Guid)r[FieldsName.JobGUID]);
						orc.Parameters.Add("CertificateGUID",System.Data.OracleClient.OracleType.VarChar).Value = GetOracleString((Guid)r[FieldsName.CertificateGUID]);
						orc.Parameters.Add("Personnel",System.Data.OracleClient.OracleType.Number).Value = r[FieldsName.Personnel];
						orc.Parameters.Add("SpecializationGUID",System.Data.OracleClient.OracleType.VarChar).Value = GetOracleString((Guid)r[FieldsName.SpecializationGUID]);
						orc.ExecuteNonQuery();

					}
					catch(OracleException ORE)
					{
						throw ORE;
					}
					finally
					{
						orc.Dispose();
					}

				}
				break;
			}
		}


	}
}
