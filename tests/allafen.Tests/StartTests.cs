/*
 * Starts the program's forms as a user does: log in through FrmLogin, open FrmMain and wait for
 * its two tabs, then click menu items and check the forms, dialogs and external openings they
 * cause. Login and the dialogs are driven through Harness.Answer, which collects message-box texts
 * and hands any other modal form to a callback. Wait pumps Windows messages until a condition
 * holds or a timeout passes. The desktop-opener test puts a stubs folder first on PATH and reads
 * back the targets written to the file named by XDG_OPEN_LOG.
 */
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
        /// <summary>
        /// Reads a field of any visibility by name; a wrong name ends in a NullReferenceException.
        /// </summary>
        static T Get<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        static List<string> Login(FrmLogin f, string user, string password)
        {
            // Shows the form only if it is hidden, so one login form can serve several attempts.
            if (!f.Visible) f.Show();
            Get<TextEdit>(f, "txtUsername").Text = user;
            Get<TextEdit>(f, "txtPassword").Text = password;
            // Returns the texts of the message boxes the attempt raised; an empty list means the
            // login raised no message box.
            return Harness.Answer(() => Get<SimpleButton>(f, "btnLogin").PerformClick());
        }

        static void Wait(Func<bool> done, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            // Pumps messages every 20 ms. On timeout it returns without failing and leaves the
            // assertions that follow to report the problem.
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        // Logs in as the shipped administrator and opens the main window as Program.Main does; the registration
        // dialog that opens while unregistered is handed to onReg (default: closed).
        static FrmMain OpenMain(Action<Form> onReg = null)
        {
            Assert.Empty(Login(new FrmLogin(), "admin", "123456"));
            var main = new FrmMain();
            // Cancel answers the boxes raised while the window shows. The wait is for both tabs,
            // list and edit, to exist.
            Harness.Answer(() => main.Show(), DialogResult.Cancel, onReg);
            Wait(() => Get<XtraTabbedMdiManager>(main, "xtraTabbedMdiManager1").Pages.Count == 2);
            return main;
        }

        [Fact]
        public void LoginAcceptsAValidAccountAndLoadsSettingsAndCaptions()
        {
            // Cleared first, so the assertion below shows that the login itself fills the list.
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
            // An ordinary user whose status is 失效.
            DBHelper.ExecuteSql("insert into tb_User (Id, Username, Password, Power, Status) values (@Id, 'old', '1', '普通用户', '失效')",
                new SQLiteParameter("@Id", Guid.NewGuid().ToString()));
            var f = new FrmLogin();
            // A name of only a space counts as empty.
            Assert.Equal(new[] { "请输入帐号" }, Login(f, " ", "123456"));
            Assert.Equal(new[] { "帐号或密码错误，请重新输入" }, Login(f, "admin", "654321"));
            Assert.Equal(new[] { "该帐号已失效，请联系管理员" }, Login(f, "old", "1"));
            // None of the failed attempts sets the login's DialogResult to OK.
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
        }

        [Fact]
        public void MainWindowShowsBothTabsAndTheUnregisteredStateAndSwitchUserCancels()
        {
            Form reg = null;
            // Keeps the registration dialog that opens on start and cancels it.
            var main = OpenMain(d => { reg = d; d.DialogResult = DialogResult.Cancel; });
            Assert.IsType<FrmRegMachine>(reg);
            var pages = Get<XtraTabbedMdiManager>(main, "xtraTabbedMdiManager1").Pages;
            Assert.IsType<FrmList>(pages[0].MdiChild);
            Assert.IsType<FrmEdit>(pages[1].MdiChild);
            Assert.Equal("新开单据", pages[1].Text);
            var state = Get<BarStaticItem>(main, "barStcRegister");
            Assert.Equal("注册状态:未注册", state.Caption);
            // The unregistered state is shown in red.
            Assert.Equal(Color.Red, state.ItemAppearance.Normal.ForeColor);
            Assert.Equal("当前用户:admin", Get<BarStaticItem>(main, "barStcUser").Caption);

            // ChangeActiveTab(true) puts the edit tab into modify mode, retitling it and disabling
            // the receipt-number item; false switches back to the list tab.
            main.ChangeActiveTab(true);
            Assert.Equal("修改单据", pages[1].Text);
            Assert.False(Get<BarButtonItem>(main, "barBtnReceiptNo").Enabled);
            main.ChangeActiveTab(false);
            Assert.Same(pages[0], Get<XtraTabbedMdiManager>(main, "xtraTabbedMdiManager1").SelectedPage);

            // Switching user closes the main window with Cancel and saves the skin name to
            // Config.ini.
            Get<BarButtonItem>(main, "barBtnSwitchUser").PerformClick();
            Assert.Equal(DialogResult.Cancel, main.DialogResult);
            Assert.True(main.IsDisposed || !main.Visible);
            Assert.NotEqual("", IniHelper.GetString("Main", "SkinName", ""));
        }

        [Fact]
        public void EveryMenuItemOpensItsForm()
        {
            var main = OpenMain();
            var items = new Dictionary<string, string>
            {
                ["barBtnUser"] = "FrmUser", ["barBtnEditPassword"] = "FrmEditPassword", ["barBtnSetting"] = "FrmSetting",
                ["barBtnTransplate"] = "FrmTranslate", ["barBtnCompany"] = "FrmCompany", ["barBtnReceiptNo"] = "FrmReceiptNo",
                ["barBtnReceiptStatus"] = "FrmStatus", ["barBtnTemplate"] = "FrmTemplate", ["barBtnBatchCreate"] = "FrmBatchCreate",
                ["barBtnCustomerImport"] = "FrmCustomerImport", ["barBtnGoodsImport"] = "FrmGoodsImport", ["barBtnPaytype"] = "FrmPaytype",
                ["barBtnRemark"] = "FrmRemark", ["barBtnCustomer"] = "FrmCustomer", ["barBtnGoods"] = "FrmGoods",
                ["barBtnStat"] = "FrmStat", ["barBtnRecycle"] = "FrmDeleted",
            };
            foreach (var item in items)
            {
                // Each item must open its form visibly without any message box; the base class
                // closes the forms afterwards.
                Assert.Empty(Harness.Answer(() => Get<BarButtonItem>(main, item.Key).PerformClick()));
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == item.Value && f.Visible);
            }
            var modal = new List<string>();
            // These two items open modal dialogs, so the callback records their types in order and
            // cancels each one.
            foreach (var key in new[] { "barBtnWeixin", "barBtnRegister" })
                Harness.Answer(() => Get<BarButtonItem>(main, key).PerformClick(), DialogResult.Cancel,
                    d => { modal.Add(d.GetType().Name); d.DialogResult = DialogResult.Cancel; });
            Assert.Equal(new[] { "FrmWeixin", "FrmRegMachine" }, modal);
        }

        [Fact]
        public void MenuItemsHandTheirUrlOrFolderToTheDesktopOpener()
        {
            // The stubs folder lies three levels above the output folder. PATH is extended only if
            // it does not already start with it, because environment changes last for the whole
            // process.
            string log = Path.Combine(Harness.Dir, "xdg-open.log"), stubs = Path.GetFullPath(Path.Combine(Harness.Dir, "../../../stubs"));
            File.Delete(log);
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(stubs))
                Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            var main = new FrmMain();
            var items = new[] { "barBtnSupport", "barBtnHome", "barBtnBuy", "barBtnCompute", "barBtnBackupPath", "barBtnSoftPath" };
            foreach (var key in items)
                Assert.Empty(Harness.Answer(() => Get<BarButtonItem>(main, key).PerformClick()));
            // Waits until every click has written one line. The lines are compared sorted, so the
            // order in which the openings land does not matter.
            Wait(() => File.Exists(log) && File.ReadAllLines(log).Length == items.Length);
            var expected = new[] { "https://receipts.example/faq.aspx", "https://receipts.example", "https://shop.example/item.htm?id=1",
                "calc.exe", AHelper.BACKUP_PATH, Application.StartupPath };
            Assert.Equal(expected.OrderBy(l => l), File.ReadAllLines(log).OrderBy(l => l));
        }

        [Fact]
        public void RegistrationRefusesAWellFormedKeyClearsTheSavedOneAndContinuesTheTrial()
        {
            // Starts the trial now, so seven days remain.
            AuthHelper.CreateTrialTime();
            // A saved key, which the refused registration below clears.
            IniHelper.WriteString("Main", "License1", "ABCD-EFGH-IJKL-MNOP");
            var reg = new FrmRegMachine();
            reg.Show();
            // The machine code is two groups of eight uppercase hex digits.
            Assert.Matches("^[0-9A-F]{8}-[0-9A-F]{8}$", Get<TextEdit>(reg, "txtMachine").Text);
            Assert.Equal("7", Get<LabelControl>(reg, "lblRemainingTrialDays").Text);
            // A click in the key box pastes a copied key; with nothing copied it leaves the box as it is.
            var license = Get<TextEdit>(reg, "txtUserLicense");
            // Calls the protected Control.OnClick on the inner mask box, which raises Click as a
            // real click would.
            Action click = () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(license.MaskBox, new object[] { EventArgs.Empty });
            string before = license.Text;
            click();
            Assert.Equal(before, license.Text);
            Clipboard.SetText("WXYZ-9876-ABCD-4321");
            click();
            Assert.Equal("WXYZ-9876-ABCD-4321", license.Text);
            // A well-formed key that fails validation disables the register button and shows the
            // wrong-key picture.
            license.Text = "1234-5678-9ABC-DEF0";
            Assert.False(Get<SimpleButton>(reg, "btnReg").Enabled);
            Assert.True(Get<PictureBox>(reg, "picWrong").Visible);
            var btnReg = reg.GetType().GetMethod("btnReg_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            // Calling the handler directly gets past the disabled button. The key is refused, the
            // saved key is emptied and registration stays false.
            Assert.Equal(new[] { "注册码不正确，请重新输入！" }, Harness.Answer(() => btnReg.Invoke(reg, new object[] { null, EventArgs.Empty })));
            Assert.Equal("", RegMachineHelper.GetSavedLicense());
            Assert.False(RegMachineHelper.CheckRegResult());

            // Exit asks whether to buy a key now; answering No closes the dialog.
            var texts = Harness.Answer(() => Get<SimpleButton>(reg, "btnExit").PerformClick(), DialogResult.No);
            Assert.Equal(new[] { "现在购买注册码？" }, texts);
            Assert.True(reg.IsDisposed || !reg.Visible);
        }
    }
}
