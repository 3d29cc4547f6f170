// A stand-in for the BarcodeLib library (see Barcode.cs): where the text under the bars goes.
namespace BarcodeLib
{
	public enum LabelPositions
	{
		BOTTOMCENTER
	}
}
