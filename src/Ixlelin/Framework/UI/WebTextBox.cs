/*
 * Text input that can offer suggestions through an HTML datalist. UGET_CODE either lists the
 * choices inline in braces or is passed to ZZSQLStatement, whose generated SQL is run to fetch one
 * column of values. Suggestions are written only for visible, editable fields that have a
 * UGET_CODE.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebTextBox : AComponent
    {
        public WebBrowser Browser;
        public string UGET_CODE = "";

        /// <summary>
        /// Inline form: "{A,B,C}" gives A, B and C; entries are not trimmed, so "{A, B}" gives "A"
        /// and " B".
        /// </summary>
        private List<string> Choices(StreamContext objTrans)
        {
            if (UGET_CODE.StartsWith("{"))
            {
                return new List<string>(UGET_CODE.Trim('{', '}').Split(','));
            }
            ZZSQLStatement objStatement = new ZZSQLStatement();
            objStatement.Trans = objTrans;
            objStatement.Process(UGET_CODE);
            objStatement.oZZQLite.Make();
            QueryRows objRows = new QueryRows(objTrans);
            objRows.CommandText = objStatement.oZZQLite.SQLStatement;
            objRows.Open();
            // The value column is the part of ACTIVE_FIELD after its first dot, e.g. "T.NAME"
            // gives NAME; with no dot the whole text is used. Browser must be set.
            string cField = Browser.ACTIVE_FIELD.Substring(Browser.ACTIVE_FIELD.IndexOf('.') + 1);
            List<string> cChoices = new List<string>();
            for (; !objRows.EOF; objRows.MoveNext())
            {
                // Values are read as text, so nulls become empty strings.
                cChoices.Add(objRows.getValue(cField));
            }
            objRows.Close();
            return cChoices;
        }

        protected override string Attributes(string cVIEW_STATUS_CODE)
        {
            // Links the input to the datalist whose id is Name followed by _LIST.
            return base.Attributes(cVIEW_STATUS_CODE) + (UGET_CODE != "" ? " list=\"" + HttpUtility.HtmlEncode(Name) + "_LIST\"" : "");
        }

        public override void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            base.Render(objTextWriter, cVIEW_STATUS_CODE, objTrans);
            // Skips the list, and so the query, for hidden or read-only fields and when UGET_CODE
            // is empty.
            if (UGET_CODE == "" || IsHidden || !Lists(STATUS_CODE, cVIEW_STATUS_CODE))
            {
                return;
            }
            objTextWriter.Write("<datalist id=\"" + HttpUtility.HtmlEncode(Name) + "_LIST\">");
            foreach (string cChoice in Choices(objTrans))
            {
                objTextWriter.Write("<option value=\"" + HttpUtility.HtmlEncode(cChoice) + "\">");
            }
            objTextWriter.Write("</datalist>");
        }
    }
}
