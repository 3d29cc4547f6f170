// A stand-in for the BarcodeLib library (see Barcode.cs): where the bars sit across the image.
namespace BarcodeLib
{
	public enum AlignmentPositions
	{
		CENTER,
		LEFT,
		RIGHT
	}
}
