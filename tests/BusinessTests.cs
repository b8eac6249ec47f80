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

        private static UID02207BE Retrieve(string cCode, string cAPM_DT = "", string cLookupColumns = "", string cLookup = "")
        {
            XEventArgs oArgs = new XEventArgs();
            oArgs.UDEF_CODE = cCode;
            if (cCode == "LOOKUP")
            {
                oArgs.Data["LOOKUP_DATA"] = cLookup;
                oArgs.Data["LOOKUP_COLUMN_NAME"] = cLookupColumns;
            }
            UID02207BE oEntity = new UID02207BE();
            oEntity.APM_NO = "V0001";
            oEntity.APM_DT = cAPM_DT;
            return Db.Run(oLogic => oLogic.Retrieves(oArgs, oEntity));
        }

        [Fact]
        public void AddNewKeysLinesAndTotalsTheVoucher()
        {
            UID02207BE oDebit = Db.Run(oLogic => oLogic.AddNew(Line("V0001", "USD", 1, "1100", "d", 100)));
            UID02207BE oCredit = Db.Run(oLogic => oLogic.AddNew(Line("V0001", "EUR", 1.1m, "2100", "C", 50)));

            Assert.Empty(oCredit.Exceptions);
            Assert.Equal(new object[] { "V0001-0001", 1, "D" }, new object[] { oDebit.APM_DT, oDebit.SERIAL_NO, oDebit.SIGN_CODE });
            Assert.Equal(new object[] { "V0001-0002", 2, 55m, "Accounts payable" }, new object[] { oCredit.APM_DT, oCredit.SERIAL_NO, oCredit.APM_DET_AMT, oCredit.ACC_NAME01 });
            Assert.Equal(new decimal[] { 100, 55, 45 }, new decimal[] { oCredit.APM_DR_AMT, oCredit.APM_CR_AMT, oCredit.DIFF_DET_AMT });
            Assert.Equal("55", Db.Value("SELECT APM_DET_AMT FROM APMDTLM WHERE APM_DT = 'V0001-0002'", "APM_DET_AMT"));
            Assert.Equal("ADMIN", Db.Value("SELECT ZADD_USER FROM APMDTLM WHERE APM_DT = 'V0001-0002'", "ZADD_USER"));
        }

        [Fact]
        public void DefaultFillsCurrencyRateAccountAndTotals()
        {
            Db.Line("V0001-0001", "1100", "D", 30);
            UID02207BE oEntity = Line("V0001", "", 0, "2100", "", 0);

            oEntity = Db.Run(oLogic => oLogic.Default(oEntity));

            Assert.Equal(new object[] { "USD", 1m, "Accounts payable", "C" }, new object[] { oEntity.CCY_CODE, oEntity.XCHG_RATE, oEntity.ACC_NAME01, oEntity.SIGN_CODE });
            Assert.Equal(new decimal[] { 30, 0, 30 }, new decimal[] { oEntity.APM_DR_AMT, oEntity.APM_CR_AMT, oEntity.DIFF_DET_AMT });
        }

        [Fact]
        public void BrowsingWalksTheLinesAndSaysWhereItEnds()
        {
            Db.Line("V0001-0001", "1100", "D", 10);
            Db.Line("V0001-0002", "2100", "C", 10);

            UID02207BE oFirst = Retrieve("FIRST");
            Assert.Equal(new object[] { "V0001-0001", "Verified", "Cash" }, new object[] { oFirst.APM_DT, oFirst.DATA_STATUS_CODE, oFirst.ACC_NAME01 });
            Assert.Equal("V0001-0002", Retrieve("NEXT", oFirst.APM_DT).APM_DT);
            Assert.Equal("V0001-0002", Retrieve("LAST").APM_DT);
            Assert.Equal("V0001-0001", Retrieve("PREV", "V0001-0002").APM_DT);
            Assert.Equal("DataEOF", Retrieve("NEXT", "V0001-0002").Exceptions[0].Logistic);
            Assert.Equal("DataBOF", Retrieve("PREV", "V0001-0001").Exceptions[0].Logistic);
            Db.Exec("DELETE FROM APMDTLM");
            Assert.Equal("DataBlank", Retrieve("FIRST").Exceptions[0].Logistic);
        }

        [Fact]
        public void LookupMatchesAnyOfTheColumnsOrTheOneChosen()
        {
            Db.Line("V0001-0001", "1100", "D", 10);
            Db.Line("V0001-0002", "2100", "C", 10);

            Assert.Equal("V0001-0002", Retrieve("LOOKUP", "", ";APMDTLM.APM_NO;APMDTLM.ACC_CODE;APMDTLM.SIGN_CODE", "21").APM_DT);
            Assert.Equal("V0001-0002", Retrieve("LOOKUP", "", "APMDTLM.SIGN_CODE", "C").APM_DT);
            UID02207BE oNone = Retrieve("LOOKUP", "", "APMDTLM.ACC_CODE", "C");
            Assert.Equal(new object[] { "", 0 }, new object[] { oNone.APM_DT, oNone.Exceptions.Count });
        }

        [Fact]
        public void UpdateRecomputesTheLocalAmount()
        {
            Db.Line("V0001-0001", "1100", "D", 10);
            UID02207BE oEntity = Line("V0001", "EUR", 1.1m, "2100", "C", 100);
            oEntity.APM_DT = "V0001-0001";

            oEntity = Db.Run(oLogic => oLogic.Update(oEntity));

            Assert.Equal(new object[] { 110m, "ADMIN" }, new object[] { oEntity.APM_DET_AMT, oEntity.UZCHG_USER });
            Assert.Equal("110", Db.Value("SELECT APM_DET_AMT FROM APMDTLM", "APM_DET_AMT"));
            oEntity.APM_DT = "V0001-0009";
            Assert.Equal("DataNotFd", Db.Run(oLogic => oLogic.Update(oEntity)).Exceptions[0].Logistic);
        }

        [Fact]
        public void DeleteRemovesTheLineAndRetotals()
        {
            Db.Line("V0001-0001", "1100", "D", 10);
            Db.Line("V0001-0002", "2100", "C", 20);
            UID02207BE oEntity = Line("V0001", "USD", 1, "1100", "D", 10);
            oEntity.APM_DT = "V0001-0001";

            oEntity = Db.Run(oLogic => oLogic.Delete(oEntity));

            Assert.Equal(new decimal[] { 0, 20 }, new decimal[] { oEntity.APM_DR_AMT, oEntity.APM_CR_AMT });
            Assert.Equal("1", Db.Value("SELECT COUNT(*) AS N FROM APMDTLM", "N"));
        }

        [Fact]
        public void SearchReturnsTheRowsWithTheirKeys()
        {
            Db.Line("V0001-0001", "1100", "D", 10);
            Db.Line("V0001-0002", "2100", "C", 20);
            XEventArgs oArgs = new XEventArgs();
            oArgs.Data["T1"] = "APMDTLM.ACC_CODE";
            oArgs.Data["V1"] = "2100";

            Wxf oWxf = Db.Run(oLogic => oLogic.Search(oArgs, new UID02207BE())).Wxf;

            Assert.Single(oWxf.Rows);
            Assert.Equal("Accounts payable", oWxf.Rows[0]["ACC_NAME01"]);
            Spliter oParams = new Spliter(oWxf.Rows[0]["PK_DATA"]);
            oParams.DecodeBase64 = true;
            oParams.Split();
            Assert.Equal("V0001-0002", oParams["APM_DT"]);
        }

        [Fact]
        public void VerifyRefusesAZeroAmountAndListsEveryOtherFault()
        {
            LogisticException oError = Assert.Throws<LogisticException>(() => Db.Run(oLogic => oLogic.AddNew(Line("V0001", "USD", 1, "1100", "D", 0))));
            Assert.Equal("APM_CCY_AMT DataMiss", oError.Name + " " + oError.Logistic);

            UID02207BE oEntity = Db.Run(oLogic => oLogic.AddNew(Line("", "XXX", 0, "9999", "X", 5)));

            List<string> cFaults = oEntity.Exceptions.ConvertAll(e => e.Name + " " + e.Logistic);
            Assert.Equal(new string[] { "APM_NO DataMiss", "XCHG_RATE DataMiss", "SIGN_CODE InvalidData", "CCY_CODE DataNotFd", "ACC_CODE DataNotFd" }, cFaults);
            Assert.Null(Db.Value("SELECT * FROM APMDTLM", "APM_DT"));
        }

        [Fact]
        public void APostedVoucherIsLocked()
        {
            LogisticException oError = Assert.Throws<LogisticException>(() => Db.Run(oLogic => oLogic.AddNew(Line("V0002", "USD", 1, "1100", "D", 10))));

            Assert.Equal(new object[] { "ODTP_STATUS", "StatusLocked", "POSTED" }, new object[] { oError.Name, oError.Logistic, oError.Refx });
        }

        [Fact]
        public void EachEventNeedsItsDocumentRight()
        {
            Db.Exec("DELETE FROM ZZDOCSRIGHT");

            Assert.Equal("NotAddnewRight", Db.Run(oLogic => oLogic.AddNew(Line("V0001", "USD", 1, "1100", "D", 10))).Exceptions[0].Logistic);
            Assert.Equal("NotAccessRight", Retrieve("FIRST").Exceptions[0].Logistic);
        }

        [Fact]
        public void ADataRightHidesOtherLinesAndStampsNewOnes()
        {
            Db.Exec("INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'APMDTLM', 'S1')");
            Db.Line("V0001-0001", "1100", "D", 10, "S2");
            Db.Line("V0001-0002", "2100", "C", 10, "S1");

            Assert.Equal("V0001-0002", Retrieve("FIRST").APM_DT);
            Assert.Equal("S1", Db.Run(oLogic => oLogic.AddNew(Line("V0001", "USD", 1, "1100", "D", 10))).USECURITY_CODE1);
        }
    }
}
