/*
 * Loads a stored query definition from ZZUSQL by code and wraps its column list, FROM text and
 * ORDER BY text in a ZZQLite. Callers then add filters to oZZQLite and call its Make. oZZQLite is
 * null until Process runs.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class ZZSQLStatement : BLogic
    {
        public string UID_CODE = "";
        public int Restrict = 0;
        public ZZQLite oZZQLite;

        public void Process(string cUSQL_CODE)
        {
            VContexts objUSQL = Trans.RetrieveRow("SELECT * FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE);
            oZZQLite = new ZZQLite(objUSQL["SQL_COLUMNS"], objUSQL["SQL_FROM"], objUSQL["SQL_ORDER"]);
            // Restrict is copied once here, so changing it after Process does not affect the
            // query.
            oZZQLite.Restrict = Restrict;
        }
    }
}
