/*
 * Small helpers: UTF-8 Base64 encoding, reading a request value without nulls, and building the
 * database file path under App_Data in the application base directory.
 */
using System;
using System.IO;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    public static class ZZGeneral
    {
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }

        public static string XRequest(string cName)
        {
            // Yields "" both outside a request and when the name is absent.
            return HttpContext.Current == null ? "" : HttpContext.Current.Request[cName] ?? "";
        }

        public static string DbName()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "ixlelin.db");
        }
    }
}
