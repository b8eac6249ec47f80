/*
 * Form field components that render themselves as HTML inputs. AComponent writes an input whose
 * type, value and attributes come from virtual members, and subclasses replace just the input
 * type, the shown value or the whole markup. STATUS_CODE is a comma list of view statuses in which
 * the field is editable, and the field is read-only in all others. A STATUS_CODE of exactly HIDDEN
 * renders a hidden input. Names, values and texts are HTML-encoded before being written.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class AComponent
    {
        public string Name = "";
        public string Text = "";
        public string Caption = "";
        public string STATUS_CODE = "";
        public string OnBlurEvents = "";
        public int Length = 0;
        public int Height = 0;
        public int Decimal_Point = 0;
        public int COLSPAN = 1;
        public int ROWSPAN = 1;
        public int Index = 0;
        public bool Compulsory = false;
        public bool NEW_LINE = false;
        public bool NEW_CELL = false;
        public bool LINE_REVEAL = false;
        internal string DEPEND = "";

        public virtual bool IsHidden
        {
            get { return STATUS_CODE == "HIDDEN"; }
        }

        /// <summary>
        /// True when cCode is one whole entry of the comma list, e.g. ("ADDNEW,UPDATE", "UPDATE")
        /// is true but ("ADDNEW", "ADD") is false because commas pad both sides. An empty cCode
        /// matches an empty list.
        /// </summary>
        public static bool Lists(string cCodes, string cCode)
        {
            return ("," + cCodes + ",").Contains("," + cCode + ",");
        }

        protected virtual string InputType
        {
            get { return "text"; }
        }

        protected virtual string Value
        {
            get { return Text; }
        }

        /// <summary>
        /// Adds readonly unless the view status is listed in STATUS_CODE, maxlength only for a
        /// positive Length, and onblur and data-depend only when they are set.
        /// </summary>
        protected virtual string Attributes(string cVIEW_STATUS_CODE)
        {
            return " name=\"" + HttpUtility.HtmlEncode(Name) + "\" data-status=\"" + HttpUtility.HtmlEncode(STATUS_CODE) + "\""
                + (Length > 0 ? " maxlength=\"" + Length + "\"" : "")
                + (Lists(STATUS_CODE, cVIEW_STATUS_CODE) ? "" : " readonly")
                + (OnBlurEvents != "" ? " onblur=\"" + HttpUtility.HtmlEncode(OnBlurEvents) + "\"" : "")
                + (DEPEND != "" ? " data-depend=\"" + HttpUtility.HtmlEncode(DEPEND) + "\"" : "");
        }

        public virtual void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            // A hidden field keeps its name, value and attributes; only the type changes.
            objTextWriter.Write("<input type=\"" + (IsHidden ? "hidden" : InputType) + "\"" + Attributes(cVIEW_STATUS_CODE)
                + " value=\"" + HttpUtility.HtmlEncode(Value) + "\">");
        }
    }

    public class WebDigitBox : AComponent
    {
    }

    public class WebFloatBox : AComponent
    {
        /// <summary>
        /// Shows Text with exactly Decimal_Point decimals when it parses as an invariant number,
        /// e.g. "1,234.5" with 2 gives "1234.50"; text that does not parse is shown unchanged.
        /// </summary>
        protected override string Value
        {
            get
            {
                decimal nValue;
                return decimal.TryParse(Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out nValue)
                    ? nValue.ToString("F" + Decimal_Point, System.Globalization.CultureInfo.InvariantCulture) : Text;
            }
        }
    }

    public class WebDateBox : AComponent
    {
        protected override string InputType
        {
            get { return "date"; }
        }
    }

    public class WebCheckBox : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            // The posted value is always YES, and the box starts checked only when Text is exactly
            // YES.
            objTextWriter.Write("<input type=\"" + (IsHidden ? "hidden" : "checkbox") + "\"" + Attributes(cVIEW_STATUS_CODE)
                + " value=\"YES\"" + (Text == "YES" ? " checked" : "") + ">");
        }
    }

    public class WebHideBox : AComponent
    {
        /// <summary>
        /// Always hidden, whatever STATUS_CODE holds.
        /// </summary>
        public override bool IsHidden
        {
            get { return true; }
        }
    }

    public class WebMemoBox : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            // A hidden memo falls back to a hidden input so its text is still posted.
            if (IsHidden)
            {
                base.Render(objTextWriter, cVIEW_STATUS_CODE, objTrans);
                return;
            }
            objTextWriter.Write("<textarea" + Attributes(cVIEW_STATUS_CODE) + ">" + HttpUtility.HtmlEncode(Text) + "</textarea>");
        }
    }

    public class WebCaption : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            // Writes only the encoded text, with no name, so nothing is posted for it.
            objTextWriter.Write("<span>" + HttpUtility.HtmlEncode(Text) + "</span>");
        }
    }
}
