/*
 * A ZZBTNS button loader with BTN_CLASS_CODE fixed to "TOOLBAR"; the other inputs and Process come
 * from ZZBTNS.
 */
namespace Ixlelin.Framework
{
    public class dbToolbar : ZZBTNS
    {
        public dbToolbar()
        {
            BTN_CLASS_CODE = "TOOLBAR";
        }
    }
}
