/*
 * Stores a coupon design and its items through AttendanceParamData, reads them back and deletes
 * them, and checks that a save is written to LogFile. Insertnewdesign must come first, because it
 * fills node.guidNode, which every later call uses as the design key. Item rows point at the
 * design through Parent_GUID, while column rows point at their table item instead.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using DataAccess;
using Xunit;

namespace Tests.DataAccess
{
	[Collection("Database")]
	public class CouponDesignStoreTests
	{
		private readonly SqlServerFixture m_Server;

		public CouponDesignStoreTests(SqlServerFixture server)
		{
			m_Server = server;
		}

		private static CouponDataRow Item(Guid design, int type, string value)
		{
			CouponDataRow r = new CouponDataRow();
			r.GUID = Guid.NewGuid();
			r.Parent_GUID = design;
			r.Type = type;
			// Y is tied to Type so each row read back can be matched to the item it came from, in
			// whatever order GetCouponDetails returns them.
			r.X = 10; r.Y = 20 * type; r.W = 150; r.H = 50;
			r.FontName = "Tahoma"; r.FontSiza = 8.5f;
			r.StrValue = value;
			return r;
		}

		[Fact]
		public void DesignStoredReadBackAndDeleted()
		{
			m_Server.Connect();
			AttendanceParamData.CouponNode node = new AttendanceParamData.CouponNode();
			node.Name = "Badge";
			AttendanceParamData.Insertnewdesign(node);
			// Page width and height are set separately from the insert and are keyed by the
			// design's GUID.
			AttendanceParamData.updatDesigndetail(300, 200, node.guidNode);
			AttendanceParamData.CouponNode stored = AttendanceParamData.GetDesign(node.guidNode);
			Assert.Equal("Badge", stored.Name);
			Assert.Equal(300, stored.PageWidth);
			Assert.Equal(200, stored.PageHeight);

			Guid design = node.guidNode;
			CouponDataRow text = Item(design, 1, "Hello");
			CouponDataRow picture = Item(design, 2, "logo.png");
			picture.image = new byte[] { 137, 80, 78, 71, 0, 255 };
			CouponDataRow barcode = Item(design, 8, "590123412345");
			barcode.ValueFormat = "RotateNoneFlipNone";
			barcode.ValueType = 1;
			CouponDataRow table = Item(design, 6, "Hours");
			foreach(CouponDataRow r in new CouponDataRow[] { text, picture, barcode, table })
				AttendanceParamData.Insertnewdesigndetail(r);
			for(int i = 0; i < 2; i++)
			{
				CouponDataRow col = Item(table.GUID, 0, "Col" + i);
				col.Number = i;
				// Columns go through their own insert, keyed to the table item's GUID and ordered
				// by Number.
				AttendanceParamData.InsertnewColDesigndetail(col);
			}

			ArrayList items = AttendanceParamData.GetCouponDetails(design);
			// Only the four direct items come back; the two column rows hang under the table item
			// and are read with GetCouponColDetails.
			Assert.Equal(4, items.Count);
			foreach(CouponObjectData o in items)
			{
				CouponDataRow r = o.CouD;
				Assert.Equal(design, r.Parent_GUID);
				Assert.Equal(20 * r.Type, r.Y);
				Assert.Equal(8.5f, r.FontSiza);
				// Image bytes come back only for the item that was given some; every other item
				// reads back null.
				if(r.Type == 2)
					Assert.Equal(picture.image, r.image);
				else
					Assert.Null(r.image);
				if(r.Type == 8)
					Assert.Equal("590123412345|RotateNoneFlipNone|1", r.StrValue + "|" + r.ValueFormat + "|" + r.ValueType);
			}
			ArrayList cols = AttendanceParamData.GetCouponColDetails(table.GUID);
			Assert.Equal("Col0", ((CouponDataRow)cols[0]).StrValue);
			Assert.Equal(1, ((CouponDataRow)cols[1]).Number);

			// One item of a design goes alone; the whole design goes with its table's columns.
			AttendanceParamData.Deletedesigndetail(text);
			Assert.Equal(3, AttendanceParamData.GetCouponDetails(design).Count);
			AttendanceParamData.DelCouponDetails(design);
			Assert.Empty(AttendanceParamData.GetCouponDetails(design));
			Assert.Empty(AttendanceParamData.GetCouponColDetails(table.GUID));
		}

		[Fact]
		public void SaveIsLogged()
		{
			m_Server.Connect();
			LogFileData.Registration(Guid.Empty, LogFileData.Operations.Save, 71, "Coupon designer");
			using(SqlCommand com = new SqlCommand("SELECT UserName, Operation, ScreenID, ScreenName FROM LogFile", (SqlConnection)BaseClass.GetConnection()))
			using(SqlDataReader dr = com.ExecuteReader())
			{
				Assert.True(dr.Read());
				// The row carries the current user's name and the operation as its stored number,
				// 1 for Save; expecting exactly one row assumes LogFile is empty after Connect.
				Assert.Equal("admin|1|71|Coupon designer", dr[0] + "|" + dr[1] + "|" + dr[2] + "|" + dr[3]);
				Assert.False(dr.Read());
			}
		}
	}
}
