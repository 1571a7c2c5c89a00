/*
 * Inserts receipts straight into the database, points ReceiptMain.Id at them and runs
 * ReportHelper.PrintReport in preview mode and in print mode. The preview test reads the preview
 * dialog's private Pages field through reflection and splits its text into one piece per receipt.
 * The print test checks the print counters, then polls the PDF folder and turns new files into
 * text with pdftotext.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Avatar.Tests
{
    // ReportHelper.PrintReport with the shipped default template: the preview's pages and a real print.
    public class ReportTests : ProgramTest
    {
        // A saved receipt with its lines (name, price, quantity); returns its quoted Id as ReceiptMain.Id holds it.
        private static string Save(string no, string customer, params object[] lines)
        {
            string id = Guid.NewGuid().ToString();
            decimal total = 0;
            // Lines come in triples of name, price and quantity. Each subtotal is price × quantity
            // and their sum is Total, e.g. 12.5 × 2 + 30 × 1 = 55.
            for (int i = 0; i < lines.Length; i += 3)
            {
                decimal sub = Convert.ToDecimal(lines[i + 1]) * Convert.ToDecimal(lines[i + 2]);
                total += sub;
                // [Index] numbers lines from 1: i runs 0, 3, 6, so i / 3 + 1 gives 1, 2, 3.
                DBHelper.ExecuteSql("insert into tb_ReceiptDetail (Id, [Index], GoodsName, GoodsPrice, Num, SubTotal) values (@id, @i, @n, @p, @q, @s)",
                    new SQLiteParameter("@id", id), new SQLiteParameter("@i", i / 3 + 1), new SQLiteParameter("@n", lines[i]),
                    new SQLiteParameter("@p", lines[i + 1]), new SQLiteParameter("@q", lines[i + 2]), new SQLiteParameter("@s", sub));
            }
            DBHelper.ExecuteSql("insert into tb_ReceiptMain (Id, ReceiptNo, ReceiptDate, CustomerName, Total, TotalBig) values (@id, @no, @d, @c, @t, @b)",
                new SQLiteParameter("@id", id), new SQLiteParameter("@no", no), new SQLiteParameter("@d", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@c", customer), new SQLiteParameter("@t", total), new SQLiteParameter("@b", RMBHelper.MoneyToCHS(total)));
            // The quotes let several Ids be joined with commas into an SQL IN list.
            return "'" + id + "'";
        }

        private static string PdfText(string file)
        {
            // The "-" argument makes pdftotext write to standard output, and all of it is read and
            // returned.
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
                return p.StandardOutput.ReadToEnd();
        }

        [Fact]
        public void PreviewShowsEachReceiptWithItsOwnLines()
        {
            ReceiptMain.Id = Save("SJ-0001", "张三商行", "螺丝刀", 12.5m, 2, "扳手", 30, 1) + "," + Save("SJ-0002", "李四", "钳子", 8, 1);
            ALLHelper.IsPreview = true;
            string text = null;
            Harness.Answer(ReportHelper.PrintReport, onDialog: f =>
            {
                // Each page object is turned into text through ToString and joined with newlines;
                // closing the dialog lets PrintReport return.
                text = string.Join("\n", ((IEnumerable)f.GetType().GetField("Pages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Cast<object>());
                f.Close();
            });
            // Splitting on the receipt-number label gives one leading piece plus one piece per
            // receipt, hence 3 for two receipts.
            string[] receipts = text.Split(new[] { "单据编号：" }, StringSplitOptions.None);
            string[] first = receipts.Single(r => r.StartsWith("SJ-0001")).Split('\n'), second = receipts.Single(r => r.StartsWith("SJ-0002")).Split('\n');
            Assert.Equal(3, receipts.Length);
            Assert.Contains("客户名称：张三商行", first);
            Assert.Contains("螺丝刀", first);
            Assert.Contains("扳手", first);
            // ¥55.00 is the first receipt's total over its two lines.
            Assert.Contains("¥55.00", first);
            Assert.Contains("合计金额（大写）：" + RMBHelper.MoneyToCHS(55), first);
            Assert.DoesNotContain("钳子", first);
            Assert.Contains("客户名称：李四", second);
            Assert.Contains("钳子", second);
            Assert.DoesNotContain("扳手", second);
        }

        [Fact]
        public void PrintingCountsThePrintedReceiptsAndLandsOnThePrinter()
        {
            string ids = Save("SJ-0003", "王五", "锤子", 20, 1) + "," + Save("SJ-0004", "赵六", "锯子", 15, 2);
            ReceiptMain.Id = ids;
            ALLHelper.IsPreview = false;
            FrmList.Instance = new FrmList();
            // Printed output is recognised as files in the PDF folder under the user profile that
            // were not there before printing.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);

            Assert.Empty(Harness.Answer(ReportHelper.PrintReport));
            // Each printed receipt gets PrintCount 1 and a PrintLastTime.
            Assert.Equal(2L, DBHelper.GetDataTable("select count(*) from tb_ReceiptMain where PrintCount = 1 and PrintLastTime is not null and Id in (" + ids + ")").Rows[0][0]);

            string pdf = "";
            // Polls at most 300 times, 100 ms apart (about 30 s), until the text of the new files
            // contains the last receipt number.
            for (int i = 0; i < 300 && !pdf.Contains("SJ-0004"); i++, Thread.Sleep(100))
                pdf = string.Concat(Directory.GetFiles(dir).Except(before).Select(PdfText));
            Assert.Contains("SJ-0003", pdf);
            // 30.00 is the second receipt's total, 15 × 2.
            Assert.Contains("30.00", pdf);
        }
    }
}
