/*
 * Formats doubles as quantities, prices or currency, parses them back, and builds matching custom
 * format strings. All of these read shared static settings: decimal digits per kind and the group
 * separator. Each call builds a fresh NumberFormatInfo from the current values, so a change to a
 * setting affects every later call.
 */
namespace DataAccess
{
    public  class StsticValue
    {
        public static int s_QtyFormat = 2;
        public static int s_PriceFormat = 2;
        public static int s_CurrencyFormat = 5;
        public static string s_NumberGroupSeparator = ",";

        public static bool s_UsingTimeInFunctionsAndReports = false;
        public static string GetQtyFormates(double d)
        {
            // A zero quantity setting switches to "0.##", which uses the current culture, shows at
            // most two decimals and no grouping.
            if (s_QtyFormat != 0)
            {
                System.Globalization.NumberFormatInfo info = new System.Globalization.NumberFormatInfo();
                info.NumberGroupSeparator = s_NumberGroupSeparator;
                info.NumberDecimalDigits = s_QtyFormat;
                // The "N" format adds grouping. With two digits, 1234.5 gives "1,234.50", and the
                // decimal point comes from the new NumberFormatInfo.
                return d.ToString("N", info);
            }
            else
            {
                return d.ToString("0.##");
            }
        }



        public static string GetPriceFormates(double d)
        {
            System.Globalization.NumberFormatInfo info = new System.Globalization.NumberFormatInfo();
            info.NumberGroupSeparator = s_NumberGroupSeparator;
            info.NumberDecimalDigits = s_PriceFormat;
            return d.ToString("N", info);
        }

        public static string GetCurrencyFormates(double d)
        {
            System.Globalization.NumberFormatInfo info = new System.Globalization.NumberFormatInfo();
            info.NumberGroupSeparator = s_NumberGroupSeparator;
            info.NumberDecimalDigits = s_CurrencyFormat;
            return d.ToString("N", info);
        }

        public static double GetDoubleFromFormated(string s)
        {
            System.Globalization.NumberFormatInfo info = new System.Globalization.NumberFormatInfo();
            info.NumberGroupSeparator = s_NumberGroupSeparator;
            // The default styles accept group separators, so output from the methods above parses
            // back. Null or invalid text throws.
            return double.Parse(s, info);
        }

        public static string getQtyFormatString()
        {
            // With a "," separator and two digits, this gives "#,##0.00".
            return "#" + s_NumberGroupSeparator + new string('#', s_QtyFormat) + "0" + "." + new string('0', s_QtyFormat);
        }

        public static string getPriceFormatString()
        {
            return "#" + s_NumberGroupSeparator + new string('#', s_PriceFormat) + "0" + "." + new string('0', s_PriceFormat);
        }

        public static string getCurrencyFormatString()
        {
            return "#" + s_NumberGroupSeparator + new string('#', s_CurrencyFormat) + "0" + "." + new string('0', s_CurrencyFormat);
        }
    }
}
