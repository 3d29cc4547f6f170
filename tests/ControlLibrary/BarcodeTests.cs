using System;
using System.Drawing;
using BarcodeLib;
using Xunit;

namespace Tests.ControlLibrary
{
	/// <summary>
	/// The barcode items of the coupon designer rest on these rules of Barcode.Encode.
	/// </summary>
	public class BarcodeTests
	{
		[Fact]
		public void EncodeChecksTextAndDrawsAtSize()
		{
			Barcode b = new Barcode();
			ArgumentException e = Assert.Throws<ArgumentException>(() => b.Encode(TYPE.EAN13, "12345", Color.Black, Color.White, 150, 50));
			Assert.Contains("12 (without checksum digit) or 13 digits", e.Message);

			// EAN-13 has 95 modules: one pixel each in 150, centred from x = 27; the label takes
			// the bottom.
			b.IncludeLabel = true;
			Bitmap image = (Bitmap)b.Encode(TYPE.EAN13, "590123412345", Color.Black, Color.White, 150, 50);
			Assert.Equal(new Size(150, 50), image.Size);
			Assert.Equal(Color.White.ToArgb(), image.GetPixel(26, 10).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), image.GetPixel(27, 10).ToArgb());
			Assert.Equal(Color.White.ToArgb(), image.GetPixel(27, 49).ToArgb());

			// Turned a quarter, the bars run across the height and the image keeps the asked size.
			b.RotateFlipType = RotateFlipType.Rotate90FlipNone;
			image = (Bitmap)b.Encode(TYPE.EAN13, "590123412345", Color.Black, Color.White, 50, 150);
			Assert.Equal(new Size(50, 150), image.Size);
			Assert.Equal(Color.Black.ToArgb(), image.GetPixel(40, 27).ToArgb());
			Assert.Throws<ArgumentException>(() => b.Encode(TYPE.EAN13, "590123412345", Color.Black, Color.White, 150, 50));
		}
	}
}
