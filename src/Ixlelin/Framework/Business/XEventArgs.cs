/*
 * Data holder for an event: codes, sender, a row limit and a VContexts of values.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class XEventArgs
    {
        public string UDEF_CODE = "";
        public string Events = "";
        public string STATUS_CODE = "";
        public string Sender = "";
        public int Top = 0;
        public VContexts Data = new VContexts();
    }
}
