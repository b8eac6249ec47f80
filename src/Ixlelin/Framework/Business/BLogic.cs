/*
 * Holds a live block text, a logon id and a StreamContext.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public string ZZLiveBlock = "";
        public string ZZLOGON_ID = "";
        public StreamContext Trans;
    }
}
