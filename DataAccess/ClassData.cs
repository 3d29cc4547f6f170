/*
 * Loads the class hierarchy and saves one class record. The tree list and the save branch on
 * m_DataType between SQL Server and Oracle. On Oracle, tree reads return a table built on the
 * GetTableSchema columns. On SQL Server they return whatever columns the stored procedure yields.
 * The lookup helpers GetClassList, DepName, DepGuid and fDepname always run literal SQL through
 * SqlClient. GUIDs travel as uniqueidentifier on SQL Server and as 16-byte RAW on Oracle,
 * converted with ToByteArray on write and new Guid(byte[]) on read.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace DataAccess
{
	/// <summary>
	/// Reads and saves the class tree. SQL Server is the main path, and Oracle uses parallel code.
	/// </summary>
	public class ClassData : BaseClass
	{
		/// <summary>
		/// These are static fields, not constants, copied from DbConst.Fields when
		/// ClassData.FieldNames is first used, so callers can name class columns through this type
		/// and get the DbConst values.
		/// </summary>
		public class FieldNames
		{
			public static string GUID = DbConst.Fields.FldGUID;
			public static string Number = DbConst.Fields.FldNumber;
			public static string ParentGUID = DbConst.Fields.FldParentGUID;
			public static string Name = DbConst.Fields.FldName;
			public static string LatinName = DbConst.Fields.FldLatinName;
			public static string Code = DbConst.Fields.FldCode;	
		}



		/// <summary>
		/// One entry produced by GetClassList, holding the class GUID and name; they stay an empty
		/// string and Guid.Empty until the reader fills them.
		/// </summary>
		public class ClassNode
		{
			public string Name = "";
			public Guid guid = Guid.Empty;

		}


		/// <summary>
		/// Typed wrapper over CollectionBase. AddNode and the indexer setter take only ClassNode,
		/// so the cast in the getter holds for anything added through these members.
		/// </summary>
		public class ClassNodeCollection:System.Collections.CollectionBase
		{
			public void AddNode(ClassNode m_Node)
			{
				this.List.Add(m_Node);
			}
			
			public void RemoveNode(ClassNode m_Node)
			{
				// Matching is by reference because ClassNode does not override Equals, and
				// CollectionBase throws ArgumentException when the node is not in the list.
				this.List.Remove(m_Node);
			}
			
			public ClassNode this[int nodeIndex]
			{
				get
				{
					// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the
					// underlying list.
					return((ClassNode)(List[nodeIndex]));
				}
				
				set
				{
					List[nodeIndex] = value;
				}

			}
			
		}



		/// <summary>
		/// CodeName and LenCode are filled only by GetClasssList's Oracle path. GetTable leaves
		/// both empty.
		/// </summary>
		public static DataTable GetTableSchema()
		{
			// The table is named DbConst.Tables.Class ("ClassHierarchy"), which is the name
			// UpdateInsertCard looks up when this table is passed back inside a DataSet.
			DataTable dt = new DataTable(DbConst.Tables.Class);

			DataColumn fld;
			// Type.GetType resolves these core type names without an assembly qualifier, so the
			// GUID columns hold Guid values that UpdateInsertCard can cast back.
			fld = new DataColumn("GUID", System.Type.GetType("System.Guid"));
			dt.Columns.Add(fld);

			fld = new DataColumn("ParentGUID", System.Type.GetType("System.Guid"));
			dt.Columns.Add(fld);
			
			fld = new DataColumn("Number", System.Type.GetType("System.Int32")); 
			dt.Columns.Add(fld);

			fld = new DataColumn("Name", System.Type.GetType("System.String"));
			dt.Columns.Add(fld);

			fld= new DataColumn("LatinName", System.Type.GetType("System.String"));
			dt.Columns.Add(fld);
			
			fld = new DataColumn("Code", System.Type.GetType("System.String"));			
			dt.Columns.Add(fld);            

			fld = new DataColumn("CodeName", System.Type.GetType("System.String"));			
			dt.Columns.Add(fld);            

			fld = new DataColumn("LenCode", System.Type.GetType("System.Int32"));			
			dt.Columns.Add(fld);            

			return dt;
		}

		/// <summary>
		/// Copies every remaining row of an already executed Oracle reader into a new schema table.
		/// The reader is left open and stays the caller's to close.
		/// </summary>
		public static DataTable GetTable(OracleDataReader odr)
		{
			DataTable dt = GetTableSchema();

			while(odr.Read())
			{
				DataRow dr = dt.NewRow();
                
				// new Guid(byte[]) needs exactly 16 bytes, so a RAW of another length throws
				// ArgumentException and a NULL value fails the byte[] cast.
				dr["GUID"] = new Guid((byte[]) odr["GUID"]);
				dr["ParentGUID"] = new Guid((byte[]) odr["ParentGUID"]);		
				// The Oracle column is called Num and is stored under the schema's Number column.
				dr["Number"] = odr["Num"];    
				dr["Name"] = odr["Name"];
				dr["LatinName"] = odr["LatinName"];
				dr["Code"] = odr["Code"];

				dt.Rows.Add(dr);
			}
			return dt;
		}




		/// <summary>
		/// On SQL Server the procedure fills a table named DbConst.Tables.Class. On Oracle the
		/// result arrives through the output cursor parameter "Result" and is copied row by row
		/// into the same schema.
		/// </summary>
		public DataSet GetClasssList()
		{
			DataSet ds = new DataSet();
            // Any m_DataType other than SQLServer takes the Oracle branch.
            if (m_DataType == BaseClass.DataBaseType.SQLServer)
            {
				SqlConnection cn = (SqlConnection)GetConnection();                       
				SqlDataAdapter da = new SqlDataAdapter();
				da.SelectCommand = new SqlCommand(DbConst.StoredProcedure.prcClass_GetListForTree, cn);
				da.SelectCommand.CommandType = CommandType.StoredProcedure;
			
				// The current user's flag and the all-records switch both go to the procedure, so
				// the rows returned depend on who is logged in.
				da.SelectCommand.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = BaseClass.GetCurrentUserInfo().m_Flag;
                da.SelectCommand.Parameters.Add("@IsAdmin", SqlDbType.Bit).Value = GetCurrentUserInfo().m_AllRec;
		
				// Fill builds the table from the procedure's own result columns, not from
				// GetTableSchema.
				da.Fill(ds,DbConst.Tables.Class);
				return ds;
            }
            else
            {
                OracleConnection cn = (OracleConnection)GetConnection();
                OracleCommand cmd = new OracleCommand(DbConst.StoredProcedure.prcClass_GetListForTree, cn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The procedure returns its rows through this output REF CURSOR, which
                // ExecuteReader opens as the reader.
                cmd.Parameters.Add("Result", OracleType.Cursor).Direction = ParameterDirection.Output;

                OracleDataReader odr = cmd.ExecuteReader();

                DataTable dt = GetTableSchema();
                try
                {
                    while (odr.Read())
                    {
                        DataRow dr = dt.NewRow();

                        dr["GUID"] = new Guid((byte[])odr["GUID"]);
                        dr["ParentGUID"] = new Guid((byte[])odr["ParentGUID"]);
                        dr["Number"] = odr["Num"];
                        dr["Name"] = odr["Name"];
                        dr["LatinName"] = odr["LatinName"];
                        dr["Code"] = odr["Code"];
                        dr["CodeName"] = odr["CodeName"];
                        dr["LenCode"] = odr["LenCode"];

                        dt.Rows.Add(dr);
                    }
                }
                finally
                {
                    // The reader and command are released even when a row fails to convert, so a
                    // bad row does not leave a cursor open on the shared connection.
                    odr.Close();
                    cmd.Dispose();
                }

                // GetTableSchema names the table DbConst.Tables.Class, so both branches expose the
                // result under the same table name.
                ds.Tables.Add(dt);
                return ds;
            }
        }

		/// <summary>
		/// Saves only the first row of the Class table; any other rows are ignored. Returns the
		/// row's GUID on success and Guid.Empty on any failure, with the exception swallowed after
		/// rollback.
		/// </summary>
		public static Guid UpdateInsertCard(DataSet ds)
		{
            // An empty Class table throws here, before any command or transaction exists, and that
            // exception reaches the caller.
            DataRow dr = ds.Tables[DbConst.Tables.Class].Rows[0];

			if (m_DataType == BaseClass.DataBaseType.SQLServer)
			{ 
                SqlConnection cn = (SqlConnection)GetConnection();  
				SqlCommand cmd = new SqlCommand(DbConst.StoredProcedure.prcClass_UpdateInsert, cn);
				cmd.CommandType = CommandType.StoredProcedure;
				// On this path the GUID values must already be Guid objects, unlike
				// UpdateInsertCertificate, which parses from text.
				cmd.Parameters.Add(DbConst.Param.GUID, SqlDbType.UniqueIdentifier).Value = dr[DbConst.Fields.FldGUID];
				cmd.Parameters.Add(DbConst.Param.ParentGUID, SqlDbType.UniqueIdentifier).Value = dr[DbConst.Fields.FldParentGUID];
				// Row values are passed unchanged, so a DBNull cell reaches the procedure as SQL
				// NULL.
				cmd.Parameters.Add(DbConst.Param.Number, SqlDbType.Int).Value = dr[DbConst.Fields.FldNumber];
				cmd.Parameters.Add(DbConst.Param.Name, SqlDbType.VarChar).Value = dr[DbConst.Fields.FldName];
				cmd.Parameters.Add(DbConst.Param.LatinName, SqlDbType.VarChar).Value = dr[DbConst.Fields.FldLatinName];
				cmd.Parameters.Add(DbConst.Param.Code, SqlDbType.VarChar).Value = dr[DbConst.Fields.FldCode];
            
				// The transaction is given a name so that Rollback can name the same transaction.
				SqlTransaction  tr = cn.BeginTransaction(IsolationLevel.ReadCommitted, DbConst.Trans.UpdateInsertClass);
				cmd.Transaction = tr;
				try
				{
					// A failure in either the procedure call or the commit lands in the catch. If
					// Rollback itself throws, that exception escapes, and finally still disposes
					// the transaction and the command.
					cmd.ExecuteNonQuery();
					tr.Commit();
					// The returned key is the GUID the caller put in the row, so inserts and
					// updates both hand back the value they were given.
					return (Guid)dr[DbConst.Fields.FldGUID];

				}
				catch(Exception exp)
				{
                    string msg = exp.Message;
					tr.Rollback(DbConst.Trans.UpdateInsertClass);
                    return Guid.Empty ;
				}
				finally
				{
					tr.Dispose();
					cmd.Dispose();
				}
            }
            else
            {
                OracleConnection cn = (OracleConnection)GetConnection();
                OracleCommand cmd = new OracleCommand(DbConst.StoredProcedure.prcClass_UpdateInsert, cn);
                cmd.CommandType = CommandType.StoredProcedure;
                // Oracle takes GUIDs as RAW, so they are passed as the 16 bytes from ToByteArray.
                // The reader paths above rebuild them with new Guid(byte[]).
                cmd.Parameters.Add("GUIDParam", OracleType.Raw).Value = ((Guid)dr[DbConst.Fields.FldGUID]).ToByteArray();
                // Both GUID cells must hold Guid values here. A DBNull fails the cast before the
                // transaction starts, and that exception reaches the caller.
                cmd.Parameters.Add("ParentGUIDParam", OracleType.Raw).Value = ((Guid)dr[DbConst.Fields.FldParentGUID]).ToByteArray();
                // Oracle parameters are bound by these literal names rather than the @-prefixed
                // DbConst.Param names used on the SQL Server branch.
                cmd.Parameters.Add("NumParam", OracleType.Number).Value = dr[DbConst.Fields.FldNumber];
                cmd.Parameters.Add("NameParam", OracleType.VarChar).Value = dr[DbConst.Fields.FldName];
                cmd.Parameters.Add("LatinNameParam", OracleType.VarChar).Value = dr[DbConst.Fields.FldLatinName];
                cmd.Parameters.Add("CodeParam", OracleType.VarChar).Value = dr[DbConst.Fields.FldCode];

                // This Oracle transaction has no name, so the plain Rollback below undoes all of
                // its work.
                OracleTransaction tr = cn.BeginTransaction();
                cmd.Transaction = tr;
                try
                {
                    cmd.ExecuteNonQuery();
                    tr.Commit();
                    return (Guid)dr[DbConst.Fields.FldGUID];
                }
                catch (Exception exp)
                {
                    string msg = exp.Message;
                    tr.Rollback();
                    return Guid.Empty;
                }
                finally
                {
                    tr.Dispose();
                    cmd.Dispose();
                }
            }
        }

		public static DataSet GetCard(Guid g)
		{
			// Delegates the read to DbTools.GetRec, passing the ClassHierarchy table name and this
			// GUID.
			return DbTools.GetRec(DataAccess.DbConst.Tables.Class, g);
		}
		public static bool DeleteCard(Guid g)
		{
			// The method returns true whenever DeleteRec returns. Every exception from DeleteRec
			// propagates to the caller, so false is never returned.
			try
			{
				DbTools.DeleteRec(DataAccess.DbConst.Tables.Class, g);
			}
			catch(Exception exp)
			{
				throw(exp);
			}	

			return true;
		}

        /// <summary>
        /// Returns every ClassHierarchy node ordered by number, with no access-rights filter. A
        /// NULL Name makes GetString throw.
        /// </summary>
        public static ClassNodeCollection GetClassList()
        {
            ClassNodeCollection classnodecoll = new ClassNodeCollection();
            // This always uses SqlClient with literal SQL, whatever m_DataType holds.
            SqlCommand cmd = new SqlCommand("", (SqlConnection) GetConnection() );
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = " SELECT Guid,Name FROM ClassHierarchy ORDER BY number ";
            SqlDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while(dr.Read())
                {
                    ClassData.ClassNode node = new ClassNode();
                    // Columns are read by position: 0 is Guid and 1 is Name, following the SELECT
                    // list order.
                    node.guid = dr.GetGuid(0);                    
                    node.Name = dr.GetString(1);
                    classnodecoll.AddNode(node);
                }
            }
            catch(SqlException Sqlerr)
            {
                throw(Sqlerr);
            }
            finally
            {
                // dr stays null when ExecuteReader throws, which is why it is checked before
                // closing.
                if (dr != null) dr.Close();
                cmd.Dispose();
            }
            return classnodecoll;
        }


        /// <summary>
        /// Returns an empty string when no class has this GUID.
        /// </summary>
        public static string DepName(Guid g) 
        {
            
            string dname = "";
            SqlCommand cmd = new SqlCommand("", (SqlConnection) GetConnection() );
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = " SELECT Name FROM ClassHierarchy WHERE GUID = @GUID";
            // AddWithValue infers uniqueidentifier from the Guid argument, so the match is done on
            // GUIDs rather than text.
            cmd.Parameters.AddWithValue("@GUID", g);
            SqlDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                // Only the first matching row is read. A NULL Name makes GetString throw.
                if(dr.Read())
                {                    
                    dname = dr.GetString(0);
                }
            }
            catch(SqlException Sqlerr)
            {
                throw(Sqlerr);
            }
            finally
            {
                if (dr != null) dr.Close();
                cmd.Dispose();
            }
                return dname;  

        }

        /// <summary>
        /// Returns the employee's ClassGuid, or Guid.Empty when the employee is not found.
        /// </summary>
        public static Guid DepGuid(Guid gEmp) 
        {
            SqlCommand cmd = new SqlCommand("", (SqlConnection) GetConnection() );
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = " SELECT ClassGuid FROM Employee WHERE GUID = @GUID";
            // AddWithValue boxes the current value of gEmp, so reusing gEmp below for the result
            // does not change the parameter that was sent.
            cmd.Parameters.AddWithValue("@GUID", gEmp);
            SqlDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                if(dr.Read())
                {                    
                    // A NULL ClassGuid makes GetGuid throw rather than return Guid.Empty.
                    gEmp = dr.GetGuid(0);
                }
                else
                    gEmp = Guid.Empty;
            }
            catch(SqlException Sqlerr)
            {
                throw(Sqlerr);
            }
            finally
            {
                if (dr != null) dr.Close();
                cmd.Dispose();
            }
                return gEmp;
        }

        /// <summary>
        /// Returns the name of the parent of the class with this name. When several classes share
        /// the name, the first row read wins. A null name is sent as an empty string.
        /// </summary>
        public static string fDepname(string className) 
        {

			string pdname = "";
            SqlCommand cmd = new SqlCommand("", (SqlConnection) GetConnection() );
            cmd.CommandType = CommandType.Text;
            // This is a self-join in which s is the class named @Name and p is its parent, found
            // through s.ParentGUID. For example, if class B has a ParentGUID equal to A's GUID,
            // fDepname("B") returns A's name. A class whose ParentGUID matches no row gives an
            // empty string.
            cmd.CommandText = " SELECT p.Name " +
						" FROM ClassHierarchy s,ClassHierarchy p " + 
						" WHERE s.ParentGUID =p.GUID and s.name=@Name";
            cmd.Parameters.AddWithValue("@Name", className ?? "");
            SqlDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                if(dr.Read())
                {                    
					// A parent whose Name is NULL makes GetString throw.
					pdname = dr.GetString(0);
                }
            }
            catch(SqlException Sqlerr)
            {
                throw(Sqlerr);
            }
            finally
            {
                if (dr != null) dr.Close();
                cmd.Dispose();
            }
            return pdname;
        }

        /// <summary>
        /// Same procedure and parameters as GetClasssList's SQL Server path, but the table is named
        /// DbConst.Tables.DepartmentHeerarchy.
        /// </summary>
        public static DataSet GetClassListForTree()
        {
            DataSet ds = new DataSet();
            SqlConnection cn = (SqlConnection)GetConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand(DbConst.StoredProcedure.prcClass_GetListForTree, cn);
            da.SelectCommand.CommandType = CommandType.StoredProcedure;

            da.SelectCommand.Parameters.Add("@UserFlag", SqlDbType.BigInt).Value = BaseClass.GetCurrentUserInfo().m_Flag;
            da.SelectCommand.Parameters.Add("@IsAdmin", SqlDbType.Bit).Value = GetCurrentUserInfo().m_AllRec;
            // Callers must look the table up under DbConst.Tables.DepartmentHeerarchy, because a
            // lookup under DbConst.Tables.Class finds nothing in this DataSet.
            da.Fill(ds, DbConst.Tables.DepartmentHeerarchy);
            return ds;
        }
    }
}
