/*
 * Reads the ZZDATARIGHT row for the current logon and TABLE_NAME. DataAccessRight stores that row
 * in ACCESS_AUTH for the caller. The three condition methods all add the same security filter to a
 * Condition, so access, update and delete share one restriction.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class ZZDataPermission : BLogic
    {
        public string TABLE_NAME = "";
        public VContexts ACCESS_AUTH = new VContexts();

        /// <summary>
        /// The table is queried again on every call, and nothing is reused between DataAccessRight
        /// and the condition methods.
        /// </summary>
        private VContexts DataRight()
        {
            return Trans.RetrieveRow("SELECT * FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME);
        }

        public void DataAccessRight()
        {
            ACCESS_AUTH = DataRight();
        }

        private void SecurityCondition(Condition objCondition)
        {
            VContexts objRight = DataRight();
            // Checks SECURITY_CODE1 through SECURITY_CODE6. For each non-empty one it passes
            // ZSECURITY_CODEn and that value to objCondition.Equals; for example, SECURITY_CODE2 =
            // "A" gives ZSECURITY_CODE2 and "A". Empty codes add nothing.
            for (int I = 1; I <= 6; I++)
            {
                if (objRight["SECURITY_CODE" + I] != "")
                {
                    objCondition.Equals("ZSECURITY_CODE" + I, objRight["SECURITY_CODE" + I]);
                }
            }
        }

        public void AccessCondition(Condition objCondition)
        {
            SecurityCondition(objCondition);
        }

        public void UpdateCondition(Condition objCondition)
        {
            SecurityCondition(objCondition);
        }

        public void DeleteCondition(Condition objCondition)
        {
            SecurityCondition(objCondition);
        }
    }
}
