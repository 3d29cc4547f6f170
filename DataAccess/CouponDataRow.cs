using System;
using System.Collections;

namespace DataAccess
{
	/// <summary>
	/// One stored item of a coupon design, or one column of a table item. Type tells the kind of
	/// item: 1 text, 2 picture, 3 data field, 4 parameter name, 5 parameter value, 6 table, 8
	/// barcode. For a barcode FontName holds the encoding, TextAlign the bar alignment, ValueType 1
	/// the label and ValueFormat the RotateFlipType name.
	/// </summary>
	public class CouponDataRow
	{
		public Guid GUID = Guid.Empty;
		/// <summary>
		/// The design that owns an item, or the table item that owns a column.
		/// </summary>
		public Guid Parent_GUID = Guid.Empty;
		public Guid GUID_Value = Guid.Empty;
		public int Type;
		public int Number;
		public int X;
		public int Y;
		public int W;
		public int H;
		public int TextAlign;
		public int ValueType;
		public int BackColor;
		public int BorderTop;
		public int BorderBottom;
		public int BorderLeft;
		public int BorderRight;
		public int BorderWidth;
		public int BorderColor;
		public string FontName = "";
		public float FontSiza;
		public string StrValue = "";
		public string FieldName = "";
		public string ValueFormat = "";
		/// <summary>
		/// The bytes of a picture item's file.
		/// </summary>
		public byte[] image;
		/// <summary>
		/// The column rows of a table item.
		/// </summary>
		public ArrayList Children;

		public CouponDataRow()
		{
		}

		/// <summary>
		/// The copy has its own list of copied columns, so editing it leaves this row unchanged.
		/// </summary>
		public CouponDataRow Copy()
		{
			CouponDataRow r = (CouponDataRow)this.MemberwiseClone();
			if(Children != null)
			{
				r.Children = new ArrayList();
				foreach(CouponDataRow c in Children)
					r.Children.Add(c.Copy());
			}
			return r;
		}
	}
}
