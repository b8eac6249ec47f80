/*
 * Loads the ZZXDEPEND rows for the form code in UID_CODE, ordered by OBJECT_NAME, into Depends.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class XDepend : XOption
    {
        public List<VContexts> Depends = new List<VContexts>();

        public void Process()
        {
            Depends = UIDRows("ZZXDEPEND", "OBJECT_NAME");
        }
    }
}
