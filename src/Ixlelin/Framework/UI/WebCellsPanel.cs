/*
 * Loads the rows of a stored query into a grid and writes one page of them as an HTML table.
 * Query() builds the query once from USQL_CODE and caches it, so the where-clause adders must run
 * before Process, which calls Make, reads every row into _Wxf and fixes the page. OnInit copies
 * the page number posted under Name + "_PAGE" into VIEW_STATUS, Process clamps it, and Render
 * writes that page together with a page input of the same name, so the number carries over from
 * one request to the next.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class WebCellsPanel
    {
        private ZZQLite _ZZQLite;
        private Wxf _Wxf = new Wxf();
        private int _Page = 1;
        public string ZZIXLELIN_EDITION = "";
        public string Name = "";
        public string UID_CODE = "";
        public string USQL_CODE = "";
        public string STATUS_CODE = "";
        public string DbName = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public string ZZEventArgs = "";
        public string Pointer_Value = "";
        public bool IsRender = true;
        public bool WxfLook_Up = false;
        public int PageSize = 15;
        public StreamContext Trans;
        public VContexts VIEW_STATUS = new VContexts();

        public void OnInit(HttpContext objHttpContext)
        {
            string cPage = objHttpContext.Request[Name + "_PAGE"];
            if (cPage != null)
            {
                VIEW_STATUS["PAGE"] = cPage;
            }
        }

        /// <summary>
        /// Built on first use, so Trans and UID_CODE must be set beforehand; later calls return the
        /// same object, so clauses added through it accumulate.
        /// </summary>
        private ZZQLite Query()
        {
            if (_ZZQLite == null)
            {
                ZZSQLStatement objStatement = new ZZSQLStatement();
                objStatement.Trans = Trans;
                objStatement.UID_CODE = UID_CODE;
                objStatement.Process(USQL_CODE);
                _ZZQLite = objStatement.oZZQLite;
            }
            return _ZZQLite;
        }

        public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
        {
            Query().AddSimpleWhereClause(cTable, cColumn, cValue);
        }

        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            Query().AddXWhereClause(cMode, cColumns, cValue);
        }

        public void Process()
        {
            ZZQLite objZZQLite = Query();
            objZZQLite.Make();
            QueryRows objRows = new QueryRows(Trans);
            objRows.CommandText = objZZQLite.SQLStatement;
            objRows.Open();
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;
            _Wxf.XDeclareStart();
            objZZQLite.AttributeMappings.ForEach(_Wxf.XDeclare);
            _Wxf.XDeclareFinal();
            for (; !objRows.EOF; objRows.MoveNext())
            {
                // Each primary-key column adds Base64(column=value), and the parts are joined by
                // |; a single key gives one part, such as the encoding of APM_DT=V0001-0002.
                string cPK = "";
                _Wxf.AddNew();
                for (int I = 0; I < objZZQLite.AttributeMappings.Count; I++)
                {
                    AttributeMapping objColumn = objZZQLite.AttributeMappings[I];
                    _Wxf[objColumn.Name] = objRows[I];
                    objZZCOLUMN.getDefault(objColumn.TableName, objColumn.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        cPK += (cPK != "" ? "|" : "") + ZZGeneral.Base64Encoder(objColumn.ColumnName + "=" + objRows[I]);
                    }
                }
                _Wxf.PK_DATA = cPK;
                _Wxf.Update();
            }
            objRows.Close();
            // Ceiling division with at least one page: 31 rows at 15 per page give (31+14)/15 = 3,
            // and no rows still give 1. A posted 99999999999 is clamped by getInteger to
            // int.MaxValue and then drops to the last page; a missing value or 0 gives page 1.
            int nPages = Math.Max(1, (_Wxf.Rows.Count + PageSize - 1) / PageSize);
            _Page = Math.Min(Math.Max(1, VIEW_STATUS.getInteger("PAGE")), nPages);
            VIEW_STATUS["PAGE"] = _Page.ToString();
            VIEW_STATUS["PAGES"] = nPages.ToString();
        }

        public void Render(HtmlTextWriter objTextWriter, ZZCaptions objCaptions)
        {
            if (!IsRender)
            {
                return;
            }
            objTextWriter.Write("<table class=\"grid\"><tr>");
            foreach (AttributeMapping objColumn in _Wxf.Columns)
            {
                objTextWriter.Write("<th>" + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + objColumn.ColumnName)) + "</th>");
            }
            objTextWriter.Write("</tr>");
            // An empty VIEW_STATUS_CODE is treated as VIEW.
            bool IsPickup = AComponent.Lists(STATUS_CODE, VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE);
            // Takes rows from (page-1)*PageSize, at most PageSize of them: page 3 of 31 rows
            // starts at 30 and takes 1, and with no rows the range is empty.
            foreach (VContexts objRow in _Wxf.Rows.GetRange((_Page - 1) * PageSize, Math.Min(PageSize, _Wxf.Rows.Count - (_Page - 1) * PageSize)))
            {
                // The row whose PK_DATA equals Pointer_Value is marked; when pickup is allowed,
                // clicking a row posts RETRIEVE:PICKUP with that row's PK_DATA.
                objTextWriter.Write("<tr" + (objRow["PK_DATA"] == Pointer_Value ? " class=\"marked\"" : "")
                    + (IsPickup ? " onclick=\"ZZPost('RETRIEVE:PICKUP', 'VIEW', '" + HttpUtility.HtmlEncode(objRow["PK_DATA"]) + "', false)\"" : "") + ">");
                foreach (AttributeMapping objColumn in _Wxf.Columns)
                {
                    objTextWriter.Write("<td>" + HttpUtility.HtmlEncode(objRow[objColumn.Name]) + "</td>");
                }
                objTextWriter.Write("</tr>");
            }
            objTextWriter.Write("</table><div class=\"pages\">Page <input type=\"number\" name=\"" + HttpUtility.HtmlEncode(Name) + "_PAGE\" value=\""
                + _Page + "\" min=\"1\" max=\"" + VIEW_STATUS["PAGES"] + "\" onchange=\"ZZPost('RETRIEVE:', 'VIEW', '', false)\"> of " + VIEW_STATUS["PAGES"] + "</div>");
        }
    }
}
