/*
 * Assembles one page from registered parts: panels, a lookup, a form, an optional cells panel and
 * a toolbar, each set through an Add method before OnInit and Render. OnInit copies posted request
 * values by name into the form's components and the lookup's fields. Render writes one POST form
 * holding the window status and panel values as hidden fields, the toolbar buttons allowed in the
 * current status and the encoded exception messages. The lookup, the form, the cells and a script
 * that posts events back follow.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class Window
    {
        /// <summary>
        /// ZZPost fills the hidden ZZEventArgs, ZZEventStatus and ZZEventOpts fields and submits;
        /// with IsClear it first blanks every field whose data-status list contains cStatus.
        /// RefreshData reposts as DEFAULT only while the view status is ADDNEW or UPDATE.
        /// </summary>
        private const string SCRIPT = @"<script>
function ZZPost(cArgs, cStatus, cOpts, IsClear) {
    var objForm = document.forms['ZZForm'];
    if (IsClear) {
        var objFields = objForm.querySelectorAll('[data-status]');
        for (var I = 0; I < objFields.length; I++) {
            if ((',' + objFields[I].getAttribute('data-status') + ',').indexOf(',' + cStatus + ',') >= 0) { objFields[I].value = ''; }
        }
    }
    objForm.ZZEventArgs.value = cArgs;
    objForm.ZZEventStatus.value = cStatus;
    objForm.ZZEventOpts.value = cOpts;
    objForm.submit();
}
function RefreshData(cUGET_CODE, cMode, cField) {
    var cStatus = document.forms['ZZForm'].ZZVIEW_STATUS_CODE.value;
    if (cStatus == 'ADDNEW' || cStatus == 'UPDATE') { ZZPost('DEFAULT', cStatus, '', false); }
}
</script>";
        /// <summary>
        /// Panels and toolbar start empty, but the lookup and form have no default and must be
        /// added before OnInit and Render.
        /// </summary>
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private XForm _Form;
        private WebCellsPanel _Cells;
        private WebBTNS _Toolbar = new WebBTNS();
        public string UID_CODE = "";
        public string DbName = "";
        public string ZZLiveBlock = "";
        public string LOGON_LANG = "";
        public string Template = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public StreamContext Trans;
        public XStatus WindowsStatus = new XStatus();
        public List<LogisticException> Exceptions = new List<LogisticException>();

        public void AddPanels(WebPanels objPanels)
        {
            _Panels = objPanels;
        }

        public void AddLookUp(WebLookup objLookup)
        {
            _Lookup = objLookup;
        }

        public void AddWebForm(XForm objForm)
        {
            _Form = objForm;
        }

        public void AddWxfPanel(WebCellsPanel objCells)
        {
            _Cells = objCells;
        }

        public void AddToolBar(WebBTNS objToolbar)
        {
            _Toolbar = objToolbar;
        }

        public void OnInit(HttpContext objHttpContext)
        {
            // The copy lets the lookup fields be added without changing the form's own component
            // list.
            List<AComponent> objFields = new List<AComponent>(_Form.Components);
            objFields.Add(_Lookup);
            objFields.Add(_Lookup.XWebOption);
            foreach (AComponent objField in objFields)
            {
                string cValue = objHttpContext.Request[objField.Name];
                // Fields absent from the request keep their current Text.
                if (cValue != null)
                {
                    objField.Text = cValue;
                }
            }
        }

        private static string Hidden(string cName, string cValue)
        {
            return "<input type=\"hidden\" name=\"" + HttpUtility.HtmlEncode(cName) + "\" value=\"" + HttpUtility.HtmlEncode(cValue) + "\">";
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            // An empty view status is treated as VIEW.
            string cStatus = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.DbName = DbName;
            objCaptions.LoadCaption();
            objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(UID_CODE) + "</title>"
                + "<style>.marked{background:#ffd}.grid tr[onclick]{cursor:pointer}.exceptions{color:#b00}input[readonly]{background:#eee}</style>"
                + "</head><body><form id=\"ZZForm\" method=\"post\" action=\"" + HttpUtility.HtmlEncode(UID_CODE) + ".aspx\">");
            foreach (string cName in WindowsStatus.Keys)
            {
                bool IsEvent = cName.StartsWith("ZZEvent");
                // IsPostBack is always written as YES and every ZZEvent field blank, so the next
                // post carries only the event the script sets; other status values round-trip
                // unchanged.
                objTextWriter.Write(Hidden(cName, cName == "IsPostBack" ? "YES" : IsEvent ? "" : WindowsStatus[cName]));
            }
            foreach (string cName in _Panels.Keys)
            {
                // Panel values post back under "ZZPanels." followed by their key.
                objTextWriter.Write(Hidden("ZZPanels." + cName, _Panels[cName]));
            }
            objTextWriter.Write("<div class=\"toolbar\">");
            // A button appears only when the current status is a whole entry of its STATUS_CODE
            // list.
            foreach (VContexts objButton in _Toolbar.Buttons.FindAll(b => AComponent.Lists(b["STATUS_CODE"], cStatus)))
            {
                // A DEFAULT button posts with clearing on, so fields editable in its event status
                // are emptied before submit.
                objTextWriter.Write("<button type=\"button\" onclick=\"" + HttpUtility.HtmlEncode("ZZPost('" + objButton["EVENT_ARGS"] + "', '"
                    + objButton["EVENT_STATUS"] + "', '', " + (objButton["EVENT_ARGS"] == "DEFAULT" ? "true" : "false") + ")") + "\">"
                    + HttpUtility.HtmlEncode(objButton["CAPTION"]) + "</button>");
            }
            objTextWriter.Write("</div><ul class=\"exceptions\">");
            foreach (LogisticException objException in Exceptions)
            {
                // Each line reads the name, a colon and the caption for the Logistic code,
                // followed by the reference after a comma when it is present.
                objTextWriter.Write("<li>" + HttpUtility.HtmlEncode(objException.Name + ": " + objCaptions.Caption(UID_CODE, objException.Logistic)
                    + (objException.Refx != "" ? ", " + objException.Refx : "")) + "</li>");
            }
            objTextWriter.Write("</ul>");
            _Lookup.Render(objTextWriter, cStatus, Trans);
            _Form.Render(objTextWriter, cStatus);
            // The cells panel is drawn only when one was added.
            if (_Cells != null)
            {
                _Cells.Render(objTextWriter, objCaptions);
            }
            objTextWriter.Write("</form>" + SCRIPT + "</body></html>");
        }
    }
}
