/*
 * Loads a 2x1 picture from the test assembly's resources through ImageTools and checks which
 * colour becomes transparent: white by default, none for the icon form, the given colour when one
 * is passed, and null for a missing resource name.
 */
using System.Drawing;
using System.Reflection;
using ControlLibrary;
using Xunit;

namespace Tests.ControlLibrary
{
	public class ImageToolsTests
	{
		// A 2x1 picture embedded in this assembly: a white pixel, then a red one.
		private const string Name = "Tests.WhiteRed.png";

		[Fact]
		public void ImageFromCallersAssemblyWithWhiteTransparent()
		{
			Assembly asm = typeof(ImageToolsTests).Assembly;
			Bitmap image = (Bitmap)ImageTools.CreateImageFromResources(Name, asm);
			Assert.Equal(0, image.GetPixel(0, 0).A);
			Assert.Equal(Color.Red.ToArgb(), image.GetPixel(1, 0).ToArgb());

			Bitmap icon = (Bitmap)ImageTools.CreateIconFromResources(Name, asm);
			Assert.Equal(Color.White.ToArgb(), icon.GetPixel(0, 0).ToArgb());

			Bitmap redGone = (Bitmap)ImageTools.CreateImageFromResources(Name, asm, Color.Red);
			Assert.Equal(Color.White.ToArgb(), redGone.GetPixel(0, 0).ToArgb());
			Assert.Equal(0, redGone.GetPixel(1, 0).A);
			// A name with no embedded resource yields null rather than an exception.
			Assert.Null(ImageTools.CreateImageFromResources("Tests.None.png", asm, Color.Red));
		}
	}
}
