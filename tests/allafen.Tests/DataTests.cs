/*
 * Runs DBHelper against the Data.mdb SQLite database, covering parameterised queries, existence
 * checks, readers left open for the caller, moving rows down, the multi-statement transaction,
 * receipt-number generation and file encryption. The receipt-number test drives ReceiptNoHelper by
 * overwriting every row of tb_ReceiptNo through SetReceiptNo, then checks both the number
 * GetReceiptNo returns and what it writes back. Message boxes raised along the way are captured by
 * Harness.Answer, whose returned texts the tests inspect.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using Xunit;

namespace Avatar.Tests
{
    // The shipped Data.mdb through DBHelper: queries, parameters, the transaction, receipt numbers, encryption.
    public class DataTests : ProgramTest
    {
        /// <summary>
        /// Date part of receipt numbers, formatted the same way the expected numbers below are
        /// built.
        /// </summary>
        private static string Today => DateTime.Now.ToString("yyyyMMdd");

        /// <summary>
        /// The update has no where clause, so it rewrites every row of tb_ReceiptNo; OverAgain is
        /// written as the bool's ToString text.
        /// </summary>
        private static void SetReceiptNo(int style, int numLong, bool overAgain, object currDay, int currNum)
        {
            DBHelper.ExecuteSql("update tb_ReceiptNo set Style=@s, NumLong=@n, OverAgain=@o, CurrDay=@d, CurrNum=@c",
                new SQLiteParameter("@s", style), new SQLiteParameter("@n", numLong), new SQLiteParameter("@o", overAgain.ToString()),
                new SQLiteParameter("@d", currDay), new SQLiteParameter("@c", currNum));
        }

        [Fact]
        public void QueriesTakeParameters()
        {
            DataTable dt = DBHelper.GetDataTable("select Username, Password from tb_User where Power = @p and Status = @s",
                new SQLiteParameter("@p", "管理员"), new SQLiteParameter("@s", "有效"));
            Assert.Equal("admin", dt.Rows[0]["Username"]);
            // A name holding a single quote checks that parameters carry the quote into the insert
            // without escaping, and ExecuteSql reports one affected row.
            Assert.Equal(1, DBHelper.ExecuteSql("insert into tb_Customer (Id, CustomerNo, CustomerName) values (@id, @no, @name)",
                new SQLiteParameter("@id", Guid.NewGuid().ToString()), new SQLiteParameter("@no", "C1"), new SQLiteParameter("@name", "O'Brien")));
            Assert.True(DBHelper.Exists("select count(*) from tb_Customer where CustomerName = @n", new SQLiteParameter("@n", "O'Brien")));
            Assert.True(DBHelper.Exists("tb_Customer", "CustomerNo", "C1"));
            Assert.False(DBHelper.Exists("tb_Customer", "CustomerNo", "C2"));
            bool quoted = false;
            // The three-argument Exists builds its own query from the value; an empty answer list
            // means the quote raised no message box, and quoted shows the row was still found.
            Assert.Empty(Harness.Answer(() => quoted = DBHelper.Exists("tb_Customer", "CustomerName", "O'Brien")));
            Assert.True(quoted);
        }

        [Fact]
        public void ReadersStayOpenForTheCaller()
        {
            // Disposing the reader is left to the caller, so it must still be readable after
            // ExecuteReader returns, both with and without parameters.
            using (var rdr = DBHelper.ExecuteReader("select Username from tb_User"))
            {
                Assert.True(rdr.Read());
                Assert.Equal("admin", rdr.GetString(0));
            }
            using (var rdr = DBHelper.ExecuteReader("select Username from tb_User where Power = @p", new SQLiteParameter("@p", "管理员")))
            {
                Assert.True(rdr.Read());
                Assert.Equal("admin", rdr.GetString(0));
            }
        }

        [Fact]
        public void MoveDownLeavesTheLastRowLast()
        {
            // The row whose Sort is 5 is moved down; with no row below it, 批量开单 keeps Sort 5 and
            // 已完成 keeps 4.
            DBHelper.MoveDown("tb_Status", "Sort", "'00000000-0000-0000-0000-0000000000b5'", "5");
            Assert.Equal(5L, DBHelper.GetDataTable("select Sort from tb_Status where Content = '批量开单'").Rows[0][0]);
            Assert.Equal(4L, DBHelper.GetDataTable("select Sort from tb_Status where Content = '已完成'").Rows[0][0]);
        }

        [Fact]
        public void FailedTransactionRollsBack()
        {
            // The second statement names a table that does not exist, so the batch fails after the
            // first insert has already run.
            var sqls = new ArrayList { "insert into tb_Remark (Id, Content) values ('r1', '先插入')", "insert into tb_Nothing values (1)" };
            bool ok = true;
            var boxes = Harness.Answer(() => ok = DBHelper.ExecuteSql(sqls));
            Assert.False(ok);
            // The failure surfaces as a message box whose text names the missing table.
            Assert.Contains(boxes, b => b.Contains("tb_Nothing"));
            // The first insert is gone, so the whole batch was rolled back.
            Assert.False(DBHelper.Exists("tb_Remark", "Id", "r1"));
            // Running the good statement alone afterwards succeeds, showing the connection still
            // accepts a new batch after the rollback.
            Assert.True(DBHelper.ExecuteSql(new ArrayList { sqls[0] }));
            Assert.True(DBHelper.Exists("tb_Remark", "Id", "r1"));
        }

        [Fact]
        public void ReceiptNumbersPadWidenSkipAndRestartDaily()
        {
            // Style 8 with a three-digit counter yields CustomText, then today's date, then the
            // counter padded to 3: counter 1 gives SJ + today + 001.
            SetReceiptNo(8, 3, false, null, 1);
            DBHelper.ExecuteSql("update tb_ReceiptNo set CustomText = 'SJ'");
            Assert.Equal("SJ" + Today + "001", ReceiptNoHelper.GetReceiptNo());
            // Recording 001 as used makes the next call skip to 002.
            DBHelper.ExecuteSql("insert into tb_ReceiptMain (Id, ReceiptNo) values ('m1', @no)", new SQLiteParameter("@no", "SJ" + Today + "001"));
            Assert.Equal("SJ" + Today + "002", ReceiptNoHelper.GetReceiptNo());

            // Counter 1000 does not fit three digits; it comes back unpadded as "1000" and NumLong
            // is widened to 4 in the table.
            SetReceiptNo(0, 3, false, null, 1000);
            Assert.Equal("1000", ReceiptNoHelper.GetReceiptNo());
            Assert.Equal(4L, DBHelper.GetDataTable("select NumLong from tb_ReceiptNo").Rows[0][0]);

            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
            // OverAgain true with CurrDay set to yesterday restarts the counter at 1, shown as
            // 0001 at width 4, and moves CurrDay to today.
            SetReceiptNo(0, 4, true, yesterday, 57);
            Assert.Equal("0001", ReceiptNoHelper.GetReceiptNo());
            Assert.Equal(Today, DBHelper.GetDataTable("select CurrDay from tb_ReceiptNo").Rows[0][0].ToString());
            // The same stale day with OverAgain false keeps counting from 57, giving 0057.
            SetReceiptNo(0, 4, false, yesterday, 57);
            Assert.Equal("0057", ReceiptNoHelper.GetReceiptNo());
        }

        [Fact]
        public void DatabaseIsEncryptedAndDecrypted()
        {
            string db = Path.Combine(Harness.Dir, "Data.mdb");
            // A plain SQLite file starts with the ASCII header "SQLite format 3"; after encryption
            // its first fifteen bytes no longer match.
            Func<bool> plain = () => Encoding.ASCII.GetString(File.ReadAllBytes(db), 0, 15) == "SQLite format 3";
            Assert.True(plain());
            Assert.True(DBHelper.EncryptSQLite());
            Assert.False(plain());
            // Lookups must keep working on the encrypted file with the Developer setting blank,
            // and again after decryption with it set.
            IniHelper.WriteString("Main", "Developer", "");
            Assert.True(DBHelper.Exists("tb_User", "Username", "admin"));
            Assert.True(DBHelper.DecryptSQLite());
            Assert.True(plain());
            IniHelper.WriteString("Main", "Developer", "Morgan");
            Assert.True(DBHelper.Exists("tb_User", "Username", "admin"));
        }
    }
}
