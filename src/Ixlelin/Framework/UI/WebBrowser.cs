/*
 * Holds three text settings; WebTextBox uses ACTIVE_FIELD's text after its first dot.
 */
namespace Ixlelin.Framework.UI
{
    public class WebBrowser
    {
        public string UGET_CODE = "";
        public string Data_Viewer = "";
        public string ACTIVE_FIELD = "";
    }
}
