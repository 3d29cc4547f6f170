/*
 * Static helpers that load a bitmap from an assembly's embedded resource by its manifest name.
 */
using System.Drawing;
using System.Reflection;
using System.IO;

namespace ControlLibrary
{
	/// <summary>
	/// Summary description for ImageTools.
	/// </summary>
	public class ImageTools
	{
		public ImageTools()
		{
		}
		public static Image CreateImageFromResources(string name,Assembly asm)
		{
			Bitmap Bmp = (Bitmap)Image.FromStream(asm.GetManifestResourceStream(name));
			// This overload always makes white transparent, while the icon loader applies no
			// transparency.
			Bmp.MakeTransparent(Color.White);
			return Bmp;
		}
		public static Image CreateIconFromResources(string name,Assembly asm)
		{
			return (Bitmap)Image.FromStream(asm.GetManifestResourceStream(name));
		}

		public static Image CreateImageFromResources(string name,Assembly asm, Color TransparentColor)
		{
			System.IO.Stream s = asm.GetManifestResourceStream(name);
			// A missing resource gives a null stream, and this overload then returns null instead
			// of an image.
			if(s != null)
			{
				Bitmap Bmp = (Bitmap)Image.FromStream(s);
				Bmp.MakeTransparent(TransparentColor);
				return Bmp;
			}
			return null;
		}
	}
}
