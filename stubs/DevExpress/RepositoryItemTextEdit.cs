// Stand-in for the DevExpress text editor: the settings and events a TextEdit hosts, with only
// the members SearchEditGrid uses. Not the vendor's code.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// The editor's settings as a component; the TextEdit that hosts it raises Leave and KeyDown
	/// here with itself as the sender.
	/// </summary>
	public class RepositoryItemTextEdit : Component, ISupportInitialize
	{
		public event EventHandler Leave;
		public event KeyEventHandler KeyDown;

		/// <summary>
		/// Nothing is deferred while the settings are set.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void RaiseLeave(TextEdit editor, EventArgs e)
		{
			if(Leave != null)
				Leave(editor, e);
		}

		internal void RaiseKeyDown(TextEdit editor, KeyEventArgs e)
		{
			if(KeyDown != null)
				KeyDown(editor, e);
		}
	}
}
