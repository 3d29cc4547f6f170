// Stand-in for the DevExpress text editor: a text box that hosts a RepositoryItemTextEdit, with
// only the members SearchEditGrid and its host use. Not the vendor's code.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// A text box whose key downs (Tab too, before focus moves on) and leaving are raised on the
	/// repository item it hosts, with the editor as the sender.
	/// </summary>
	public class TextEdit : TextBox
	{
		private RepositoryItemTextEdit m_Properties = new RepositoryItemTextEdit();

		public RepositoryItemTextEdit Properties
		{
			get
			{
				return m_Properties;
			}
			set
			{
				m_Properties = value;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			m_Properties.RaiseKeyDown(this, e);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			m_Properties.RaiseLeave(this, e);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if((keyData & Keys.KeyCode) == Keys.Tab)
				OnKeyDown(new KeyEventArgs(keyData));
			return base.ProcessDialogKey(keyData);
		}
	}
}
