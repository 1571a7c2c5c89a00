using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;
using Xunit;

namespace Avatar.Tests
{
    // The start of the program: the login, the main window with its tabs and menus, the registration dialog in trial.
    public class StartTests : ProgramTest
    {
        static T Get<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        static List<string> Login(FrmLogin f, string user, string password)
        {
            if (!f.Visible) f.Show();
            Get<TextEdit>(f, "txtUsername").Text = user;
            Get<TextEdit>(f, "txtPassword").Text = password;
            return Harness.Answer(() => Get<SimpleButton>(f, "btnLogin").PerformClick());
        }

        static void Wait(Func<bool> done, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        [Fact]
        public void LoginAcceptsAValidAccountAndLoadsSettingsAndCaptions()
        {
            ReceiptHelper.oldTextList = null;
            var f = new FrmLogin();
            Assert.Empty(Login(f, "admin", "123456"));
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal("admin", CurrentUser.Username);
            Assert.Equal("管理员", CurrentUser.Power);
            Assert.NotEmpty(ReceiptHelper.oldTextList);
        }

        [Fact]
        public void LoginRefusesAnEmptyNameAWrongPasswordAndADisabledAccount()
        {
            DBHelper.ExecuteSql("insert into tb_User (Id, Username, Password, Power, Status) values (@Id, 'old', '1', '普通用户', '失效')",
                new SQLiteParameter("@Id", Guid.NewGuid().ToString()));
            var f = new FrmLogin();
            Assert.Equal(new[] { "请输入帐号" }, Login(f, " ", "123456"));
            Assert.Equal(new[] { "帐号或密码错误，请重新输入" }, Login(f, "admin", "654321"));
            Assert.Equal(new[] { "该帐号已失效，请联系管理员" }, Login(f, "old", "1"));
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
        }

        [Fact]
        public void MenuItemsHandTheirUrlOrFolderToTheDesktopOpener()
        {
            string log = Path.Combine(Harness.Dir, "xdg-open.log"), stubs = Path.GetFullPath(Path.Combine(Harness.Dir, "../../../stubs"));
            File.Delete(log);
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(stubs))
                Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            var main = new FrmMain();
            var items = new[] { "barBtnSupport", "barBtnHome", "barBtnBuy", "barBtnCompute", "barBtnBackupPath", "barBtnSoftPath" };
            foreach (var key in items)
                Assert.Empty(Harness.Answer(() => Get<BarButtonItem>(main, key).PerformClick()));
            Wait(() => File.Exists(log) && File.ReadAllLines(log).Length == items.Length);
            var expected = new[] { "https://receipts.example/faq.aspx", "https://receipts.example", "https://shop.example/item.htm?id=1",
                "calc.exe", AHelper.BACKUP_PATH, Application.StartupPath };
            Assert.Equal(expected.OrderBy(l => l), File.ReadAllLines(log).OrderBy(l => l));
        }

        [Fact]
        public void RegistrationRefusesAWellFormedKeyClearsTheSavedOneAndContinuesTheTrial()
        {
            AuthHelper.CreateTrialTime();
            IniHelper.WriteString("Main", "License1", "ABCD-EFGH-IJKL-MNOP");
            var reg = new FrmRegMachine();
            reg.Show();
            Assert.Matches("^[0-9A-F]{8}-[0-9A-F]{8}$", Get<TextEdit>(reg, "txtMachine").Text);
            Assert.Equal("7", Get<LabelControl>(reg, "lblRemainingTrialDays").Text);
            Get<TextEdit>(reg, "txtUserLicense").Text = "1234-5678-9ABC-DEF0";
            Assert.False(Get<SimpleButton>(reg, "btnReg").Enabled);
            Assert.True(Get<PictureBox>(reg, "picWrong").Visible);
            var btnReg = reg.GetType().GetMethod("btnReg_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal(new[] { "注册码不正确，请重新输入！" }, Harness.Answer(() => btnReg.Invoke(reg, new object[] { null, EventArgs.Empty })));
            Assert.Equal("", RegMachineHelper.GetSavedLicense());
            Assert.False(RegMachineHelper.CheckRegResult());

            var texts = Harness.Answer(() => Get<SimpleButton>(reg, "btnExit").PerformClick(), DialogResult.No);
            Assert.Equal(new[] { "现在购买注册码？" }, texts);
            Assert.True(reg.IsDisposed || !reg.Visible);
        }
    }
}
