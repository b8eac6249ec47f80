/*
 * Maps one CCYRTBM row, a currency code and its exchange rate, onto properties by table and column
 * name; the code starts empty and the rate at 0 until set.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class CCYRTBMEntity : EntityObject
    {

        private string _CCY_CODE = "";
        [AttributeMapping(TableName = "CCYRTBM", ColumnName = "CCY_CODE")]
        public string CCY_CODE
        {
            get
            {
                return this._CCY_CODE;
            }

            set
            {
                this._CCY_CODE = value;
            }
        }

        private decimal _XCHG_RATE = 0;
        [AttributeMapping(TableName = "CCYRTBM", ColumnName = "XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get
            {
                return this._XCHG_RATE;
            }

            set
            {
                this._XCHG_RATE = value;
            }
        }
    }
}
