/*
 * Builds a SELECT statement from a ';'-separated column list, a FROM clause and an ORDER BY
 * clause. Each listed column is stored as a table and column pair. Filters can only target listed
 * columns, matched by full "table.column" or by bare column name, and names that match nothing are
 * dropped. Filters accumulate and are joined with AND. Make must run after all filters are added,
 * because it writes SQLStatement from the state at that moment.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class ZZQLite
    {
        private string _From;
        private string _Order;
        private List<string> _Wheres = new List<string>();
        public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
        public int Restrict = 0;
        public string SQLStatement = "";

        public ZZQLite(string cColumns, string cFrom, string cOrder)
        {
            // "t.a; u.b" gives the pairs t/a and u/b. A name without a dot uses the same text for
            // table and column, so "a" becomes a.a, while "s.t.c" becomes s/c.
            foreach (string cColumn in cColumns.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] cParts = cColumn.Trim().Split('.');
                AttributeMappings.Add(new AttributeMapping { TableName = cParts[0], ColumnName = cParts[cParts.Length - 1] });
            }
            _From = cFrom;
            _Order = cOrder;
        }

        private string Column(string cColumn)
        {
            // The first match wins, so a bare name such as "b" resolves to the first listed column
            // named b, whatever its table.
            AttributeMapping objColumn = AttributeMappings.Find(c => string.Equals(c.TableName + "." + c.ColumnName, cColumn.Trim(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(c.ColumnName, cColumn.Trim(), StringComparison.OrdinalIgnoreCase));
            return objColumn == null ? null : objColumn.TableName + "." + objColumn.ColumnName;
        }

        private static string SqlText(string cValue)
        {
            // Doubles single quotes so the value stays one SQL string literal; for example, O'Neil
            // becomes 'O''Neil'.
            return "'" + cValue.Replace("'", "''") + "'";
        }

        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            List<string> cTerms = new List<string>();
            if (!Dot.StreamObject.Util.IsNullOrEmpty(cValue))
            {
                // In ZZLOOKUP_ANY_COLUMN mode the value is searched in each listed column and the
                // terms are ORed, so a row matches if any of those columns contains it. Other
                // modes treat cColumns as a single name.
                foreach (string cColumn in cMode == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns })
                {
                    string cName = Column(cColumn);
                    if (cName != null)
                    {
                        // The value is wrapped in % signs for a contains-match: "ab" on t.a gives
                        // t.a LIKE '%ab%'.
                        cTerms.Add(cName + " LIKE " + SqlText("%" + cValue + "%"));
                    }
                }
            }
            // An empty value, or no matched column, adds no clause at all instead of a filter that
            // matches nothing.
            if (cTerms.Count > 0)
            {
                _Wheres.Add("(" + string.Join(" OR ", cTerms) + ")");
            }
        }

        public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
        {
            string cName = Column(cTable + "." + cColumn);
            if (cName != null)
            {
                _Wheres.Add(cName + " = " + SqlText(cValue));
            }
        }

        public void Make()
        {
            // An empty _Order omits ORDER BY, and LIMIT is added only when Restrict is positive.
            // Example: column t.a, from t, one filter on "x", order t.a and Restrict 10 give
            // SELECT t.a FROM t WHERE (t.a LIKE '%x%') ORDER BY t.a LIMIT 10.
            SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.ConvertAll(c => c.TableName + "." + c.ColumnName))
                + " FROM " + _From
                + (_Wheres.Count > 0 ? " WHERE " + string.Join(" AND ", _Wheres) : "")
                + (_Order != "" ? " ORDER BY " + _Order : "")
                + (Restrict > 0 ? " LIMIT " + Restrict : "");
        }
    }
}
