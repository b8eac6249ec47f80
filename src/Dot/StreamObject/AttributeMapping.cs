/*
 * Property attribute that maps a property to a table column; Name reads back ColumnName.
 */
using System;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }

        public string Name
        {
            get { return ColumnName; }
        }
    }
}
