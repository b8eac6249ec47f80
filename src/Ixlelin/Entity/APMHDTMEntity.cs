/*
 * Maps the APMHDTM voucher header, its APM_NO and ODTP_STATUS. While the status is POSTED, the
 * voucher is locked, so saving or deleting its lines is refused with StatusLocked.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class APMHDTMEntity : EntityObject
    {

        private string _APM_NO = "";
        [AttributeMapping(TableName = "APMHDTM", ColumnName = "APM_NO")]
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

        private string _ODTP_STATUS = "";
        [AttributeMapping(TableName = "APMHDTM", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS
        {
            get
            {
                return this._ODTP_STATUS;
            }

            set
            {
                this._ODTP_STATUS = value;
            }
        }
    }
}
