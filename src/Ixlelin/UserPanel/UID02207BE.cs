/*
 * Holds one record's values for the UID02207B panel as a plain property bag that the controller in
 * UID02207BUI passes to and from its business object. Most data properties carry an
 * AttributeMapping naming table APMDTLM, and a few name VARIABLE instead. Status, activity,
 * security and audit properties carry no mapping attribute. The controller reads Exceptions and
 * DATA_STATUS_CODE from each returned instance to decide whether to commit and whether to show the
 * result. PK_DATA builds a key string from APM_DT that uses the same key name the PICKUP event
 * reads back.
 */
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Each backing field starts at a non-null default, "" for strings and 0 for numbers, so a
    /// fresh instance never returns null unless a caller sets null.
    /// </summary>
    public class UID02207BE : EntityObject
    {

        /// <summary>
        /// The controller overwrites this from the UID02207A panel's XAPM_NO value before every
        /// retrieval, whatever the event code.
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

        /// <summary>
        /// An int column, so it defaults to 0 rather than "" like the string columns.
        /// </summary>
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
        /// APM_DT is the only value that goes into PK_DATA. It is also the only field the PICKUP
        /// event sets, and the default lookup column when no option is chosen.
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
        /// The rate and amount columns are decimal, so money values keep exact base-10 digits and
        /// start at 0.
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
        /// This property and the three decimals APM_DR_AMT, APM_CR_AMT and DIFF_DET_AMT name table
        /// VARIABLE, not APMDTLM. That sets them apart from the mapped APMDTLM columns.
        /// </summary>
        private string _ACC_NAME01 = "";
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ACC_NAME01")]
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
        /// Stored as a string; nothing in this class checks or limits its value.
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
        /// Like ACC_NAME01, this maps to table VARIABLE rather than to an APMDTLM column.
        /// </summary>
        private decimal _APM_DR_AMT = 0;
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "APM_DR_AMT")]
        public decimal APM_DR_AMT
        {
            get
            {
                return this._APM_DR_AMT;
            }

            set
            {
                this._APM_DR_AMT = value;
            }
        }

        private decimal _APM_CR_AMT = 0;
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "APM_CR_AMT")]
        public decimal APM_CR_AMT
        {
            get
            {
                return this._APM_CR_AMT;
            }

            set
            {
                this._APM_CR_AMT = value;
            }
        }

        private decimal _DIFF_DET_AMT = 0;
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "DIFF_DET_AMT")]
        public decimal DIFF_DET_AMT
        {
            get
            {
                return this._DIFF_DET_AMT;
            }

            set
            {
                this._DIFF_DET_AMT = value;
            }
        }

        /// <summary>
        /// Every instance gets its own new list. The controller treats an empty list as success: it
        /// commits, then copies the entity into the view. It copies this list to the view either
        /// way.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private string _DATA_ATVT_CODE = "";


        /// <summary>
        /// Starts as "Unproven". OnRetrieve replaces the view's entity only when the returned
        /// instance has "Verified" here. Any other value leaves the view's previous entity in
        /// place.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        public string DATA_STATUS_CODE
        {
            get
            {
                return this._DATA_STATUS_CODE;
            }

            set
            {
                this._DATA_STATUS_CODE = value;
            }
        }
        /// <summary>
        /// Backed by _DATA_ATVT_CODE, which is declared above next to Exceptions, not beside this
        /// property.
        /// </summary>
        public string DATA_ATVT_CODE
        {
            get
            {
                return this._DATA_ATVT_CODE;
            }

            set
            {
                this._DATA_ATVT_CODE = value;
            }
        }
        private string _ATVT_CODE = "";
        public string ATVT_CODE
        {
            get
            {
                return this._ATVT_CODE;
            }

            set
            {
                this._ATVT_CODE = value;
            }
        }
        private string _P_DATA = "";
        public string P_DATA
        {
            get
            {
                return this._P_DATA;
            }

            set
            {
                this._P_DATA = value;
            }
        }
        
        /// <summary>
        /// Each entity creates its own Wxf instance, so the getter returns a non-null object until
        /// a caller assigns null.
        /// </summary>
        private Wxf _Wxf = new Wxf();
        public Wxf Wxf
        {
            get
            {
                return this._Wxf;
            }

            set
            {
                this._Wxf = value;
            }
        }
		/// <summary>
		/// Read-only and built again on each get, so it always follows the current APM_DT. For
		/// example, APM_DT "A" gives the Base64 text of "APM_DT=A". The key=value form matches what
		/// OnRetrieve's PICKUP branch parses, with '=' between key and value and Base64 decoding
		/// turned on.
		/// </summary>
		public string PK_DATA
		{
			get
			{
				return ZZGeneral.Base64Encoder("APM_DT=" + APM_DT );
			}
		}
        /// <summary>
        /// The six USECURITY_CODE properties are plain strings with empty defaults and no mapping
        /// attribute. Nothing in this class reads them.
        /// </summary>
        private string _USECURITY_CODE1 = "";
        public string USECURITY_CODE1
        {
            get
            {
                return this._USECURITY_CODE1;
            }

            set
            {
                this._USECURITY_CODE1 = value;
            }
        }

        private string _USECURITY_CODE2 = "";
        public string USECURITY_CODE2
        {
            get
            {
                return this._USECURITY_CODE2;
            }

            set
            {
                this._USECURITY_CODE2 = value;
            }
        }

        private string _USECURITY_CODE3 = "";
        public string USECURITY_CODE3
        {
            get
            {
                return this._USECURITY_CODE3;
            }

            set
            {
                this._USECURITY_CODE3 = value;
            }
        }

        private string _USECURITY_CODE4 = "";
        public string USECURITY_CODE4
        {
            get
            {
                return this._USECURITY_CODE4;
            }

            set
            {
                this._USECURITY_CODE4 = value;
            }
        }

        private string _USECURITY_CODE5 = "";
        public string USECURITY_CODE5
        {
            get
            {
                return this._USECURITY_CODE5;
            }

            set
            {
                this._USECURITY_CODE5 = value;
            }
        }

        private string _USECURITY_CODE6 = "";
        public string USECURITY_CODE6
        {
            get
            {
                return this._USECURITY_CODE6;
            }

            set
            {
                this._USECURITY_CODE6 = value;
            }
        }

        /// <summary>
        /// The only security value with a non-zero default. A new instance reports 50 until it is
        /// set.
        /// </summary>
        private int _USECURITY_RIGHT = 50;
        public int USECURITY_RIGHT
        {
            get
            {
                return this._USECURITY_RIGHT;
            }

            set
            {
                this._USECURITY_RIGHT = value;
            }
        }

        /// <summary>
        /// The UZADD and UZCHG audit values are strings, not date types. They start empty and are
        /// kept exactly as assigned.
        /// </summary>
        private string _UZADD_DATE = "";
        public string UZADD_DATE
        {
            get
            {
                return this._UZADD_DATE;
            }

            set
            {
                this._UZADD_DATE = value;
            }
        }

        private string _UZADD_USER = "";
        public string UZADD_USER
        {
            get
            {
                return this._UZADD_USER;
            }

            set
            {
                this._UZADD_USER = value;
            }
        }

        private string _UZCHG_DATE = "";
        public string UZCHG_DATE
        {
            get
            {
                return this._UZCHG_DATE;
            }

            set
            {
                this._UZCHG_DATE = value;
            }
        }

        private string _UZCHG_USER = "";
        public string UZCHG_USER
        {
            get
            {
                return this._UZCHG_USER;
            }

            set
            {
                this._UZCHG_USER = value;
            }
        }
    }

}
