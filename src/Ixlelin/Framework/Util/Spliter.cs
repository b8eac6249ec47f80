/*
 * Parses text such as "a=1|b=2" into a name lookup. Both separator characters can be changed
 * before Split runs, and with DecodeBase64 each part is first decoded from Base64 into UTF-8 text.
 * The indexer reads only what Split stored, so Split must run first.
 */
using System;
using System.Text;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class Spliter
    {
        private string _Text;
        private VContexts _Values = new VContexts();
        public char Separator = '|';
        public char Separatorb = '=';
        public bool DecodeBase64 = false;

        public Spliter(string cText)
        {
            _Text = cText ?? "";
        }

        public void Split()
        {
            foreach (string cPart in _Text.Split(Separator))
            {
                string cItem = cPart;
                if (DecodeBase64)
                {
                    try
                    {
                        cItem = Encoding.UTF8.GetString(Convert.FromBase64String(cPart));
                    }
                    catch (FormatException)
                    {
                        // A part that is not valid Base64 is skipped on its own, and the remaining
                        // parts are still parsed.
                        continue;
                    }
                }
                int I = cItem.IndexOf(Separatorb);
                // I > 0 requires a non-empty name: "a=1" stores a as "1", while "=1" and "abc" are
                // skipped. Only the first Separatorb splits, so "a=b=c" gives a as "b=c", and a
                // repeated name keeps its last value.
                if (I > 0)
                {
                    _Values[cItem.Substring(0, I)] = cItem.Substring(I + 1);
                }
            }
        }

        public string this[string cName]
        {
            get { return _Values[cName]; }
        }
    }
}
