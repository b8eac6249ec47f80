/*
 * Sets PK_COLUMN_BIT to whether a column appears in the list that Trans.Columns returns for a
 * table with its flag set to true.
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class ZZCOLUMN : BLogic
    {
        /// <summary>
        /// Caches each table's column list for the life of this object, so a table is queried only
        /// once per instance.
        /// </summary>
        private Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>();
        public bool PK_COLUMN_BIT = false;

        public void getDefault(string cTable, string cColumn)
        {
            if (!_Keys.ContainsKey(cTable))
            {
                _Keys[cTable] = Trans.Columns(cTable, true);
            }
            // The match ignores case, so "id" matches "ID".
            PK_COLUMN_BIT = _Keys[cTable].Exists(c => string.Equals(c, cColumn, StringComparison.OrdinalIgnoreCase));
        }
    }
}
