/*
 * Loads the ZZCDF rows for the form code in UID_CODE, ordered by ORDINAL, into ZZCDFS.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class ZZCDF : XOption
    {
        public List<VContexts> ZZCDFS = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = UIDRows("ZZCDF", "ORDINAL");
        }
    }
}
