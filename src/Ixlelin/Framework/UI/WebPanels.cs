/*
 * Stores panel values in one flat VContexts under dotted keys of the form UID.Name, or
 * UID.Name.Key for grouped values.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebPanels : VContexts
    {
        public string this[string cUID_CODE, string cName]
        {
            get { return this[cUID_CODE + "." + cName]; }
            set { this[cUID_CODE + "." + cName] = value; }
        }

        /// <summary>
        /// Copies each entry under UID.Name.key, e.g. UID U1, name P and key A give "U1.P.A".
        /// </summary>
        public void setValue(string cUID_CODE, string cName, VContexts objValues)
        {
            foreach (string cKey in objValues.Keys)
            {
                this[cUID_CODE + "." + cName + "." + cKey] = objValues[cKey];
            }
        }

        public VContexts getVContexts(string cUID_CODE, string cName)
        {
            string cPrefix = cUID_CODE + "." + cName + ".";
            VContexts objValues = new VContexts();
            // Iterates a copy of the keys while reading entries.
            foreach (string cKey in new List<string>(Keys))
            {
                // The prefix test is case-sensitive, and the trailing dot keeps "U1.P" from
                // matching "U1.PX.A".
                if (cKey.StartsWith(cPrefix))
                {
                    objValues[cKey.Substring(cPrefix.Length)] = this[cKey];
                }
            }
            return objValues;
        }
    }
}
