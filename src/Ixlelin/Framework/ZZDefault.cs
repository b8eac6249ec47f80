/*
 * Fills in missing values from ZZDEFAULT rows keyed by UID_CODE and column name. A supplied value
 * always wins. Only an empty string, or zero in the numeric overloads, triggers the lookup.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class ZZDefault : BLogic
    {
        private XConvert _Convert = new XConvert();
        public string UID_CODE = "";

        public string getDefault(string cColumn, string cValue)
        {
            if (!Dot.StreamObject.Util.IsNullOrEmpty(cValue))
            {
                return cValue;
            }
            VContexts objDefault = Trans.RetrieveRow("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn);
            // When no default row exists, the original empty value is returned unchanged.
            return objDefault.Count > 0 ? objDefault["DEFAULT_VALUE"] : cValue;
        }

        public int getDefault(string cColumn, int nValue)
        {
            // Zero counts as missing, so an explicit 0 is replaced whenever a default exists. The
            // default text comes from the string overload called with "" and is converted through
            // XConvert.
            return nValue != 0 ? nValue : _Convert.ToInt(getDefault(cColumn, ""));
        }

        public decimal getDefault(string cColumn, decimal nValue)
        {
            return nValue != 0 ? nValue : _Convert.ToDecimal(getDefault(cColumn, ""));
        }
    }
}
