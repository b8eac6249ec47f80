/*
 * Tests the UID02207BM logic directly against a database rebuilt before each test, calling it
 * through Db.Run as ADMIN. Line builds a voucher line entity from its main fields, and Retrieve
 * browses voucher V0001 from a given line using a browse code. Faults come back in the entity's
 * Exceptions as a name and a logistic code, except the lock on a posted voucher, which is thrown.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
    public class BusinessTests
    {
        public BusinessTests()
        {
            Db.Fresh();
        }

        private static UID02207BE Line(string cAPM_NO, string cCCY_CODE, decimal nRate, string cACC_CODE, string cSIGN_CODE, decimal nAmount)
        {
            UID02207BE oEntity = new UID02207BE();
            oEntity.APM_NO = cAPM_NO;
            oEntity.CCY_CODE = cCCY_CODE;
            oEntity.XCHG_RATE = nRate;
            oEntity.ACC_CODE = cACC_CODE;
            oEntity.SIGN_CODE = cSIGN_CODE;
            oEntity.APM_CCY_AMT = nAmount;
            return oEntity;
        }

        private static UID02207BE Retrieve(string cCode, string cAPM_DT = "")
        {
            XEventArgs oArgs = new XEventArgs();
            oArgs.UDEF_CODE = cCode;
            UID02207BE oEntity = new UID02207BE();
            oEntity.APM_NO = "V0001";
            oEntity.APM_DT = cAPM_DT;
            return Db.Run(oLogic => oLogic.Retrieves(oArgs, oEntity));
        }

        [Fact]
        public void BrowsingSaysWhereTheLinesBeginAndThatThereAreNone()
        {
            Db.Line("V0001-0001", "1100", "D", 10);

            // PREV from the first line reports DataBOF, and with no lines at all FIRST reports
            // DataBlank.
            Assert.Equal("DataBOF", Retrieve("PREV", "V0001-0001").Exceptions[0].Logistic);
            Db.Exec("DELETE FROM APMDTLM");
            Assert.Equal("DataBlank", Retrieve("FIRST").Exceptions[0].Logistic);
        }

        [Fact]
        public void SearchReturnsTheRowsWithTheirKeys()
        {
            Db.Line("V0001-0001", "1100", "D", 10);
            Db.Line("V0001-0002", "2100", "C", 20);
            XEventArgs oArgs = new XEventArgs();
            // T1 names the column and V1 the value to match, so only the 2100 line qualifies.
            oArgs.Data["T1"] = "APMDTLM.ACC_CODE";
            oArgs.Data["V1"] = "2100";

            Wxf oWxf = Db.Run(oLogic => oLogic.Search(oArgs, new UID02207BE())).Wxf;

            Assert.Single(oWxf.Rows);
            Assert.Equal("Accounts payable", oWxf.Rows[0]["ACC_NAME01"]);
            // PK_DATA is Base64 of column=value pairs, so the Spliter must decode before it splits
            // in order to read APM_DT.
            Spliter oParams = new Spliter(oWxf.Rows[0]["PK_DATA"]);
            oParams.DecodeBase64 = true;
            oParams.Split();
            Assert.Equal("V0001-0002", oParams["APM_DT"]);

            for (int I = 3; I <= 12; I++)
            {
                Db.Line("V0001-" + I.ToString("0000"), "1100", "D", I);
            }
            oArgs = new XEventArgs();
            // Top 20 returns all twelve lines when fewer than 20 exist.
            oArgs.Top = 20;
            Assert.Equal(12, Db.Run(oLogic => oLogic.Search(oArgs, new UID02207BE())).Wxf.Rows.Count);
        }

        [Fact]
        public void VerifyListsEveryFaultOfTheLine()
        {
            UID02207BE oEntity = Db.Run(oLogic => oLogic.AddNew(Line("", "XXX", 0, "9999", "X", 5)));

            List<string> cFaults = oEntity.Exceptions.ConvertAll(e => e.Name + " " + e.Logistic);
            // Every fault is collected, in this order and not just the first one, and no line is
            // inserted.
            Assert.Equal(new string[] { "APM_NO DataMiss", "XCHG_RATE DataMiss", "SIGN_CODE InvalidData", "CCY_CODE DataNotFd", "ACC_CODE DataNotFd" }, cFaults);
            Assert.Null(Db.Value("SELECT * FROM APMDTLM", "APM_DT"));
        }

        [Fact]
        public void ALineShowsItsOwnSignAndNotTheAccountsDefault()
        {
            // Account 2100 defaults to C, yet the line's own D survives AddNew, Retrieve and
            // Update.
            UID02207BE oEntity = Db.Run(oLogic => oLogic.AddNew(Line("V0001", "USD", 1, "2100", "D", 10)));

            Assert.Equal("D", oEntity.SIGN_CODE);
            Assert.Equal("D", Retrieve("FIRST").SIGN_CODE);
            // Cleared so that Update receives the entity without the entries AddNew left on it.
            oEntity.Exceptions.Clear();
            Assert.Equal("D", Db.Run(oLogic => oLogic.Update(oEntity)).SIGN_CODE);
        }

        [Fact]
        public void ChangesToAMissingLineOrAPostedVoucherAreRefused()
        {
            Db.Line("V0002-0001", "1100", "D", 10);
            UID02207BE oEntity = Line("V0001", "USD", 1, "1100", "D", 10);
            oEntity.APM_DT = "V0001-0009";

            // A line key that does not exist gives DataNotFd for both Update and Delete.
            Assert.Equal("DataNotFd", Db.Run(oLogic => oLogic.Update(oEntity)).Exceptions[0].Logistic);
            Assert.Equal("DataNotFd", Db.Run(oLogic => oLogic.Delete(oEntity)).Exceptions[0].Logistic);
            oEntity.APM_NO = "V0002";
            oEntity.APM_DT = "V0002-0001";
            // Voucher V0002 is locked, so Delete throws a LogisticException with StatusLocked
            // instead of recording it, and the line stays.
            Assert.Equal("StatusLocked", Assert.Throws<LogisticException>(() => Db.Run(oLogic => oLogic.Delete(oEntity))).Logistic);
            Assert.Equal("V0002-0001", Db.Value("SELECT APM_DT FROM APMDTLM", "APM_DT"));
        }

        [Fact]
        public void ADataRightHidesOtherLinesAndStampsNewOnes()
        {
            // A data right limits ADMIN on APMDTLM to SECURITY_CODE1 S1.
            Db.Exec("INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'APMDTLM', 'S1')");
            Db.Line("V0001-0001", "1100", "D", 10, "S2");
            Db.Line("V0001-0002", "2100", "C", 10, "S1");

            // The S2 line is skipped and new lines are stamped S1; updating the hidden line fails
            // as DataNotFd, and its amount stays 10.
            Assert.Equal("V0001-0002", Retrieve("FIRST").APM_DT);
            Assert.Equal("S1", Db.Run(oLogic => oLogic.AddNew(Line("V0001", "USD", 1, "1100", "D", 10))).USECURITY_CODE1);
            UID02207BE oEntity = Line("V0001", "USD", 1, "1100", "D", 99);
            oEntity.APM_DT = "V0001-0001";
            Assert.Equal("DataNotFd", Db.Run(oLogic => oLogic.Update(oEntity)).Exceptions[0].Logistic);
            Assert.Equal("10", Db.Value("SELECT APM_CCY_AMT FROM APMDTLM WHERE APM_DT = 'V0001-0001'", "APM_CCY_AMT"));
        }
    }
}
