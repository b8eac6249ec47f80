/*
 * Copies a fixed set of request values about the page's event and view state into this context
 * under the same names. Later code can then read them from here without going back to the request.
 */
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class XStatus : VContexts
    {
        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string cName in new string[] { "ZZLiveBlock", "LOGON_LANG", "ZZEventArgs", "ZZEventStatus", "ZZEventStage",
                "ZZEventOpts", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" })
            {
                // HttpRequest's indexer searches the query string, form, cookies and server
                // variables in turn, and a name found in none of them gives null.
                this[cName] = objHttpContext.Request[cName];
            }
        }
    }
}
