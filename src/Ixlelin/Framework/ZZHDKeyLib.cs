/*
 * Produces the next serial number within a group of rows. LNK_COLUMN must be called first to set
 * the grouping column and value. getSerial then takes the group's highest SERIAL_NO plus one and
 * builds DT_NO from LNK_COLUMN_VALUE.
 */
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class ZZHDKeyLib : BLogic
    {
        private string _LNK_COLUMN = "";
        private string _LNK_DATA = "";
        public string LNK_COLUMN_VALUE = "";
        public string PREFIX_CODE = "";
        public int LAST_NO = 0;
        public string DT_NO = "";

        public void LNK_COLUMN(string cColumn, string cData)
        {
            _LNK_COLUMN = cColumn;
            _LNK_DATA = cData;
        }

        public void getSerial(string cTable)
        {
            LAST_NO = 1 + Trans.RetrieveRow("SELECT MAX(SERIAL_NO) AS LAST_NO FROM " + cTable + " WHERE " + _LNK_COLUMN + " = @p0", _LNK_DATA).getInteger("LAST_NO");
            // Pads to four digits: with LNK_COLUMN_VALUE "PO" and a highest serial of 7, DT_NO is
            // "PO-0008". Numbers above 9999 print in full.
            DT_NO = LNK_COLUMN_VALUE + "-" + LAST_NO.ToString("0000");
        }
    }
}
