/*
 * Reads a boolean setting from ZZSETTING and uses the given default text when no row exists.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class ZZSetting : BLogic
    {
        public bool getBoolean(string cSetting_Code, string cDefault)
        {
            VContexts objSetting = Trans.RetrieveRow("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", cSetting_Code);
            if (objSetting.Count == 0)
            {
                // The default is placed in the empty row so it goes through the same getBoolean
                // parsing as a stored value.
                objSetting["SETTING_VALUE"] = cDefault;
            }
            return objSetting.getBoolean("SETTING_VALUE");
        }
    }
}
