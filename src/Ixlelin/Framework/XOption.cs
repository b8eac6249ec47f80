/*
 * Base for option loaders that fetch the rows of a given table that belong to the form code in
 * UID_CODE, sorted by a given column.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class XOption : BLogic
    {
        public string UID_CODE = "";

        protected List<VContexts> UIDRows(string cTable, string cOrder)
        {
            // UID_CODE is bound as @p0, while the table and order column are written directly into
            // the SQL text.
            return Trans.RetrieveRows("SELECT * FROM " + cTable + " WHERE UID_CODE = @p0 ORDER BY " + cOrder, UID_CODE);
        }
    }
}
