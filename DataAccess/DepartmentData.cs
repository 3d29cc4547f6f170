/*
 * Reads and writes the department hierarchy for SQL Server or Oracle. GetTableSchema defines the
 * in-memory table that GetTable and the Oracle branch of GetDepartmentsList fill from an
 * OracleDataReader, turning raw GUID bytes into Guid values; the SQL Server branch lets a data
 * adapter build the table instead. UpdateInsertCard writes the first row of that table inside a
 * transaction. The static lookups GetDepartmentList, DepName, DepGuid and fDepname run plain SQL
 * Server queries that return names or GUIDs, with DepartmentNode and DepartmentNodeCollection
 * carrying the name-and-GUID pairs.
 */
using System;
using System.Data;
using System.Data.SqlClient;//SQL Server .NET Data Provider
using System.Data.OracleClient;//Oracle Data Provider
using System.Collections;
namespace DataAccess
{
	/// <summary>
	/// Summary description for DepartmentData.
	/// </summary>
	public class DepartmentData : BaseClass
	{
	    #region "Class FieldNames"
		/// <summary>
		/// Column names for department rows, each taken from DbConst.Fields.
		/// </summary>
		public class FieldNames
		{
			public static string GUID               = DbConst.Fields.FldGUID;
			public static string Number             = DbConst.Fields.FldNumber;
			public static string ParentGUID         = DbConst.Fields.FldParentGUID;
			public static string Name               = DbConst.Fields.FldName;
			public static string LatinName         	= DbConst.Fields.FldLatinName;
			public static string Code         		= DbConst.Fields.FldCode;
		}
		#endregion
		#region "ClassTable"
		
		public static DataTable GetTableSchema()
		{
			DataTable table;
			DataColumn col;

			// The table name matches the one GetDepartmentsList and UpdateInsertCard use, so a
			// DataSet built on this schema can be handed back to UpdateInsertCard.
			table = new DataTable(DbConst.Tables.DepartmentHeerarchy);

			col = new DataColumn("GUID", System.Type.GetType("System.Guid"));
			table.Columns.Add(col);

			col = new DataColumn("ParentGUID", System.Type.GetType("System.Guid"));
			table.Columns.Add(col);

			
			col = new DataColumn("Number", System.Type.GetType("System.Int32"));
			table.Columns.Add(col);

			col = new DataColumn("Name", System.Type.GetType("System.String"));
			table.Columns.Add(col);

			col = new DataColumn("LatinName", System.Type.GetType("System.String"));
			table.Columns.Add(col);

			col = new DataColumn("Code", System.Type.GetType("System.String"));
			table.Columns.Add(col);
			// CodeName and LenCode are filled only by the Oracle branch of GetDepartmentsList;
			// GetTable leaves them DBNull.
			col = new DataColumn("CodeName", System.Type.GetType("System.String"));
			table.Columns.Add(col);
			col = new DataColumn("LenCode", System.Type.GetType("System.Int32"));
			table.Columns.Add(col);


			return table;
		}
		public static DataTable GetTable( OracleDataReader odr)
		{
			DataTable table=GetTableSchema();
			while (odr.Read())
			{
				DataRow r = table.NewRow();
				// Oracle returns GUIDs as raw bytes; the Guid(byte[]) constructor needs exactly 16
				// bytes and throws otherwise, and a NULL column fails the byte[] cast.
				r["GUID"] = new Guid((byte[])odr["GUID"]); 
				r["ParentGUID"] = new Guid((byte[])odr["ParentGUID"]);
				// The reader's Num column fills the Number column.
				r["Number"] = odr["Num"];
				r["Name"] = odr["Name"]; 
				r["LatinName"] = odr["LatinName"];
				r["Code"] = odr["Code"]; 
				
				table.Rows.Add(r);
			}
			return table;
		}
		#endregion
		#region "ClassListFunctions"
		public class DepartmentNode
		{
			public string Name = "";
			public Guid guid = Guid.Empty;
			
		}

		/// <summary>
		/// A typed list over CollectionBase: AddNode and RemoveNode work on the inner list, and the
		/// indexer casts items back to DepartmentNode.
		/// </summary>
		public class DepartmentNodeCollection : System.Collections.CollectionBase
		{
			// The CollectionBase class does most of the work for us
			// We just have to add or remove nodes	

			public DepartmentNodeCollection() : base()
			{
			}

			
			public void AddNode(DepartmentNode m_Node)
			{
				// Add a new Node to the collection
				base.List.Add(m_Node);
			}

			public void RemoveNode(DepartmentNode m_Node)
			{
				// Remove a Node from the collection
				base.List.Remove(m_Node);
			}
				
			public DepartmentNode this[int nodeIndex]
			{
				// return a node that is specified by the index
				get
				{
					// The cast throws InvalidCastException if another kind of object was stored
					// through the untyped IList interface.
					return (DepartmentNode)base.List[nodeIndex];
				}
				set
				{
					base.List[nodeIndex] = value;
				}
			}
				
		}
		#endregion
		public DepartmentData()
		{

		}

		public DataSet GetDepartmentsList()
		{
			DataSet ds = new DataSet();
			switch(m_DataType)
			{
				case BaseClass.DataBaseType.SQLServer:					
			{
				SqlConnection cnn= (SqlConnection) GetConnection();	
				SqlDataAdapter da = new SqlDataAdapter();
				da.SelectCommand = new SqlCommand(DbConst.StoredProcedure.prcDepartment_GetListForTree,cnn);
				da.SelectCommand.CommandType = CommandType.StoredProcedure;
				// The current user's flag and admin bit go to the stored procedure as @UserFlag
				// and @IsAdmin; GetCurrentUserInfo is called once for each.
				da.SelectCommand.Parameters.Add("@UserFlag",			System.Data.SqlDbType.BigInt).Value	= GetCurrentUserInfo().m_Flag;
				da.SelectCommand.Parameters.Add("@IsAdmin",			System.Data.SqlDbType.Bit).Value	= GetCurrentUserInfo().m_AllRec;
			
				// The adapter creates the table under the DepartmentHeerarchy name with the
				// columns the procedure returns, not those of GetTableSchema.
				da.Fill(ds, DbConst.Tables.DepartmentHeerarchy);
				return ds;
			}
			// Every data type other than SQL Server takes the Oracle path.
			default:
				{
					OracleConnection cnn= (OracleConnection) GetConnection();	
					OracleCommand cmd = new OracleCommand(DbConst.StoredProcedure.prcDepartment_GetListForTree,cnn);
					cmd.CommandType =CommandType.StoredProcedure;
					// The procedure hands its rows back through an output cursor parameter named
					// Result, which ExecuteReader reads as the result set.
					cmd.Parameters.Add("Result",System.Data.OracleClient.OracleType.Cursor).Direction  = ParameterDirection.Output;
					OracleDataReader odr = cmd.ExecuteReader();
					DataTable dt= GetTableSchema();
				
					while(odr.Read())
					{
						DataRow DR = dt.NewRow();
						DR["GUID"]= new Guid((byte[])odr["GUID"]);
						DR["ParentGUID"] =new Guid ((byte[])odr["ParentGUID"]);
						DR["Number"] =odr["Num"];
						DR["Name"] = odr["Name"];
						DR["LatinName"] = odr["LatinName"];
						DR["Code"] = odr["Code"];
						DR["CodeName"] = odr["CodeName"];
						DR["LenCode"] = odr["LenCode"];
						
						dt.Rows.Add(DR);

					}
					odr.Close();
					ds.Tables.Add(dt);
					return ds;
				}

			}
	
		}
		public Guid UpdateInsertCard(DataSet ds)
		{
			Guid g;
			switch(m_DataType)
			{
				case BaseClass.DataBaseType.SQLServer:					
			{
				// Only the first row of the DepartmentHeerarchy table is saved; an empty table
				// throws IndexOutOfRangeException before anything is sent.
				DataRow DR=ds.Tables[DbConst.Tables.DepartmentHeerarchy].Rows[0];
				SqlConnection cnn= (SqlConnection) GetConnection(); 
				SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcDepartment_UpdateInsert,cnn);
				cmd.CommandType = CommandType.StoredProcedure;
			
				cmd.Parameters.Add(DbConst.Param.GUID,System.Data.SqlDbType.UniqueIdentifier).Value = DR[DbConst.Fields.FldGUID];
				cmd.Parameters.Add(DbConst.Param.ParentGUID,System.Data.SqlDbType.UniqueIdentifier).Value = DR[DbConst.Fields.FldParentGUID];
				cmd.Parameters.Add(DbConst.Param.Number,System.Data.SqlDbType.Int).Value = DR[DbConst.Fields.FldNumber];
				cmd.Parameters.Add(DbConst.Param.Name,System.Data.SqlDbType.VarChar).Value = DR[DbConst.Fields.FldName];
				cmd.Parameters.Add(DbConst.Param.LatinName,System.Data.SqlDbType.VarChar).Value = DR[DbConst.Fields.FldLatinName];
				cmd.Parameters.Add(DbConst.Param.Code,System.Data.SqlDbType.VarChar).Value = DR[DbConst.Fields.FldCode];

				// The command has to be enlisted in the transaction, because SqlCommand refuses to
				// run on a connection with a pending local transaction otherwise.
				SqlTransaction tr= cnn.BeginTransaction(IsolationLevel.ReadCommitted,DbConst.Trans.UpdateInsertDepartment);
				cmd.Transaction=tr;
				try
				{
					cmd.ExecuteNonQuery();
					tr.Commit();
					g = (Guid)DR[DbConst.Fields.FldGUID];
				}
				catch(Exception Ex)
				{
					// Any failure while executing or committing rolls back and yields Guid.Empty
					// instead of throwing, so callers test the result: the row's GUID on success,
					// Guid.Empty on failure.
					string s =Ex.Message;
					tr.Rollback(DbConst.Trans.UpdateInsertDepartment);
					g = Guid.Empty;
					
				}
				return g;
			}
			default:
				{
					DataRow DR=ds.Tables[DbConst.Tables.DepartmentHeerarchy].Rows[0];
					OracleConnection cnn= (OracleConnection) GetConnection(); 
					OracleCommand cmd = new OracleCommand(DbConst.StoredProcedure.prcDepartment_UpdateInsert,cnn);
					cmd.CommandType = CommandType.StoredProcedure;
			
					
									
					// The Oracle side stores GUIDs as raw 16-byte values from ToByteArray, the
					// same form GetDepartmentsList turns back into Guid; the casts throw if the
					// GUID columns are DBNull.
					cmd.Parameters.Add("GUIDParam",System.Data.OracleClient.OracleType.Raw).Value = ((Guid) DR[DbConst.Fields.FldGUID]).ToByteArray();
					cmd.Parameters.Add("ParentGUIDParam",System.Data.OracleClient.OracleType.Raw).Value = ((Guid) DR[DbConst.Fields.FldParentGUID]).ToByteArray();
					cmd.Parameters.Add("NumParam",System.Data.OracleClient.OracleType.Number).Value = DR[DbConst.Fields.FldNumber];
					cmd.Parameters.Add("NameParam",System.Data.OracleClient.OracleType.VarChar).Value = DR[DbConst.Fields.FldName];
					cmd.Parameters.Add("LatinNameParam",System.Data.OracleClient.OracleType.VarChar).Value = DR[DbConst.Fields.FldLatinName];
					cmd.Parameters.Add("CodeParam",System.Data.OracleClient.OracleType.VarChar).Value = DR[DbConst.Fields.FldCode];
					OracleTransaction tr= cnn.BeginTransaction();
					cmd.Transaction=tr;
					try
					{
					
					
					
						cmd.ExecuteNonQuery();
						tr.Commit();
						g = (Guid)DR[DbConst.Fields.FldGUID];
					}
					catch(Exception Ex)
					{
						string s =Ex.Message;
						tr.Rollback();
						g = Guid.Empty;
					}
					return g;
				}

			}
		}
		public DataSet GetCard(Guid g)
		{
			return DbTools.GetRec(DbConst.Tables.DepartmentHeerarchy,g);
		}

		public bool DeleteCard(Guid g)
		{
			// Returns true on success and otherwise lets the exception propagate, so it never
			// returns false.
			try
			{
				DbTools.DeleteRec(DbConst.Tables.DepartmentHeerarchy,g);
			}

			catch (Exception ex)
			{
				throw ex;
			}
			return true;
		}
		public static DepartmentNodeCollection GetDepartmentList()
		{

			DepartmentNodeCollection dNodeCollection=new DepartmentNodeCollection();
			SqlCommand cmd = new SqlCommand("",(SqlConnection ) GetConnection());
			cmd.CommandType = CommandType.Text;
			// This query runs on SQL Server regardless of m_DataType; nodes come out in the order
			// of the number column.
			cmd.CommandText = " SELECT Guid,Name FROM DepartmentHierarchy ORDER BY number ";
			
			try
			{
				SqlDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					DepartmentNode dnode= new DepartmentNode();
					// Column indexes follow the select list, 0 for Guid and 1 for Name; a NULL
					// Name makes GetString throw.
					dnode.guid = dr.GetGuid(0);
					dnode.Name = dr.GetString(1);
					dNodeCollection.AddNode(dnode);
										
				}
				dr.Close();

			}

			catch (SqlException se)
			{
				throw se;
			}

			finally 
			{
				cmd.Dispose();
			
			}

			return dNodeCollection;

		}
		public static string DepName(Guid g)
		{
			// Stays empty when no department has the GUID.
			string Name="";
			SqlCommand cmd = new SqlCommand("",(SqlConnection ) GetConnection());
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = " SELECT Name FROM DepartmentHierarchy WHERE GUID =@GUID";
			cmd.Parameters.Add("@GUID",System.Data.SqlDbType.UniqueIdentifier).Value = g;
			
			try
			{
				SqlDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					Name=dr.GetString(0);
				}
				dr.Close();

			}

			catch (SqlException se)
			{
				throw se;
			}

			finally 
			{
				cmd.Dispose();
			
			}

			return Name;

		}
		/// <summary>
		/// Returns the employee's department GUID, or Guid.Empty if no employee matches.
		/// </summary>
		public static Guid DepGuid(Guid gEmp)
		{
			SqlCommand cmd = new SqlCommand("",(SqlConnection ) GetConnection());
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = " SELECT DepartmentGuid FROM Employee WHERE GUID =@GUID";
			cmd.Parameters.Add("@GUID",System.Data.SqlDbType.UniqueIdentifier).Value = gEmp;
			
			try
			{
				SqlDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					// The parameter is reused for the result: with no matching employee it becomes
					// Guid.Empty, and a NULL DepartmentGuid makes GetGuid throw.
					gEmp=dr.GetGuid(0);
				}
				else
					gEmp=Guid.Empty;
				dr.Close();

			}

			catch (SqlException se)
			{
				throw se;
			}

			finally 
			{
				cmd.Dispose();
			
			}

			return gEmp;

		}
		public static string fDepname(string deptname)
		{
			string Name="";
			SqlCommand cmd = new SqlCommand("",(SqlConnection ) GetConnection());
			cmd.CommandType = CommandType.Text;
			// The self-join pairs each department s with its parent p, so the result is the
			// parent's name, e.g. a department whose ParentGUID points to a department named X
			// gives X.
			cmd.CommandText = " SELECT p.Name "+
								" FROM DepartmentHierarchy s,DepartmentHierarchy p "+
								"WHERE s.ParentGUID =p.GUID and s.name=@Name";
			// A null name is sent as an empty string; if several departments share the name, the
			// first row the server returns decides the parent, and a name with no matching parent
			// row yields an empty string.
			cmd.Parameters.Add("@Name",System.Data.SqlDbType.VarChar).Value = deptname == null ? "" : deptname;
			
			try
			{
				SqlDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					Name=dr.GetString(0);
				}
				dr.Close();

			}

			catch (SqlException se)
			{
				throw se;
			}

			finally 
			{
				cmd.Dispose();
			
			}

			return Name;

		}
	}
}
