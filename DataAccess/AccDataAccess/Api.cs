using System;
using System.Windows.Forms;

namespace AccDataAccess
{
	/// <summary>
	/// Window messages between the program's own controls.
	/// </summary>
	public class Api
	{
		/// <summary>
		/// Hands the message to the window procedure of the control with this handle and returns
		/// its result, as the system's SendMessage does; through the control's window target, so
		/// that it works the same under Mono. A handle of no control of the program gets 0.
		/// </summary>
		public static int SendMessage(int hWnd, int msg, int wParam, int lParam)
		{
			Control ctl = Control.FromHandle(new IntPtr(hWnd));
			if(ctl == null)
				return 0;
			Message m = Message.Create(ctl.Handle, msg, new IntPtr(wParam), new IntPtr(lParam));
			ctl.WindowTarget.OnMessage(ref m);
			return m.Result.ToInt32();
		}
	}
}
