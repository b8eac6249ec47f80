/*
 * Builds a WebBTNS button set from ZZBTNS rows. BTNS_CODE may hold several codes separated by ';'.
 * Each code is queried in turn and its buttons are appended in that order, sorted by ORDINAL
 * within the group. A row is kept when its BTN_CLASS_CODE matches and its DATA_STATUS_CODE is
 * null, empty or equal to the current DATA_STATUS_CODE.
 */
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
    public class ZZBTNS : BLogic
    {
        public string BTNS_CODE = "";
        public string BTN_CLASS_CODE = "";
        public string UID_CODE = "";
        public string DATA_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public WebBTNS XWebBTNS = new WebBTNS();

        public void Process()
        {
            // A fresh set on each call keeps repeated Process calls from stacking duplicate
            // buttons.
            XWebBTNS = new WebBTNS();
            foreach (string cBTNS_CODE in BTNS_CODE.Split(';'))
            {
                XWebBTNS.Buttons.AddRange(Trans.RetrieveRows("SELECT * FROM ZZBTNS WHERE BTNS_CODE = @p0 AND BTN_CLASS_CODE = @p1"
                    + " AND COALESCE(DATA_STATUS_CODE, '') IN ('', @p2) ORDER BY ORDINAL", cBTNS_CODE, BTN_CLASS_CODE, DATA_STATUS_CODE));
            }
        }
    }
}
