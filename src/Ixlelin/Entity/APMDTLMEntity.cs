/*
 * Maps one APMDTLM voucher line onto properties, each tagged with its table and column through
 * AttributeMapping on top of EntityObject. Strings start empty, numbers at 0 and dates at
 * DateTime.MinValue until set. The fields hold the line's key (APM_DT, APM_NO, SERIAL_NO), its
 * money (currency, rate, account, sign and the two amounts), the add and change audit stamps, and
 * the ZSECURITY columns that data rights filter on.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class APMDTLMEntity : EntityObject
    {

        /// <summary>
        /// Key of the line: PK_DATA carries it Base64-encoded as "APM_DT=...". In the test data it
        /// is APM_NO, a hyphen and the four-digit SERIAL_NO, such as V0001-0003 with SERIAL_NO 3.
        /// </summary>
        private string _APM_DT = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "APM_DT")]
        public string APM_DT
        {
            get
            {
                return this._APM_DT;
            }

            set
            {
                this._APM_DT = value;
            }
        }

        /// <summary>
        /// The voucher that the line belongs to; a blank value is refused as DataMiss, and a posted
        /// voucher refuses new lines with StatusLocked.
        /// </summary>
        private string _APM_NO = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "APM_NO")]
        public string APM_NO
        {
            get
            {
                return this._APM_NO;
            }

            set
            {
                this._APM_NO = value;
            }
        }

        private int _SERIAL_NO = 0;
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO
        {
            get
            {
                return this._SERIAL_NO;
            }

            set
            {
                this._SERIAL_NO = value;
            }
        }

        /// <summary>
        /// A code that cannot be found, such as XXX in the tests, is refused as DataNotFd.
        /// </summary>
        private string _CCY_CODE = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "CCY_CODE")]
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

        /// <summary>
        /// Zero is refused as DataMiss, so the default 0 must be replaced before the line is saved.
        /// </summary>
        private decimal _XCHG_RATE = 0;
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "XCHG_RATE")]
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

        /// <summary>
        /// An unknown code such as 9999 is refused as DataNotFd; code 2100 gives a new line the
        /// sign C and the name Accounts payable.
        /// </summary>
        private string _ACC_CODE = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ACC_CODE")]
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

        /// <summary>
        /// D or C; any other value, such as X, is InvalidData. D lines add to the debit total and C
        /// lines to the credit total, and the page shows their difference: 100 D and 40 C give 60.
        /// </summary>
        private string _SIGN_CODE = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "SIGN_CODE")]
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

        /// <summary>
        /// The amount in CCY_CODE; zero is refused as DataMiss.
        /// </summary>
        private decimal _APM_CCY_AMT = 0;
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "APM_CCY_AMT")]
        public decimal APM_CCY_AMT
        {
            get
            {
                return this._APM_CCY_AMT;
            }

            set
            {
                this._APM_CCY_AMT = value;
            }
        }

        /// <summary>
        /// Derived on save as APM_CCY_AMT times XCHG_RATE: 50 at 1.1 gives 55.00, and 100 at 1.1
        /// gives 110.00.
        /// </summary>
        private decimal _APM_DET_AMT = 0;
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "APM_DET_AMT")]
        public decimal APM_DET_AMT
        {
            get
            {
                return this._APM_DET_AMT;
            }

            set
            {
                this._APM_DET_AMT = value;
            }
        }

        private string _APM_RMKS = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "APM_RMKS")]
        public string APM_RMKS
        {
            get
            {
                return this._APM_RMKS;
            }

            set
            {
                this._APM_RMKS = value;
            }
        }

        /// <summary>
        /// MinValue marks an unset date, and XConvert.ToDateTimeString renders it as an empty
        /// string.
        /// </summary>
        private System.DateTime _ZADD_DATE = System.DateTime.MinValue;
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZADD_DATE")]
        public System.DateTime ZADD_DATE
        {
            get
            {
                return this._ZADD_DATE;
            }

            set
            {
                this._ZADD_DATE = value;
            }
        }

        private string _ZADD_USER = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZADD_USER")]
        public string ZADD_USER
        {
            get
            {
                return this._ZADD_USER;
            }

            set
            {
                this._ZADD_USER = value;
            }
        }

        private System.DateTime _ZCHG_DATE = System.DateTime.MinValue;
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZCHG_DATE")]
        public System.DateTime ZCHG_DATE
        {
            get
            {
                return this._ZCHG_DATE;
            }

            set
            {
                this._ZCHG_DATE = value;
            }
        }

        /// <summary>
        /// Set to the logon id of the session that changes the line, which is ADMIN in the tests.
        /// </summary>
        private string _ZCHG_USER = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER
        {
            get
            {
                return this._ZCHG_USER;
            }

            set
            {
                this._ZCHG_USER = value;
            }
        }

        /// <summary>
        /// Compared with ZZDATARIGHT for the logon and the table: with a right of S1, lines marked
        /// S2 are hidden from browsing and from updates, and new lines are stamped S1.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get
            {
                return this._ZSECURITY_CODE1;
            }

            set
            {
                this._ZSECURITY_CODE1 = value;
            }
        }

        private string _ZSECURITY_CODE2 = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get
            {
                return this._ZSECURITY_CODE2;
            }

            set
            {
                this._ZSECURITY_CODE2 = value;
            }
        }

        private string _ZSECURITY_CODE3 = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get
            {
                return this._ZSECURITY_CODE3;
            }

            set
            {
                this._ZSECURITY_CODE3 = value;
            }
        }

        private string _ZSECURITY_CODE4 = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get
            {
                return this._ZSECURITY_CODE4;
            }

            set
            {
                this._ZSECURITY_CODE4 = value;
            }
        }

        private string _ZSECURITY_CODE5 = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get
            {
                return this._ZSECURITY_CODE5;
            }

            set
            {
                this._ZSECURITY_CODE5 = value;
            }
        }

        private string _ZSECURITY_CODE6 = "";
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get
            {
                return this._ZSECURITY_CODE6;
            }

            set
            {
                this._ZSECURITY_CODE6 = value;
            }
        }

        private int _ZSECURITY_RIGHT = 0;
        [AttributeMapping(TableName = "APMDTLM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get
            {
                return this._ZSECURITY_RIGHT;
            }

            set
            {
                this._ZSECURITY_RIGHT = value;
            }
        }
    }
}
