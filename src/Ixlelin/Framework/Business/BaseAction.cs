/*
 * HTTP handler that drives each request through fixed stages: OnInit, then Process, which
 * dispatches on ZZEventArgs to one virtual hook, then Render into the response. Subclasses
 * override the hooks, whose base versions do nothing. IsReusable is false, so an instance is not
 * reused across requests.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BaseAction : IHttpHandler
    {
        public StreamContext Trans;
        public string DbName = "";
        public string ZZEventArgs = "";
        public string ZZVIEW_STATUS_CODE = "";

        public bool IsReusable
        {
            get { return false; }
        }

        public virtual void OnInit(HttpContext objHttpContext)
        {
        }

        public virtual void OnRetrieve(string cDefined_Code)
        {
        }

        public virtual void OnDefault()
        {
        }

        public virtual void OnAddNew()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnDelete()
        {
        }

        public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
        {
        }

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
        }

        public virtual void Process()
        {
            // Splits into at most three parts on colons, e.g. "USERDEF:SAVE:A:B" gives USERDEF,
            // SAVE and "A:B"; null arguments are treated as empty.
            string[] cArgs = (ZZEventArgs ?? "").Split(new char[] { ':' }, 3);
            // An empty event name is handled as a retrieve; unknown names match no case and run no
            // hook.
            switch (cArgs[0])
            {
                case "":
                case "RETRIEVE":
                    OnRetrieve(cArgs.Length > 1 ? cArgs[1] : "");
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                case "USERDEF":
                    // Missing parts are passed as empty strings.
                    OnUserDef(cArgs.Length > 1 ? cArgs[1] : "", cArgs.Length > 2 ? cArgs[2] : "");
                    break;
            }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            OnInit(objHttpContext);
            Process();
            // Writes directly to the response output, and Flush pushes the buffered markup out
            // before the handler returns.
            HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(objTextWriter);
            objTextWriter.Flush();
        }
    }
}
