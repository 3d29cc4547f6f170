/*
 * Drives the modal SaveAsDialog from timer ticks, which run on the UI thread while ShowDialog
 * blocks. The first tick clicks OK with no name and captures the message box text. The second tick
 * checks that the dialog stayed open, fills both names and clicks OK, after which the entered
 * names and the topic id are checked.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests.ControlLibrary
{
	public class SaveAsDialogTests
	{
		[Fact]
		public void OkReturnsTheNamesAndAnEmptyNameKeepsTheDialogOpen()
		{
			using(SaveAsDialog dlg = new SaveAsDialog())
			{
				string shown = null;
				bool stillOpen = false;
				Exception error = null;
				Timer t = new Timer();
				t.Interval = 100;
				bool emptyTried = false;
				t.Tick += delegate
				{
					t.Stop();
					try
					{
						if(!emptyTried)
						{
							// The message box runs its own loop: a second timer reads and closes it.
							emptyTried = true;
							Timer closer = new Timer();
							closer.Interval = 100;
							closer.Tick += delegate { closer.Stop(); shown = CloseMessageBox(); };
							closer.Start();
							((Button)dlg.Controls["OkBtn"]).PerformClick();
							// PerformClick returns only after the message box is closed, so the
							// next tick comes after it.
							t.Start();
							return;
						}
						stillOpen = dlg.Visible;
						dlg.Controls["NameBox"].Text = "Sales";
						dlg.Controls["LatinNameBox"].Text = "Ventes";
						((Button)dlg.Controls["OkBtn"]).PerformClick();
					}
					catch(Exception e)
					{
						error = e;
						// Closing the dialog ends ShowDialog, so the stored error is reported by
						// the assert instead of leaving the test waiting.
						dlg.Close();
					}
				};
				dlg.Shown += delegate { t.Start(); };
				DialogResult result = dlg.ShowDialog();
				t.Stop();
				Assert.Null(error);
				Assert.Equal("A name is required.", shown);
				Assert.True(stillOpen);
				Assert.Equal(DialogResult.OK, result);
				Assert.Equal("Sales", dlg.m_Name);
				Assert.Equal("Ventes", dlg.m_LatinName);
				Assert.Equal("47", dlg.TopicId);
			}
		}

		/// <summary>
		/// Closes Mono's message box form and returns the text it showed.
		/// </summary>
		private static string CloseMessageBox()
		{
			foreach(Form f in Application.OpenForms)
			{
				if(f.GetType().Name == "MessageBoxForm")
				{
					// The shown text is read from the box's private msgbox_text field.
					string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
					f.Close();
					return text;
				}
			}
			return null;
		}
	}
}
