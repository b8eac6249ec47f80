/*
 * Forward-only cursor over a fully buffered query result. Open runs CommandText with no parameters
 * and loads the column names and every row, or up to Top rows. EOF, MoveNext and the readers then
 * walk that buffer, and Close frees it.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class QueryRows
    {
        private StreamContext _Trans;
        private List<string> _Names = new List<string>();
        private List<object[]> _Rows = new List<object[]>();
        private int _Index = 0;
        public string CommandText = "";
        public int Top = 0;

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }

        public void Open()
        {
            _Names.Clear();
            // A Top of 0 or less loads all rows.
            _Rows = _Trans.Query(CommandText, new object[0], Top, _Names);
            _Index = 0;
        }

        public bool EOF
        {
            get { return _Index >= _Rows.Count; }
        }

        public void MoveNext()
        {
            _Index++;
        }

        public object this[int I]
        {
            get { return _Rows[_Index][I]; }
        }

        public string getValue(string cColumn)
        {
            return (string)Column(cColumn, typeof(string));
        }

        public decimal getDecimal(string cColumn)
        {
            return (decimal)Column(cColumn, typeof(decimal));
        }

        private object Column(string cColumn, Type objType)
        {
            // Names match case-insensitively; an unknown name gives index -1 and the array access
            // throws.
            return StreamContext.Cast(this[_Names.FindIndex(c => string.Equals(c, cColumn, StringComparison.OrdinalIgnoreCase))], objType);
        }

        public void Close()
        {
            _Rows.Clear();
        }
    }
}
