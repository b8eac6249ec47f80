/*
 * Drop-down field built from value and caption pairs, kept in the order they are added.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebOption : AComponent
    {
        private List<string[]> _Options = new List<string[]>();
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";

        public void Add(string cValue, string cCaption)
        {
            _Options.Add(new string[] { cValue, cCaption });
        }

        public override void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            // When hidden, posts the first option's value instead of Text, or empty text when
            // there are no options.
            if (IsHidden)
            {
                objTextWriter.Write("<input type=\"hidden\" name=\"" + HttpUtility.HtmlEncode(Name) + "\" value=\""
                    + HttpUtility.HtmlEncode(_Options.Count > 0 ? _Options[0][0] : "") + "\">");
                return;
            }
            // The select gets no status, readonly or maxlength attributes.
            objTextWriter.Write("<select name=\"" + HttpUtility.HtmlEncode(Name) + "\">");
            foreach (string[] cOption in _Options)
            {
                // The option whose value equals Text exactly is selected; if none matches, the
                // browser shows the first option.
                objTextWriter.Write("<option value=\"" + HttpUtility.HtmlEncode(cOption[0]) + "\"" + (cOption[0] == Text ? " selected" : "") + ">"
                    + HttpUtility.HtmlEncode(cOption[1]) + "</option>");
            }
            objTextWriter.Write("</select>");
        }
    }
}
