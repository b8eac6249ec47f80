/*
 * Tests a stream context against a database reset before each test. The first test expects saves
 * to reach the table only after Commit, not after Close. The second expects retrieval to still
 * return the inserted account, read back as verified, when conditions also name another table's
 * column or an unprefixed column.
 */
using Dot.StreamObject;
using Ixlelin.Entity;
using Xunit;

namespace Ixlelin.Tests
{
    public class StreamContextTests
    {
        /// <summary>
        /// xUnit creates a new instance for each Fact, so every test starts after Db.Fresh().
        /// </summary>
        public StreamContextTests()
        {
            Db.Fresh();
        }

        [Fact]
        public void AWriteableContextKeepsOnlyWhatItCommits()
        {
            StreamContext oTrans = new StreamContext(Db.DbName);
            oTrans.Writeable = true;
            ACCDTBMEntity oAccount = new ACCDTBMEntity();
            oAccount.ACC_CODE = "3100";

            oTrans.SaveChanges(oAccount);
            oTrans.Close();
            // Close without Commit leaves no row for code 3100.
            Assert.Null(Db.Value("SELECT * FROM ACCDTBM WHERE ACC_CODE = '3100'", "ACC_CODE"));

            oAccount.Verified = false;
            oTrans.SaveChanges(oAccount);
            oAccount.SIGN_CODE = "C";
            oTrans.SaveChanges(oAccount);
            oTrans.Commit();
            Assert.Equal("C", Db.Value("SELECT * FROM ACCDTBM WHERE ACC_CODE = '3100'", "SIGN_CODE"));
        }

        [Fact]
        public void AConditionTakesOnlyTheTablesColumnsAndValuesAsParameters()
        {
            // The doubled quote stores the name O'Neil, matching the condition value below.
            Db.Exec("INSERT INTO ACCDTBM VALUES ('3100', 'O''Neil', 'C')");
            CriteriaRetrieve oCriteria = new CriteriaRetrieve(typeof(ACCDTBMEntity));
            Condition oCondition = oCriteria.NewCondition();
            oCondition.Equals("ACCDTBM.ACC_NAME01", "O'Neil");
            oCondition.Equals("CCYRTBM.ACC_CODE", "1100");
            oCondition.Equals("ZSECURITY_CODE1", "S1");

            ACCDTBMEntity oAccount = (ACCDTBMEntity)new StreamContext(Db.DbName).RetrieveEntity(oCriteria);

            Assert.Equal(new object[] { "3100", true }, new object[] { oAccount.ACC_CODE, oAccount.Verified });
        }
    }
}
