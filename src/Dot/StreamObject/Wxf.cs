/*
 * Collects column declarations and rows of text values. XDeclareStart clears both lists and
 * XDeclare appends columns. AddNew starts a fresh row, the indexer stores values into it as text
 * through Cast, and Update adds the row with PK_DATA stored under the key PK_DATA.
 */
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class Wxf
    {
        private VContexts _Row = new VContexts();
        public List<AttributeMapping> Columns = new List<AttributeMapping>();
        public List<VContexts> Rows = new List<VContexts>();
        public string PK_DATA = "";

        public void XDeclareStart()
        {
            Columns.Clear();
            Rows.Clear();
        }

        public void XDeclare(AttributeMapping objColumn)
        {
            Columns.Add(objColumn);
        }

        public void XDeclareFinal()
        {
        }

        public void AddNew()
        {
            // Also resets PK_DATA so the next row does not carry the previous key.
            _Row = new VContexts();
            PK_DATA = "";
        }

        public object this[string cName]
        {
            set { _Row[cName] = (string)StreamContext.Cast(value, typeof(string)); }
        }

        public void Update()
        {
            _Row["PK_DATA"] = PK_DATA;
            Rows.Add(_Row);
        }
    }
}
