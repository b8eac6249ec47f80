/*
 * Lays out a form's components as an HTML table. Components are sorted by Index only at render
 * time, and the caption objects added through AuthObject are appended after them unsorted.
 * AddXDepend copies DEPEND_NAME from dependency rows onto every component whose Name matches the
 * row's OBJECT_NAME. Render first writes hidden components outside any table, then opens one row
 * and writes a header cell and a data cell for each visible component, starting a new row where
 * NEW_LINE is set. A single StreamContext is shared by all component renders in one Render call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class XForm
    {
        private List<AComponent> _AuthObjects = new List<AComponent>();
        internal List<AComponent> Components = new List<AComponent>();
        public string UID_CODE = "";
        public string DbName = "";

        public void AddObject(AComponent objComponent)
        {
            Components.Add(objComponent);
        }

        public void AuthObject(WebCaption objCaption)
        {
            _AuthObjects.Add(objCaption);
        }

        public void AddXDepend(List<VContexts> objDepends)
        {
            foreach (VContexts objDepend in objDepends)
            {
                // Names can repeat, so every matching component gets the dependency; a later row
                // for the same name overwrites an earlier one.
                foreach (AComponent objComponent in Components.FindAll(c => c.Name == objDepend["OBJECT_NAME"]))
                {
                    objComponent.DEPEND = objDepend["DEPEND_NAME"];
                }
            }
        }

        public void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE)
        {
            StreamContext objTrans = new StreamContext(DbName);
            // Index ordering applies only to Components; captions from AuthObject keep their
            // insertion order and always come last.
            List<AComponent> objFields = Components.OrderBy(c => c.Index).Concat(_AuthObjects).ToList();
            // Hidden components are written before the table opens, so they take up no header or
            // data cells.
            foreach (AComponent objComponent in objFields.FindAll(c => c.IsHidden))
            {
                objComponent.Render(objTextWriter, cVIEW_STATUS_CODE, objTrans);
            }
            objTextWriter.Write("<table class=\"form\"><tr>");
            bool IsFirst = true;
            foreach (AComponent objComponent in objFields.FindAll(c => !c.IsHidden))
            {
                // NEW_LINE on the first visible component is ignored because a row is already
                // open; without the IsFirst check the table would start with an empty row. The
                // caption is HTML-encoded, and Compulsory appends " *".
                objTextWriter.Write((objComponent.NEW_LINE && !IsFirst ? "</tr><tr>" : "") + "<th>" + HttpUtility.HtmlEncode(objComponent.Caption)
                    + (objComponent.Compulsory ? " *" : "") + "</th><td colspan=\"" + objComponent.COLSPAN + "\">");
                objComponent.Render(objTextWriter, cVIEW_STATUS_CODE, objTrans);
                objTextWriter.Write("</td>");
                IsFirst = false;
            }
            objTextWriter.Write("</tr></table>");
        }
    }
}
