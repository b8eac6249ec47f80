/*
 * Collects panel values sent with the current request into Panels. Every query-string or form key
 * that starts with "ZZPanels." is stored under the rest of its name, so "ZZPanels.Main" sets
 * Panels["Main"]. It needs a current HttpContext.
 */
using System.Web;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
    public class dbTab : BLogic
    {
        private const string ZZPANELS = "ZZPanels.";
        public string UID_CODE = "";
        public WebPanels Panels = new WebPanels();

        public void Create()
        {
            HttpRequest objRequest = HttpContext.Current.Request;
            // The value is read through objRequest[cName], which checks the query string before
            // the form, so a key present in both gets the query-string value both times.
            foreach (string[] cNames in new string[][] { objRequest.QueryString.AllKeys, objRequest.Form.AllKeys })
            {
                foreach (string cName in cNames)
                {
                    // AllKeys can contain null for a parameter sent without a name, which is why
                    // nulls are skipped.
                    if (cName != null && cName.StartsWith(ZZPANELS))
                    {
                        Panels[cName.Substring(ZZPANELS.Length)] = objRequest[cName];
                    }
                }
            }
        }
    }
}
