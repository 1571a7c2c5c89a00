/*
 * Checks business rules through static helpers on the fresh database copy. The rules covered are
 * the receipt cap while unregistered, who may edit a receipt and when, splitting amounts into
 * digits and capital figures, key refusal, and the trial-day count kept in Config.ini. AddReceipt
 * inserts bare receipt rows with a chosen creator, creation time and deleted flag, which the cap
 * and permission checks then read.
 */
using System;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Avatar.Tests
{
    // Amounts on the printed receipt, the licence check, the trial period and the receipt permissions.
    public class RulesTests : ProgramTest
    {
        private static void AddReceipt(string id, string creator, DateTime created, int isDeleted = 0)
        {
            // The Id also serves as the ReceiptNo.
            DBHelper.ExecuteSql("insert into tb_ReceiptMain (Id, ReceiptNo, Creator, CreateDate, IsDeleted) values (@id, @id, @c, @d, @x)",
                new SQLiteParameter("@id", id), new SQLiteParameter("@c", creator),
                new SQLiteParameter("@d", created.ToString("yyyy-MM-dd HH:mm:ss")), new SQLiteParameter("@x", isDeleted));
        }

        [Fact]
        public void UnregisteredProgramSavesAtMostTenReceipts()
        {
            // Stores the registration result, which is false on fresh data, so the unregistered
            // cap applies.
            ALLHelper.IsLoveDollars = RegMachineHelper.CheckRegResult();
            for (int i = 1; i <= 9; i++) AddReceipt("r" + i, "admin", DateTime.Now);
            // Deleted receipts do not count toward the cap: nine live ones plus one deleted still
            // allow another.
            AddReceipt("deleted", "admin", DateTime.Now, 1);
            Assert.True(ReceiptHelper.IsCanAddReceipt());
            AddReceipt("r10", "admin", DateTime.Now);
            bool ok = true;
            // The tenth live receipt reaches the cap; the refusal shows a message and clears
            // IsSaveSuccess.
            var boxes = Harness.Answer(() => ok = ReceiptHelper.IsCanAddReceipt());
            Assert.False(ok);
            Assert.False(ALLHelper.IsSaveSuccess);
            Assert.StartsWith("未注册只能保存 10 笔单据", boxes[0]);
        }

        [Fact]
        public void OrdinaryUserEditsOnlyOwnReceiptsWithin30Minutes()
        {
            AddReceipt("a", "zhang", DateTime.Now.AddMinutes(-10));
            AddReceipt("b", "zhang", DateTime.Now.AddMinutes(-31));
            AddReceipt("c", "li", DateTime.Now.AddMinutes(-1));
            var form = new Form();
            var gc = new GridControl { Dock = DockStyle.Fill };
            var gv = new GridView();
            gc.MainView = gv;
            form.Controls.Add(gc);
            form.Show();
            // Rows are ordered by Id, so handles 0, 1 and 2 are a, b and c.
            GcHelper.Bind(gc, new StringBuilder("select Id, Creator, CreateDate from tb_ReceiptMain order by Id"));
            // Pumps pending messages so the bound grid is filled before rows are focused.
            Application.DoEvents();
            Func<int, string> edit = row =>
            {
                gv.FocusedRowHandle = row;
                bool ok = false;
                var boxes = Harness.Answer(() => ok = ReceiptHelper.IsCanEditReceipt(gv));
                // A refusal must raise exactly one message box; Single throws otherwise. That
                // box's text is returned.
                return ok ? "ok" : boxes.Single();
            };
            CurrentUser.Username = "zhang";
            CurrentUser.Power = "普通用户";
            Setting.IsCanEditIn30 = false;
            // With IsCanEditIn30 off, an ordinary user may edit nothing.
            Assert.StartsWith("普通用户不能修改任何单据", edit(0));
            Setting.IsCanEditIn30 = true;
            Assert.Equal("ok", edit(0));
            // b is 31 minutes old, outside the 30-minute window; c was created by li.
            Assert.StartsWith("普通用户只能修改自己 30 分钟内", edit(1));
            Assert.StartsWith("普通用户只能修改自己创建的", edit(2));
            CurrentUser.Power = "管理员";
            // An administrator may edit b despite its age.
            Assert.Equal("ok", edit(1));
        }

        [Fact]
        public void AmountsSplitIntoDigitsAndCapitalFigures()
        {
            // positions 1..15: thousandths, hundredths, tenths, units, tens ... 10^11
            Assert.Equal("0,6,5,4,3,2,1,,,,,,,,", string.Join(",", Enumerable.Range(1, 15).Select(p => StringHelper.GetDigitOfNumber(1234.56m, p))));
            // Position 4 is the units digit, 0 for 0.5; position 3 is the tenths digit, 5.
            Assert.Equal("0", StringHelper.GetDigitOfNumber(0.5m, 4));
            Assert.Equal("5", StringHelper.GetDigitOfNumber(0.5m, 3));
            // For a negative amount, the position just above the leading digit holds the minus
            // sign: -12 has digits at positions 4 and 5, and '-' at 6.
            Assert.Equal("-", StringHelper.GetDigitOfNumber(-12m, 6));

            Assert.Equal("壹佰贰拾叁元肆角伍分", RMBHelper.MoneyToCHS(123.45m));
            Assert.Equal("壹佰元整", RMBHelper.MoneyToCHS(100m));
            // A run of zeros between figures becomes a single 零, as in 1005.07.
            Assert.Equal("壹仟零伍元零柒分", RMBHelper.MoneyToCHS(1005.07m));
            Assert.Equal("壹拾万零壹佰元整", RMBHelper.MoneyToCHS(100100m));
            Assert.Equal("壹亿零叁拾元整", RMBHelper.MoneyToCHS(100000030m));
            Assert.Equal("伍角", RMBHelper.MoneyToCHS(0.5m));
            Assert.Equal("零元整", RMBHelper.MoneyToCHS(0m));
            // NumberToCHS reads the decimal part after 点; 12.50 ends in 伍 with no trailing 零.
            Assert.Equal("壹拾贰点伍", RMBHelper.NumberToCHS(12.50m));
        }

        [Fact]
        public void EveryKeyIsRefused()
        {
            Assert.False(RegMachineHelper.CheckInputLicense("ABCD-EFGH-IJKL-MNOP"));
            // A refused key is still saved and read back unchanged, but the registration check
            // stays false.
            RegMachineHelper.SaveInputLicense("ABCD-EFGH-IJKL-MNOP");
            Assert.Equal("ABCD-EFGH-IJKL-MNOP", RegMachineHelper.GetSavedLicense());
            Assert.False(RegMachineHelper.CheckRegResult());
        }

        [Fact]
        public void TrialDaysCountFromTheFirstStart()
        {
            // A fresh config gives the full seven trial days.
            Assert.Equal(7, AuthHelper.GetTrialDays());
            // Three days and one minute ago means three whole days have passed, so 7 − 3 = 4
            // remain.
            string threeDaysAgo = DateTime.Now.AddDays(-3).AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
            IniHelper.WriteString("Main", "TrialTime", threeDaysAgo);
            // CreateTrialTime keeps an existing start time instead of overwriting it.
            AuthHelper.CreateTrialTime();
            Assert.Equal(threeDaysAgo, IniHelper.GetString("Main", "TrialTime"));
            Assert.Equal(4, AuthHelper.GetTrialDays());
            IniHelper.WriteString("Main", "TrialTime", DateTime.Now.AddDays(-8).ToString("yyyy-MM-dd HH:mm:ss"));
            // After more than seven days the count is zero or below.
            Assert.True(AuthHelper.GetTrialDays() <= 0);
            foreach (string edited in new[] { "abc", DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss") })
            {
                IniHelper.WriteString("Main", "TrialTime", edited);
                Assert.Equal(0, AuthHelper.GetTrialDays());
            }
        }
    }
}
