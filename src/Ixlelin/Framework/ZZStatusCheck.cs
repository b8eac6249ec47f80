/*
 * Looks for a ZZSTATUSCHECK row that matches a status type, status code and activity code.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class ZZStatusCheck : BLogic
    {
        public string Caption = "";

        public bool Validate(string cSTATUS_TYPE, string cSTATUS_CODE, string cATVT_CODE)
        {
            VContexts objCheck = Trans.RetrieveRow("SELECT CAPTION FROM ZZSTATUSCHECK WHERE STATUS_TYPE = @p0 AND STATUS_CODE = @p1 AND ATVT_CODE = @p2",
                cSTATUS_TYPE, cSTATUS_CODE, cATVT_CODE);
            Caption = objCheck["CAPTION"];
            // Returns true only when no row matches. When it returns false, Caption holds that
            // row's CAPTION.
            return objCheck.Count == 0;
        }
    }
}
