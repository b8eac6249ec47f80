/*
 * Maps one ACCDTBM row onto properties through AttributeMapping, giving the table and column for
 * each one; strings start empty, so an unset field reads as "".
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class ACCDTBMEntity : EntityObject
    {

        private string _ACC_CODE = "";
        [AttributeMapping(TableName = "ACCDTBM", ColumnName = "ACC_CODE")]
        public string ACC_CODE
        {
            get
            {
                return this._ACC_CODE;
            }

            set
            {
                this._ACC_CODE = value;
            }
        }

        private string _ACC_NAME01 = "";
        [AttributeMapping(TableName = "ACCDTBM", ColumnName = "ACC_NAME01")]
        public string ACC_NAME01
        {
            get
            {
                return this._ACC_NAME01;
            }

            set
            {
                this._ACC_NAME01 = value;
            }
        }

        /// <summary>
        /// This is the account's own sign: a new line on account 2100 gets C by default, while a
        /// saved line keeps the sign it was given.
        /// </summary>
        private string _SIGN_CODE = "";
        [AttributeMapping(TableName = "ACCDTBM", ColumnName = "SIGN_CODE")]
        public string SIGN_CODE
        {
            get
            {
                return this._SIGN_CODE;
            }

            set
            {
                this._SIGN_CODE = value;
            }
        }
    }
}
