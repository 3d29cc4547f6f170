using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
	/// <summary>
	/// Attendance parameters, and the store of the coupon designs: a design (CouponDesign) owns
	/// its item rows (CouponDesignDetail), and a table item owns its column rows
	/// (CouponDesignColDetail).
	/// </summary>
	public class AttendanceParamData : BaseClass
	{
		public class AttendanceParamNode
		{
			public Guid GUID = Guid.Empty;
			public string Name = "";
			/// <summary>
			/// 0 a time, 1 a number with one decimal, 2 a number with two decimals.
			/// </summary>
			public int ValueType;
		}

		/// <summary>
		/// The header of a design: id is its kind, guidNode its GUID (Guid.Empty until stored).
		/// </summary>
		public class CouponNode
		{
			public int id;
			public Guid guidNode = Guid.Empty;
			public string Name = "";
			public int PageWidth;
			public int PageHeight;
		}

		private const string ItemFields = "GUID, ParentGUID, Type, X, Y, W, H, TextAlign, ValueType, BackColor, BorderTop, BorderBottom, BorderLeft, BorderRight, BorderWidth, BorderColor, FontName, FontSize, StrValue, FieldName, ValueFormat, ValueGUID";
		private const string ItemParams = "@GUID, @ParentGUID, @Type, @X, @Y, @W, @H, @TextAlign, @ValueType, @BackColor, @BorderTop, @BorderBottom, @BorderLeft, @BorderRight, @BorderWidth, @BorderColor, @FontName, @FontSize, @StrValue, @FieldName, @ValueFormat, @ValueGUID";

		/// <summary>
		/// Returns the parameter's name, or an empty string when no row matches.
		/// </summary>
		public static string Getparamname(Guid g)
		{
			AttendanceParamNode node = GetAttendanceParamsList(g);
			return node == null ? "" : node.Name;
		}

		/// <summary>
		/// Returns the parameter, or null when no row matches.
		/// </summary>
		public static AttendanceParamNode GetAttendanceParamsList(Guid g)
		{
			AttendanceParamNode node = null;
			using(SqlCommand com = new SqlCommand("SELECT GUID, Name, ValueType FROM AttendanceParam WHERE GUID = @GUID", (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue("@GUID", g);
				using(SqlDataReader dr = com.ExecuteReader())
				{
					if(dr.Read())
					{
						node = new AttendanceParamNode();
						node.GUID = (Guid)dr["GUID"];
						node.Name = dr["Name"].ToString();
						node.ValueType = dr["ValueType"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ValueType"]);
					}
				}
			}
			return node;
		}

		/// <summary>
		/// Stores a new design under a new GUID, which is set in node.guidNode.
		/// </summary>
		public static void Insertnewdesign(CouponNode node)
		{
			node.guidNode = Guid.NewGuid();
			using(SqlCommand com = new SqlCommand("INSERT INTO CouponDesign (GUID, Type, Name, PageWidth, PageHeight) VALUES (@GUID, @Type, @Name, @PageWidth, @PageHeight)", (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue("@GUID", node.guidNode);
				com.Parameters.AddWithValue("@Type", node.id);
				com.Parameters.AddWithValue("@Name", node.Name == null ? "" : node.Name);
				com.Parameters.AddWithValue("@PageWidth", node.PageWidth);
				com.Parameters.AddWithValue("@PageHeight", node.PageHeight);
				com.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns the header of a stored design, or null when there is none.
		/// </summary>
		public static CouponNode GetDesign(Guid g)
		{
			CouponNode node = null;
			using(SqlCommand com = new SqlCommand("SELECT GUID, Type, Name, PageWidth, PageHeight FROM CouponDesign WHERE GUID = @GUID", (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue("@GUID", g);
				using(SqlDataReader dr = com.ExecuteReader())
				{
					if(dr.Read())
					{
						node = new CouponNode();
						node.guidNode = (Guid)dr["GUID"];
						node.id = Convert.ToInt32(dr["Type"]);
						node.Name = dr["Name"].ToString();
						node.PageWidth = Convert.ToInt32(dr["PageWidth"]);
						node.PageHeight = Convert.ToInt32(dr["PageHeight"]);
					}
				}
			}
			return node;
		}

		/// <summary>
		/// Stores the page size of a design, in pixels.
		/// </summary>
		public static void updatDesigndetail(int width, int height, Guid g)
		{
			using(SqlCommand com = new SqlCommand("UPDATE CouponDesign SET PageWidth = @PageWidth, PageHeight = @PageHeight WHERE GUID = @GUID", (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue("@PageWidth", width);
				com.Parameters.AddWithValue("@PageHeight", height);
				com.Parameters.AddWithValue("@GUID", g);
				com.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The items of a design, each as a CouponObjectData with no control yet.
		/// </summary>
		public static ArrayList GetCouponDetails(Guid g)
		{
			ArrayList list = new ArrayList();
			using(SqlCommand com = new SqlCommand("SELECT " + ItemFields + ", Image FROM CouponDesignDetail WHERE ParentGUID = @ParentGUID", (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue("@ParentGUID", g);
				using(SqlDataReader dr = com.ExecuteReader())
				{
					while(dr.Read())
					{
						CouponDataRow r = ReadRow(dr);
						r.image = dr["Image"] == DBNull.Value ? null : (byte[])dr["Image"];
						list.Add(new CouponObjectData(null, r));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The columns of a table item, in their order.
		/// </summary>
		public static ArrayList GetCouponColDetails(Guid g)
		{
			ArrayList list = new ArrayList();
			using(SqlCommand com = new SqlCommand("SELECT " + ItemFields + ", Number FROM CouponDesignColDetail WHERE ParentGUID = @ParentGUID ORDER BY Number", (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue("@ParentGUID", g);
				using(SqlDataReader dr = com.ExecuteReader())
				{
					while(dr.Read())
					{
						CouponDataRow r = ReadRow(dr);
						r.Number = Convert.ToInt32(dr["Number"]);
						list.Add(r);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Deletes all the items of a design, with the columns of its tables.
		/// </summary>
		public static void DelCouponDetails(Guid g)
		{
			Execute("DELETE FROM CouponDesignColDetail WHERE ParentGUID IN (SELECT GUID FROM CouponDesignDetail WHERE ParentGUID = @ParentGUID)", "@ParentGUID", g);
			Execute("DELETE FROM CouponDesignDetail WHERE ParentGUID = @ParentGUID", "@ParentGUID", g);
		}

		/// <summary>
		/// Deletes one item of its design (Parent_GUID); the same item under another design stays.
		/// </summary>
		public static void Deletedesigndetail(CouponDataRow r)
		{
			using(SqlCommand com = new SqlCommand("DELETE FROM CouponDesignDetail WHERE GUID = @GUID AND ParentGUID = @ParentGUID", (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue("@GUID", r.GUID);
				com.Parameters.AddWithValue("@ParentGUID", r.Parent_GUID);
				com.ExecuteNonQuery();
			}
		}

		public static void Insertnewdesigndetail(CouponDataRow r)
		{
			using(SqlCommand com = new SqlCommand("INSERT INTO CouponDesignDetail (" + ItemFields + ", Image) VALUES (" + ItemParams + ", @Image)", (SqlConnection)BaseClass.GetConnection()))
			{
				AddRowParameters(com, r);
				com.Parameters.Add("@Image", SqlDbType.VarBinary).Value = r.image == null ? (object)DBNull.Value : r.image;
				com.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Deletes the columns of a table item.
		/// </summary>
		public static void Deletedesigncoldetail(CouponDataRow r)
		{
			Execute("DELETE FROM CouponDesignColDetail WHERE ParentGUID = @ParentGUID", "@ParentGUID", r.GUID);
		}

		/// <summary>
		/// Stores one column of a table item: Parent_GUID is the item, Number the column's place.
		/// </summary>
		public static void InsertnewColDesigndetail(CouponDataRow r)
		{
			using(SqlCommand com = new SqlCommand("INSERT INTO CouponDesignColDetail (" + ItemFields + ", Number) VALUES (" + ItemParams + ", @Number)", (SqlConnection)BaseClass.GetConnection()))
			{
				AddRowParameters(com, r);
				com.Parameters.AddWithValue("@Number", r.Number);
				com.ExecuteNonQuery();
			}
		}

		private static void Execute(string sql, string name, Guid g)
		{
			using(SqlCommand com = new SqlCommand(sql, (SqlConnection)BaseClass.GetConnection()))
			{
				com.Parameters.AddWithValue(name, g);
				com.ExecuteNonQuery();
			}
		}

		private static void AddRowParameters(SqlCommand com, CouponDataRow r)
		{
			com.Parameters.AddWithValue("@GUID", r.GUID);
			com.Parameters.AddWithValue("@ParentGUID", r.Parent_GUID);
			com.Parameters.AddWithValue("@Type", r.Type);
			com.Parameters.AddWithValue("@X", r.X);
			com.Parameters.AddWithValue("@Y", r.Y);
			com.Parameters.AddWithValue("@W", r.W);
			com.Parameters.AddWithValue("@H", r.H);
			com.Parameters.AddWithValue("@TextAlign", r.TextAlign);
			com.Parameters.AddWithValue("@ValueType", r.ValueType);
			com.Parameters.AddWithValue("@BackColor", r.BackColor);
			com.Parameters.AddWithValue("@BorderTop", r.BorderTop);
			com.Parameters.AddWithValue("@BorderBottom", r.BorderBottom);
			com.Parameters.AddWithValue("@BorderLeft", r.BorderLeft);
			com.Parameters.AddWithValue("@BorderRight", r.BorderRight);
			com.Parameters.AddWithValue("@BorderWidth", r.BorderWidth);
			com.Parameters.AddWithValue("@BorderColor", r.BorderColor);
			com.Parameters.AddWithValue("@FontName", r.FontName == null ? "" : r.FontName);
			com.Parameters.AddWithValue("@FontSize", r.FontSiza);
			com.Parameters.AddWithValue("@StrValue", r.StrValue == null ? "" : r.StrValue);
			com.Parameters.AddWithValue("@FieldName", r.FieldName == null ? "" : r.FieldName);
			com.Parameters.AddWithValue("@ValueFormat", r.ValueFormat == null ? "" : r.ValueFormat);
			com.Parameters.AddWithValue("@ValueGUID", r.GUID_Value);
		}

		private static CouponDataRow ReadRow(SqlDataReader dr)
		{
			CouponDataRow r = new CouponDataRow();
			r.GUID = (Guid)dr["GUID"];
			r.Parent_GUID = (Guid)dr["ParentGUID"];
			r.GUID_Value = (Guid)dr["ValueGUID"];
			r.Type = Convert.ToInt32(dr["Type"]);
			r.X = Convert.ToInt32(dr["X"]);
			r.Y = Convert.ToInt32(dr["Y"]);
			r.W = Convert.ToInt32(dr["W"]);
			r.H = Convert.ToInt32(dr["H"]);
			r.TextAlign = Convert.ToInt32(dr["TextAlign"]);
			r.ValueType = Convert.ToInt32(dr["ValueType"]);
			r.BackColor = Convert.ToInt32(dr["BackColor"]);
			r.BorderTop = Convert.ToInt32(dr["BorderTop"]);
			r.BorderBottom = Convert.ToInt32(dr["BorderBottom"]);
			r.BorderLeft = Convert.ToInt32(dr["BorderLeft"]);
			r.BorderRight = Convert.ToInt32(dr["BorderRight"]);
			r.BorderWidth = Convert.ToInt32(dr["BorderWidth"]);
			r.BorderColor = Convert.ToInt32(dr["BorderColor"]);
			r.FontName = dr["FontName"].ToString();
			r.FontSiza = Convert.ToSingle(dr["FontSize"]);
			r.StrValue = dr["StrValue"].ToString();
			r.FieldName = dr["FieldName"].ToString();
			r.ValueFormat = dr["ValueFormat"].ToString();
			return r;
		}
	}
}
