/*
 * Toolbar button list; Window reads STATUS_CODE, EVENT_ARGS, EVENT_STATUS and CAPTION from each
 * entry.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebBTNS
    {
        public List<VContexts> Buttons = new List<VContexts>();
    }
}
