/*
 * Converts between text and numbers or dates in the invariant culture; unparsable text becomes 0,
 * integers are clamped to the int range, and DateTime.MinValue prints as empty.
 */
using System;
using System.Globalization;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class XConvert
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;

        public string ToString(string cValue)
        {
            return cValue ?? "";
        }

        public string ToString(int nValue)
        {
            return nValue.ToString(CultureInfo.InvariantCulture);
        }

        public string ToString(decimal nValue)
        {
            return nValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Goes through ToDecimal, so "3000000000" gives int.MaxValue and "-2.9" truncates to -2.
        /// </summary>
        public int ToInt(string cValue)
        {
            return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, ToDecimal(cValue)));
        }

        public decimal ToDecimal(string cValue)
        {
            decimal nValue;
            // NumberStyles.Number accepts signs, decimal points and thousands separators but no
            // exponent, so "1e3" gives 0.
            decimal.TryParse(cValue, NumberStyles.Number, CultureInfo.InvariantCulture, out nValue);
            return nValue;
        }

        public string ToDateTimeString(DateTime dValue)
        {
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
