using System;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        private string _Name = "";
        public string TableName { get; set; }
        public string ColumnName { get; set; }

        public string Name
        {
            get { return _Name != "" ? _Name : ColumnName; }
            set { _Name = value ?? ""; }
        }
    }
}
