/*
 * Builds a parameterized SQL WHERE fragment from column comparisons and nested groups. Each term
 * method queues a (column, operator, value) triple, and NewCondition adds a child group. Sql later
 * checks every column against the table's real column list and drops unknown ones. It appends
 * values to one shared parameter list, so placeholders number consecutively across the whole tree.
 * A condition's own terms are joined with AND, and its child groups with OR.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class Condition
    {
        /// <summary>
        /// Each entry holds the column, the operator with surrounding spaces, and the value; entry
        /// order fixes parameter order.
        /// </summary>
        private List<object[]> _Terms = new List<object[]>();
        private List<Condition> _Conditions = new List<Condition>();

        public void Equals(string cColumn, object objValue)
        {
            _Terms.Add(new object[] { cColumn, " = ", objValue });
        }

        public void GreaterThan(string cColumn, object objValue)
        {
            _Terms.Add(new object[] { cColumn, " > ", objValue });
        }

        public void LessThan(string cColumn, object objValue)
        {
            _Terms.Add(new object[] { cColumn, " < ", objValue });
        }

        public void Expression(string cColumn, string cData)
        {
            // Wraps the text in % on both sides so the column matches when it contains cData
            // anywhere, e.g. "ab" becomes "%ab%".
            _Terms.Add(new object[] { cColumn, " LIKE ", "%" + cData + "%" });
        }

        public Condition NewCondition()
        {
            Condition objCondition = new Condition();
            _Conditions.Add(objCondition);
            return objCondition;
        }

        /// <summary>
        /// Returns the column spelled as in cColumns, or null when it is not found; null input
        /// becomes empty. A leading table prefix is stripped case-insensitively, e.g. table ORDERS
        /// with "orders.Qty" looks up "Qty".
        /// </summary>
        internal static string Column(string cTable, List<string> cColumns, string cColumn)
        {
            cColumn = (cColumn ?? "").Trim();
            if (cColumn.StartsWith(cTable + ".", StringComparison.OrdinalIgnoreCase))
            {
                cColumn = cColumn.Substring(cTable.Length + 1);
            }
            return cColumns.Find(c => string.Equals(c, cColumn, StringComparison.OrdinalIgnoreCase));
        }

        internal string Sql(string cTable, List<string> cColumns, List<object> objValues)
        {
            List<string> cTerms = new List<string>();
            foreach (object[] objTerm in _Terms)
            {
                string cColumn = Column(cTable, cColumns, (string)objTerm[0]);
                if (cColumn != null)
                {
                    // The placeholder index is the current count of objValues, so it equals the
                    // position the value is added at next, e.g. a list already holding 2 values
                    // gives @p2.
                    cTerms.Add(cColumn + objTerm[1] + "@p" + objValues.Count);
                    objValues.Add(objTerm[2]);
                }
            }
            List<string> cGroups = new List<string>();
            foreach (Condition objCondition in _Conditions)
            {
                string cGroup = objCondition.Sql(cTable, cColumns, objValues);
                // Child groups that produce no text are skipped so no empty parentheses appear.
                if (cGroup != "")
                {
                    cGroups.Add("(" + cGroup + ")");
                }
            }
            if (cGroups.Count > 0)
            {
                // Groups get one extra pair of parentheses, e.g. terms A and B with groups G1 and
                // G2 give "A AND B AND ((G1) OR (G2))".
                cTerms.Add("(" + string.Join(" OR ", cGroups) + ")");
            }
            // Returns an empty string when no term survives and no group yields text.
            return string.Join(" AND ", cTerms);
        }
    }
}
