/*
 * Button that cannot take focus, because its Selectable style is turned off.
 */
using System.Windows.Forms;

namespace ControlLibrary
{
    class NoSelectButton: Button
	{
		public NoSelectButton()
		{
            this.SetStyle(ControlStyles.Selectable, false);
		}
	}
}
