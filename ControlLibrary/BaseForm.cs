using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
	/// <summary>
	/// Base of the library's forms: the help topic of the form, its strings and the screen's
	/// pixels per millimetre.
	/// </summary>
	public class BaseForm : Form
	{
		public string TopicId = "";
		public float g_PixleInmilimitr;

		public BaseForm()
		{
			using(Graphics g = CreateGraphics())
			{
				g_PixleInmilimitr = g.DpiX / 25.4f;
			}
			settopicId();
		}

		/// <summary>
		/// Each form sets the help topic that belongs to it.
		/// </summary>
		public virtual void settopicId()
		{
		}

		public static string GetString(string name)
		{
			return ResourceTools.GetString(name);
		}
	}
}
