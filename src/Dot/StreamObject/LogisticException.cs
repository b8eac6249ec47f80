/*
 * Exception carrying a name, a logistic code and a reference text; its message joins them as
 * "name: logistic refx".
 */
using System;

namespace Dot.StreamObject
{
    public class LogisticException : Exception
    {
        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }

        public LogisticException(string cName, string cLogistic, string cRefx)
            : base(cName + ": " + cLogistic + " " + cRefx)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }
    }
}
