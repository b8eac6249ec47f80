/*
 * Shared test helpers around one SQLite file at ZZGeneral.DbName(). Fresh rebuilds the file from
 * schema.sql next to the test binaries; Exec, Line and Value write to it and read from it
 * directly; Page drives a full UID02207BUI request, and Field reads inputs out of the returned
 * HTML; Run executes business logic as ADMIN in block DEMO and commits it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
    public static class Db
    {
        public static readonly string DbName = ZZGeneral.DbName();

        public static void Fresh()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DbName));
            // Deleting the file first means that schema.sql starts from an empty database.
            File.Delete(DbName);
            Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
        }

        public static void Exec(string cText)
        {
            using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + DbName))
            {
                objConnection.Open();
                using (SqliteCommand objCommand = objConnection.CreateCommand())
                {
                    objCommand.CommandText = cText;
                    objCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// APM_NO and SERIAL_NO come from the key: V0001-0012 gives V0001 and 12. Currency USD at
        /// rate 1 makes APM_DET_AMT equal to the amount.
        /// </summary>
        public static void Line(string cAPM_DT, string cACC_CODE, string cSIGN_CODE, decimal nAmount, string cSECURITY_CODE1 = "")
        {
            Exec(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "INSERT INTO APMDTLM (APM_DT, APM_NO, SERIAL_NO, CCY_CODE, XCHG_RATE, ACC_CODE, SIGN_CODE, APM_CCY_AMT, APM_DET_AMT, ZSECURITY_CODE1) "
                + "VALUES ('{0}', '{1}', {2}, 'USD', 1, '{3}', '{4}', {5}, {5}, '{6}')",
                cAPM_DT, cAPM_DT.Substring(0, 5), int.Parse(cAPM_DT.Substring(6)), cACC_CODE, cSIGN_CODE, nAmount, cSECURITY_CODE1));
        }

        public static string Value(string cText, string cColumn)
        {
            QueryRows objRows = new QueryRows(new StreamContext(DbName));
            objRows.CommandText = cText;
            objRows.Open();
            // Null when no row matches, which tests use to check that a row is absent.
            return objRows.EOF ? null : objRows.getValue(cColumn);
        }

        public static string Page(string cQuery, string cAPM_NO = "V0001", string cZZLiveBlock = "DEMO")
        {
            StringWriter objWriter = new StringWriter();
            HttpContext objContext = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02207B.aspx",
                "ZZLiveBlock=" + cZZLiveBlock + "&ZZPanels.UID02207A.XAPM_NO=" + cAPM_NO + "&" + cQuery), new HttpResponse(objWriter));
            HttpContext.Current = objContext;
            new UID02207BUI().ProcessRequest(objContext);
            return objWriter.ToString();
        }

        public static string Field(string cHtml, string cName)
        {
            // Expects name before value within one tag, and returns the HTML-decoded value, or
            // null when no such input exists.
            Match objMatch = Regex.Match(cHtml, "name=\"" + Regex.Escape(cName) + "\"[^>]*value=\"([^\"]*)\"");
            return objMatch.Success ? HttpUtility.HtmlDecode(objMatch.Groups[1].Value) : null;
        }

        public static T Run<T>(Func<UID02207BM, T> objWork)
        {
            UID02207BM objLogic = new UID02207BM();
            objLogic.Trans = new StreamContext(DbName);
            objLogic.Trans.Writeable = true;
            objLogic.ZZLOGON_ID = "ADMIN";
            objLogic.ZZLiveBlock = "DEMO";
            try
            {
                objLogic.Initialize();
                // Commit runs only if the work returns; an exception skips it, still reaches
                // Close, and then propagates to the test.
                T objResult = objWork(objLogic);
                objLogic.Trans.Commit();
                return objResult;
            }
            finally
            {
                objLogic.Trans.Close();
            }
        }
    }
}
