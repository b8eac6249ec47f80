/*
 * A case-insensitive string map in which a missing name reads as an empty string and a null write
 * is stored as empty, with readers that turn the text into integers and booleans.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string this[string cName]
        {
            get
            {
                string cValue;
                return _Values.TryGetValue(cName, out cValue) ? cValue : "";
            }
            set { _Values[cName] = value ?? ""; }
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        public IEnumerable<string> Keys
        {
            get { return _Values.Keys; }
        }

        public string getValue(string cName)
        {
            return this[cName];
        }

        /// <summary>
        /// A failed parse leaves 0, and the value is clamped to the int range and truncated toward
        /// zero, so "2.7" gives 2 and "99999999999" gives int.MaxValue.
        /// </summary>
        public int getInteger(string cName)
        {
            decimal nValue;
            decimal.TryParse(this[cName], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out nValue);
            return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, nValue));
        }

        public bool getBoolean(string cName)
        {
            // Only YES, Y, 1 and TRUE, in any case and with surrounding spaces, read as true.
            string cValue = this[cName].Trim().ToUpperInvariant();
            return cValue == "YES" || cValue == "Y" || cValue == "1" || cValue == "TRUE";
        }
    }
}
