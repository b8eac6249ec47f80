/*
 * Writes tagged trace lines to standard error. Debug lines appear only while IXLELIN_DEBUG_LOG is
 * true, Error lines are written unconditionally, and the exception overload writes the exception's
 * full ToString text.
 */
using System;

namespace Dot.StreamObject
{
    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cText)
        {
            if (IXLELIN_DEBUG_LOG)
            {
                Console.Error.WriteLine("[DEBUG] " + cFile + ": " + cText);
            }
        }

        public static void Error(string cFile, string cText)
        {
            Console.Error.WriteLine("[ERROR] " + cFile + ": " + cText);
        }

        public static void Error(string cFile, Exception objException)
        {
            Error(cFile, objException.ToString());
        }
    }
}
