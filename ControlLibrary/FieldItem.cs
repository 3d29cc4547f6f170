using System;
using System.Windows.Forms;

namespace ControlLibrary
{
	/// <summary>
	/// An entry of the coupon designer's lists: the shown text, and the field an item dropped from
	/// it is bound to.
	/// </summary>
	public class FieldItem : ListViewItem
	{
		public string m_FieldName = "";
		public Guid m_ValueGUID = Guid.Empty;
		public int fieldType;
		public int valueType;

		public FieldItem()
		{
		}

		public FieldItem(string text, string fieldName) : base(text)
		{
			m_FieldName = fieldName;
		}

		/// <summary>
		/// A list box shows its items through ToString, so this gives the shown text.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}
}
