/*
 * Describes a SELECT for one entity type: one root condition, an ordered list of sort columns and
 * an optional row limit. Sql fills the condition's parameters into objValues and returns the
 * complete statement text.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class CriteriaRetrieve
    {
        private Condition _Condition = new Condition();
        private List<string[]> _Orders = new List<string[]>();
        public int Top = 0;
        internal Type EntityType { get; private set; }

        public CriteriaRetrieve(Type objEntityType)
        {
            EntityType = objEntityType;
        }

        /// <summary>
        /// Returns the same root Condition on every call, so repeated calls add terms to one AND
        /// list.
        /// </summary>
        public Condition NewCondition()
        {
            return _Condition;
        }

        public void OrderBy(string cColumn, bool IsAsc)
        {
            _Orders.Add(new string[] { cColumn, IsAsc ? " ASC" : " DESC" });
        }

        internal string Sql(string cTable, List<string> cColumns, List<object> objValues)
        {
            string cWhere = _Condition.Sql(cTable, cColumns, objValues);
            List<string> cOrders = new List<string>();
            foreach (string[] cOrder in _Orders)
            {
                // Sort columns not found in the table are dropped silently.
                string cColumn = Condition.Column(cTable, cColumns, cOrder[0]);
                if (cColumn != null)
                {
                    cOrders.Add(cColumn + cOrder[1]);
                }
            }
            // WHERE, ORDER BY and LIMIT appear only when they have content; a Top of 0 or less
            // adds no LIMIT.
            return "SELECT * FROM " + cTable
                + (cWhere != "" ? " WHERE " + cWhere : "")
                + (cOrders.Count > 0 ? " ORDER BY " + string.Join(", ", cOrders) : "")
                + (Top > 0 ? " LIMIT " + Top : "");
        }
    }
}
