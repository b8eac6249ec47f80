/*
 * One shared instance looks up ZZLIVEBLOCK rows by their LIVE_BLOCK key. DbName must be set on
 * that instance before the indexer is used. Each read opens a new StreamContext and queries again,
 * and nothing is cached.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();
        public string DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public VContexts this[string cLiveBlock]
        {
            get { return new StreamContext(DbName).RetrieveRow("SELECT * FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock); }
        }
    }
}
