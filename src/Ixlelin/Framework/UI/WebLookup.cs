/*
 * Quick lookup control that renders its option list, a text box, and a button posting a
 * RETRIEVE:LOOKUP event in VIEW status.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebLookup : AComponent
    {
        public string UGET_CODE = "";
        public string DbName = "";
        public StreamContext Trans;
        public WebOption XWebOption = new WebOption();

        public WebLookup()
        {
            // Default name under which the typed text is posted and read back in Window.OnInit.
            Name = "Txt_Quick_Lookup";
        }

        public override void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            objTextWriter.Write("<div class=\"lookup\">");
            XWebOption.Render(objTextWriter, cVIEW_STATUS_CODE, objTrans);
            // The box ignores STATUS_CODE, so it is never read-only or hidden.
            objTextWriter.Write("<input type=\"text\" name=\"" + HttpUtility.HtmlEncode(Name) + "\" value=\"" + HttpUtility.HtmlEncode(Text) + "\">"
                + "<button type=\"button\" onclick=\"ZZPost('RETRIEVE:LOOKUP', 'VIEW', '', false)\">Lookup</button></div>");
        }
    }
}
