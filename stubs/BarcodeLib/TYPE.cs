// A stand-in for the BarcodeLib library (see Barcode.cs): the symbologies the coupon designer
// offers.
namespace BarcodeLib
{
	public enum TYPE
	{
		UNSPECIFIED,
		UPCA,
		UPCE,
		UPC_SUPPLEMENTAL_2DIGIT,
		UPC_SUPPLEMENTAL_5DIGIT,
		EAN13,
		JAN13,
		EAN8,
		ITF14,
		Codabar,
		PostNet,
		BOOKLAND,
		CODE11,
		CODE39,
		CODE39Extended,
		CODE93,
		LOGMARS,
		MSI_Mod10,
		Interleaved2of5,
		Standard2of5,
		CODE128,
		CODE128A,
		CODE128B,
		CODE128C,
		TELEPEN,
		FIM,
		PHARMACODE
	}
}
