// A stand-in for the BarcodeLib library, with only the members the coupon designer calls
// (CouponDesign.GetBarcodeImage). ZXing.Net turns the text into bars; they are drawn here with
// System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace BarcodeLib
{
	public class Barcode
	{
		public AlignmentPositions Alignment { get; set; }
		/// <summary>
		/// Draws the text under the bars.
		/// </summary>
		public bool IncludeLabel { get; set; }
		public RotateFlipType RotateFlipType { get; set; }
		public LabelPositions LabelPosition { get; set; }

		public Barcode()
		{
			Alignment = AlignmentPositions.CENTER;
			RotateFlipType = RotateFlipType.RotateNoneFlipNone;
			LabelPosition = LabelPositions.BOTTOMCENTER;
		}

		/// <summary>
		/// Draws the bars for data in an image of width x height pixels, turned by RotateFlipType;
		/// each bar is a whole number of pixels wide. Throws an ArgumentException when the
		/// symbology can't take the text or the image is too small for it, and a
		/// NotSupportedException for a symbology ZXing.Net has no writer for.
		/// </summary>
		public Image Encode(TYPE type, string data, Color foreColor, Color backColor, int width, int height)
		{
			bool[] bars = GetBars(type, data);
			// Turned a quarter, the bars are drawn across the height, so the turned image is still
			// width x height.
			bool turned = ((int)RotateFlipType & 1) == 1;
			int w = turned ? height : width;
			int h = turned ? width : height;
			Font font = new Font(FontFamily.GenericSansSerif, Math.Max(8, h / 6), GraphicsUnit.Pixel);
			int labelHeight = IncludeLabel ? font.Height : 0;
			int module = w / bars.Length;
			if(module == 0 || h - labelHeight < 1)
				throw new ArgumentException(type + " \"" + data + "\" needs " + bars.Length + " pixels across its bars and " + (labelHeight + 1) + " along them; the image gives " + w + " and " + h + ".");
			int left = 0;
			if(Alignment == AlignmentPositions.CENTER)
				left = (w - module * bars.Length) / 2;
			else if(Alignment == AlignmentPositions.RIGHT)
				left = w - module * bars.Length;

			Bitmap image = new Bitmap(w, h);
			using(Graphics g = Graphics.FromImage(image))
			using(Brush brush = new SolidBrush(foreColor))
			{
				g.Clear(backColor);
				for(int i = 0; i < bars.Length; i++)
				{
					if(bars[i])
						g.FillRectangle(brush, left + i * module, 0, module, h - labelHeight);
				}
				if(IncludeLabel)
				{
					StringFormat format = new StringFormat();
					format.Alignment = StringAlignment.Center;
					g.DrawString(data, font, brush, new RectangleF(left, h - labelHeight, module * bars.Length, labelHeight), format);
				}
			}
			font.Dispose();
			image.RotateFlip(RotateFlipType);
			return image;
		}

		/// <summary>
		/// The modules of the symbol from left to right, true for a bar.
		/// </summary>
		private static bool[] GetBars(TYPE type, string data)
		{
			string text = data;
			string codeSet = null;
			BarcodeFormat format;
			switch(type)
			{
				case TYPE.UPCA:
					if(!IsDigits(data, 11, 12))
						throw new ArgumentException("UPC-A takes 11 or 12 digits, not \"" + data + "\".");
					format = BarcodeFormat.UPC_A;
					break;
				case TYPE.UPCE:
					format = BarcodeFormat.UPC_E;
					break;
				case TYPE.EAN13:
					format = BarcodeFormat.EAN_13;
					break;
				case TYPE.JAN13:
					if(!data.StartsWith("45") && !data.StartsWith("49"))
						throw new ArgumentException("JAN-13 starts with 45 or 49, not \"" + data + "\".");
					format = BarcodeFormat.EAN_13;
					break;
				case TYPE.BOOKLAND:
					// An ISBN of 9 or 10 characters becomes 978 and its first 9 digits; the EAN check
					// digit replaces the ISBN one.
					if(data.Length == 9 || data.Length == 10)
						text = "978" + data.Substring(0, 9);
					format = BarcodeFormat.EAN_13;
					break;
				case TYPE.EAN8:
					format = BarcodeFormat.EAN_8;
					break;
				case TYPE.ITF14:
					if(!IsDigits(data, 14, 14))
						throw new ArgumentException("ITF-14 takes 14 digits, not \"" + data + "\".");
					format = BarcodeFormat.ITF;
					break;
				case TYPE.Interleaved2of5:
					format = BarcodeFormat.ITF;
					break;
				case TYPE.Codabar:
					format = BarcodeFormat.CODABAR;
					break;
				case TYPE.CODE39:
				case TYPE.LOGMARS:
					foreach(char c in data)
					{
						if("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%".IndexOf(c) < 0)
							throw new ArgumentException(type + " can't take '" + c + "' (only 0-9, A-Z and - . $ / + % space); Code 39 Extended can.");
					}
					format = BarcodeFormat.CODE_39;
					break;
				case TYPE.CODE39Extended:
					format = BarcodeFormat.CODE_39;
					break;
				case TYPE.CODE93:
					format = BarcodeFormat.CODE_93;
					break;
				case TYPE.MSI_Mod10:
					if(!IsDigits(data, 1, int.MaxValue))
						throw new ArgumentException("MSI takes digits only, not \"" + data + "\".");
					text = data + Mod10(data);
					format = BarcodeFormat.MSI;
					break;
				case TYPE.CODE128:
					format = BarcodeFormat.CODE_128;
					break;
				case TYPE.CODE128A:
				case TYPE.CODE128B:
				case TYPE.CODE128C:
					codeSet = type.ToString().Substring(7);
					format = BarcodeFormat.CODE_128;
					break;
				default:
					throw new NotSupportedException("The barcode type " + type + " is not supported: ZXing.Net has no writer for it.");
			}

			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			hints[EncodeHintType.MARGIN] = 0;
			if(codeSet != null)
				hints[EncodeHintType.FORCE_CODE_SET] = codeSet;
			BitMatrix matrix;
			try
			{
				matrix = new MultiFormatWriter().encode(text, format, 0, 0, hints);
			}
			catch(ArgumentException e)
			{
				throw new ArgumentException(type + " can't take \"" + data + "\": " + e.Message, e);
			}
			bool[] bars = new bool[matrix.Width];
			for(int i = 0; i < bars.Length; i++)
				bars[i] = matrix[i, 0];
			return bars;
		}

		private static bool IsDigits(string s, int min, int max)
		{
			if(s.Length < min || s.Length > max)
				return false;
			foreach(char c in s)
			{
				if(c < '0' || c > '9')
					return false;
			}
			return true;
		}

		/// <summary>
		/// The MSI check digit: from the right, every other digit doubled, the digits summed.
		/// </summary>
		private static int Mod10(string digits)
		{
			int sum = 0;
			for(int i = 0; i < digits.Length; i++)
			{
				int d = digits[digits.Length - 1 - i] - '0';
				if(i % 2 == 0)
					d *= 2;
				sum += d / 10 + d % 10;
			}
			return (10 - sum % 10) % 10;
		}
	}
}
