/*
 * Holds display captions loaded from ZZCAPTION, keyed by form code and label id. LoadCaption must
 * run before any stored caption can be found. Caption falls back to a label derived from the id
 * when no row matches.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class ZZCaptions
    {
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();
        public string DbName = "";

        public void LoadCaption()
        {
            foreach (VContexts objCaption in new StreamContext(DbName).RetrieveRows("SELECT * FROM ZZCAPTION"))
            {
                // The key joins the two codes with "|", and a later row with the same pair
                // overwrites the earlier one.
                _Captions[objCaption["UID_CODE"] + "|" + objCaption["LABEL_ID"]] = objCaption["CAPTION"];
            }
        }

        public string Caption(string cUID_CODE, string cLABEL_ID)
        {
            string cCaption;
            if (_Captions.TryGetValue(cUID_CODE + "|" + cLABEL_ID, out cCaption))
            {
                return cCaption;
            }
            // The fallback strips a "lbl_" prefix, so "lbl_Name" becomes "Name", while "Name" is
            // returned as is.
            return cLABEL_ID.StartsWith("lbl_") ? cLABEL_ID.Substring(4) : cLABEL_ID;
        }
    }
}
