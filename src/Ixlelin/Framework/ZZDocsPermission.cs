/*
 * Tells whether a logon holds a given right code on a form code by checking that a matching
 * ZZDOCSRIGHT row exists.
 */
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class ZZDocsPermission : BLogic
    {
        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
        {
            // Arguments are bound as LOGON_ID, UID_CODE, RIGHT_CODE, which is not the method's
            // parameter order.
            return Trans.RetrieveRow("SELECT RIGHT_CODE FROM ZZDOCSRIGHT WHERE LOGON_ID = @p0 AND UID_CODE = @p1 AND RIGHT_CODE = @p2",
                cLOGON_ID, cUID_CODE, cRIGHT_CODE).Count > 0;
        }
    }
}
