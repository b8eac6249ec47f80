/*
 * Drives the UID02207B page end to end through Db.Page over three seeded lines: V0001 holds 100
 * debit on account 1100 and 40 credit on account 2100, and V0002 holds 7. POST marks a postback on
 * voucher V0001. Line posts an edit event with currency EUR at 1.1, account 2100 and sign C, plus
 * any extra fields. The assertions read input values, grid cells, toolbar buttons and error list
 * items out of the HTML.
 */
using Ixlelin.Framework.Util;
using Xunit;

namespace Ixlelin.Tests
{
    public class PageTests
    {
        private const string POST = "IsPostBack=YES&Txt_APMDTLM_APM_NO=V0001&";

        public PageTests()
        {
            Db.Fresh();
            Db.Line("V0001-0001", "1100", "D", 100);
            Db.Line("V0001-0002", "2100", "C", 40);
            Db.Line("V0002-0001", "1100", "D", 7);
        }

        private static string Line(string cEventArgs, string cEventStatus, string cFields, string cAPM_NO = "V0001")
        {
            // The voucher is replaced both in the posted field and in the XAPM_NO parameter that
            // Db.Page adds.
            return Db.Page(POST.Replace("V0001", cAPM_NO) + "ZZEventArgs=" + cEventArgs + "&ZZEventStatus=" + cEventStatus + "&Txt_APMDTLM_CCY_CODE=EUR&Txt_APMDTLM_XCHG_RATE=1.1"
                + "&Txt_APMDTLM_ACC_CODE=2100&Txt_APMDTLM_SIGN_CODE=C&" + cFields, cAPM_NO);
        }

        [Fact]
        public void OpenShowsTheVoucherLinesToolbarAndLookup()
        {
            string cHtml = Db.Page("");

            // The debit total 100 minus the credit total 40 gives the difference 60.00, and the
            // grid shows only V0001 lines.
            Assert.Equal(new string[] { "V0001-0001", "Cash", "100.00", "40.00", "60.00" }, new string[] { Db.Field(cHtml, "Txt_APMDTLM_APM_DT"),
                Db.Field(cHtml, "Txt_VARIABLE_ACC_NAME01"), Db.Field(cHtml, "Txt_VARIABLE_APM_DR_AMT"), Db.Field(cHtml, "Txt_VARIABLE_APM_CR_AMT"),
                Db.Field(cHtml, "Txt_VARIABLE_DIFF_DET_AMT") });
            Assert.Contains("<td>V0001-0002</td>", cHtml);
            Assert.DoesNotContain("V0002-0001", cHtml);
            Assert.Contains(">New</button>", cHtml);
            Assert.Contains(">Edit</button>", cHtml);
            Assert.DoesNotContain(">Save</button>", cHtml);
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Db.Field(cHtml, "Txt_Quick_Field"));
            Assert.Equal("YES", Db.Field(cHtml, "IsPostBack"));

            // An oversized page number clamps to the single page, and an oversized SERIAL_NO still
            // lets the grid render.
            cHtml = Db.Page(POST + "ZZEventArgs=RETRIEVE:&Wxf_PAGE=99999999999&Txt_APMDTLM_SERIAL_NO=99999999999");

            Assert.Contains("name=\"Wxf_PAGE\" value=\"1\"", cHtml);
            Assert.Contains("<td>V0001-0002</td>", cHtml);
        }

        [Fact]
        public void BrowseWalksTheLinesAndSaysDataEOFAtTheEnd()
        {
            // NEXT and PREV step from the posted APM_DT, LAST jumps to the end, and CANCEL out of
            // ADDNEW returns to the first line.
            Assert.Equal("V0001-0002", Db.Field(Db.Page(POST + "ZZEventArgs=RETRIEVE:NEXT&Txt_APMDTLM_APM_DT=V0001-0001"), "Txt_APMDTLM_APM_DT"));
            Assert.Equal("V0001-0001", Db.Field(Db.Page(POST + "ZZEventArgs=RETRIEVE:PREV&Txt_APMDTLM_APM_DT=V0001-0002"), "Txt_APMDTLM_APM_DT"));
            Assert.Equal("V0001-0002", Db.Field(Db.Page(POST + "ZZEventArgs=RETRIEVE:LAST"), "Txt_APMDTLM_APM_DT"));
            Assert.Equal("V0001-0001", Db.Field(Db.Page(POST + "ZZEventArgs=RETRIEVE:CANCEL&ZZVIEW_STATUS_CODE=ADDNEW"), "Txt_APMDTLM_APM_DT"));

            // Stepping past the last line lists DataEOF and keeps showing that line.
            string cHtml = Db.Page(POST + "ZZEventArgs=RETRIEVE:NEXT&Txt_APMDTLM_APM_DT=V0001-0002");

            Assert.Contains("<li>APM_DT: DataEOF, DataEOF</li>", cHtml);
            Assert.Equal("V0001-0002", Db.Field(cHtml, "Txt_APMDTLM_APM_DT"));
        }

        [Fact]
        public void LookupInAnyColumnOrOneFindsTheLineAndFiltersTheGrid()
        {
            string cHtml = Db.Page(POST + "ZZEventArgs=RETRIEVE:LOOKUP&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Lookup=2100");

            Assert.Equal("V0001-0002", Db.Field(cHtml, "Txt_APMDTLM_APM_DT"));
            Assert.DoesNotContain("<td>V0001-0001</td>", cHtml);
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Db.Field(cHtml, "ZZPanels.UID02207B.column"));

            // With no column chosen, the value is still found and the hidden column field is
            // empty.
            cHtml = Db.Page(POST + "ZZEventArgs=RETRIEVE:LOOKUP&Txt_Quick_Field=&Txt_Quick_Lookup=V0001-0002");

            Assert.Equal("V0001-0002", Db.Field(cHtml, "Txt_APMDTLM_APM_DT"));
            Assert.Equal("", Db.Field(cHtml, "ZZPanels.UID02207B.column"));

            // With the any-column setting at NO, the column list still marks the chosen column,
            // captioned Account.
            Db.Exec("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
            cHtml = Db.Page(POST + "ZZEventArgs=RETRIEVE:LOOKUP&Txt_Quick_Field=APMDTLM.ACC_CODE&Txt_Quick_Lookup=1100");

            Assert.Contains("<option value=\"APMDTLM.ACC_CODE\" selected>Account</option>", cHtml);
            Assert.Equal("V0001-0001", Db.Field(cHtml, "Txt_APMDTLM_APM_DT"));
            Assert.DoesNotContain("<td>V0001-0002</td>", cHtml);
        }

        [Fact]
        public void PickupLinkInAndActiveTabShowTheChosenLine()
        {
            string cPK_DATA = ZZGeneral.Base64Encoder("APM_DT=V0001-0002");
            // Escaped because Base64 can contain +, / and =, which form decoding would otherwise
            // change.
            string cHtml = Db.Page(POST + "ZZEventArgs=RETRIEVE:PICKUP&ZZEventOpts=" + System.Uri.EscapeDataString(cPK_DATA));

            Assert.Equal("V0001-0002", Db.Field(cHtml, "Txt_APMDTLM_APM_DT"));
            Assert.Contains("<tr class=\"marked\" onclick=\"ZZPost('RETRIEVE:PICKUP', 'VIEW', '" + cPK_DATA, cHtml);
            // A lnk_ field opens the named line without a postback.
            Assert.Equal("V0001-0002", Db.Field(Db.Page("lnk_APMDTLM_APM_DT=V0001-0002"), "Txt_APMDTLM_APM_DT"));

            // ACTIVETAB restores the lookup value and column from the hidden fields and applies
            // the filter again.
            cHtml = Db.Page(POST + "ZZEventArgs=RETRIEVE:ACTIVETAB&ZZPanels.UID02207B.lookup=C&ZZPanels.UID02207B.column=ZZLOOKUP_ANY_COLUMN");

            Assert.Equal("C", Db.Field(cHtml, "Txt_Quick_Lookup"));
            Assert.DoesNotContain("<td>V0001-0001</td>", cHtml);
        }

        [Fact]
        public void AUserDefinedEventPassesTheLineThrough()
        {
            // A user-defined event returns to VIEW from UPDATE and keeps the posted line.
            string cHtml = Db.Page(POST + "ZZEventArgs=USERDEF:PRINT:ALL&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=UPDATE&Txt_APMDTLM_APM_DT=V0001-0002");

            Assert.Equal(new string[] { "VIEW", "V0001-0002" }, new string[] { Db.Field(cHtml, "ZZVIEW_STATUS_CODE"), Db.Field(cHtml, "Txt_APMDTLM_APM_DT") });
        }

        [Fact]
        public void NewFillsTheDefaultsAndEntersAddNew()
        {
            // DEFAULT in ADDNEW fills currency USD at 1.00000 and, from account 2100, its name and
            // the sign C; since nothing is saved, the difference stays 60.00.
            string cHtml = Db.Page(POST + "ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW&Txt_APMDTLM_ACC_CODE=2100");

            Assert.Equal(new string[] { "ADDNEW", "USD", "1.00000", "Accounts payable", "C", "60.00" }, new string[] {
                Db.Field(cHtml, "ZZVIEW_STATUS_CODE"), Db.Field(cHtml, "Txt_APMDTLM_CCY_CODE"), Db.Field(cHtml, "Txt_APMDTLM_XCHG_RATE"),
                Db.Field(cHtml, "Txt_VARIABLE_ACC_NAME01"), Db.Field(cHtml, "Txt_APMDTLM_SIGN_CODE"), Db.Field(cHtml, "Txt_VARIABLE_DIFF_DET_AMT") });
            Assert.Contains(">Save</button>", cHtml);
        }

        [Fact]
        public void SaveAddsTheLineOrShowsTheErrorAndStaysInAddNew()
        {
            // 50 EUR at 1.1 gives 55.00, so credits become 40 + 55 = 95.00 and the difference 100
            // - 95 = 5.00; the new line takes serial 3 and is marked in the grid.
            string cHtml = Line("ADDNEW", "VIEW", "ZZVIEW_STATUS_CODE=ADDNEW&Txt_APMDTLM_APM_CCY_AMT=50");

            Assert.Equal(new string[] { "VIEW", "V0001-0003", "3", "55.00", "95.00", "5.00" }, new string[] { Db.Field(cHtml, "ZZVIEW_STATUS_CODE"),
                Db.Field(cHtml, "Txt_APMDTLM_APM_DT"), Db.Field(cHtml, "Txt_APMDTLM_SERIAL_NO"), Db.Field(cHtml, "Txt_APMDTLM_APM_DET_AMT"),
                Db.Field(cHtml, "Txt_VARIABLE_APM_CR_AMT"), Db.Field(cHtml, "Txt_VARIABLE_DIFF_DET_AMT") });
            Assert.Contains("<tr class=\"marked\" onclick=\"ZZPost('RETRIEVE:PICKUP', 'VIEW', '" + ZZGeneral.Base64Encoder("APM_DT=V0001-0003"), cHtml);

            // A zero amount is listed as DataMiss, the page stays in ADDNEW, and no row is added,
            // so the count stays 3.
            cHtml = Line("ADDNEW", "VIEW", "ZZVIEW_STATUS_CODE=ADDNEW&Txt_APMDTLM_APM_CCY_AMT=0");

            Assert.Contains("<li>APM_CCY_AMT: DataMiss, Validate</li>", cHtml);
            Assert.Equal("ADDNEW", Db.Field(cHtml, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("3", Db.Value("SELECT COUNT(*) AS N FROM APMDTLM WHERE APM_NO = 'V0001'", "N"));

            // Without APMHDTM the save fails, the database message appears in the list, and the
            // page stays in ADDNEW.
            Db.Exec("DROP TABLE APMHDTM");
            cHtml = Line("ADDNEW", "VIEW", "ZZVIEW_STATUS_CODE=ADDNEW&Txt_APMDTLM_APM_CCY_AMT=50");

            Assert.Contains("no such table: APMHDTM</li>", cHtml);
            Assert.Equal("ADDNEW", Db.Field(cHtml, "ZZVIEW_STATUS_CODE"));
        }

        [Fact]
        public void EditThenSaveChangesTheAmount()
        {
            // Retrieving with status UPDATE enters edit mode.
            Assert.Equal("UPDATE", Db.Field(Db.Page(POST + "ZZEventArgs=RETRIEVE:&ZZEventStatus=UPDATE&Txt_APMDTLM_APM_DT=V0001-0002"), "ZZVIEW_STATUS_CODE"));

            string cHtml = Line("UPDATE", "VIEW", "ZZVIEW_STATUS_CODE=UPDATE&Txt_APMDTLM_APM_DT=V0001-0002&Txt_APMDTLM_APM_CCY_AMT=100");

            Assert.Equal(new string[] { "VIEW", "110.00", "110.00" }, new string[] { Db.Field(cHtml, "ZZVIEW_STATUS_CODE"),
                Db.Field(cHtml, "Txt_APMDTLM_APM_DET_AMT"), Db.Field(cHtml, "Txt_VARIABLE_APM_CR_AMT") });
            Assert.Equal("ADMIN", Db.Value("SELECT ZCHG_USER FROM APMDTLM WHERE APM_DT = 'V0001-0002'", "ZCHG_USER"));
        }

        [Fact]
        public void DeleteRemovesTheLineAndShowsTheNext()
        {
            // After the delete, the next line is shown and the removed one is gone from both the
            // grid and the table.
            string cHtml = Db.Page(POST + "ZZEventArgs=DELETE&ZZEventStatus=VIEW&Txt_APMDTLM_APM_DT=V0001-0001");

            Assert.Equal("V0001-0002", Db.Field(cHtml, "Txt_APMDTLM_APM_DT"));
            Assert.DoesNotContain("<td>V0001-0001</td>", cHtml);
            Assert.Null(Db.Value("SELECT * FROM APMDTLM WHERE APM_DT = 'V0001-0001'", "APM_DT"));
        }

        [Fact]
        public void APostedVoucherRefusesTheSave()
        {
            // V0002 is posted, so the save lists StatusLocked with POSTED, the page stays in
            // ADDNEW, and the voucher keeps its single line.
            string cHtml = Line("ADDNEW", "VIEW", "ZZVIEW_STATUS_CODE=ADDNEW&Txt_APMDTLM_APM_CCY_AMT=5", "V0002");

            Assert.Contains("<li>ODTP_STATUS: StatusLocked, POSTED</li>", cHtml);
            Assert.Equal("ADDNEW", Db.Field(cHtml, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("1", Db.Value("SELECT COUNT(*) AS N FROM APMDTLM WHERE APM_NO = 'V0002'", "N"));
        }

        [Fact]
        public void RightsDecideWhatTheSessionSeesAndDoes()
        {
            // Block NOBODY has no access right, so the page lists NotAccessRight and shows no
            // line.
            string cHtml = Db.Page("", "V0001", "NOBODY");

            Assert.Contains("<li>UID02207B: NotAccessRight</li>", cHtml);
            Assert.Equal("", Db.Field(cHtml, "Txt_APMDTLM_APM_DT"));

            Assert.Contains("UZADD_USER", Db.Page(""));
            // Removing the SECURITY_CODE and DELETE rights hides UZADD_USER and makes a delete
            // list NotDeleteRight.
            Db.Exec("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE IN ('SECURITY_CODE', 'DELETE')");
            Assert.DoesNotContain("UZADD_USER", Db.Page(""));
            Assert.Contains("<li>UID02207B: NotDeleteRight</li>", Db.Page(POST + "ZZEventArgs=DELETE&Txt_APMDTLM_APM_DT=V0001-0001"));
        }
    }
}
