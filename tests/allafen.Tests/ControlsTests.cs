/*
 * Exercises the program's helpers for the status combo boxes and popup menu, the date editor, the
 * receipt-number field, label autosizing, logging and the main menu. Each test builds real
 * DevExpress or WinForms controls, hands them to the program's own code and asserts on their state
 * afterwards. Settings go through IniHelper and the user through CurrentUser, both static, so the
 * main-menu test puts back the power and main-form instance it changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace Avatar.Tests
{
    /// <summary>
    /// 状态下拉与状态菜单、日期编辑框样式、主菜单点击：经程序自己的代码走到界面控件。
    /// </summary>
    public class ControlsTests : ProgramTest
    {
        [Fact]
        public void InitStatus_FillsComboAndPopupFromTbStatus()
        {
            // The popup starts with one fixed entry and one stale status item, so the test can see
            // which entry InitStatus keeps and which it replaces.
            var pm = new PopupMenu { Manager = new BarManager() };
            pm.AddItem(new BarButtonItem { Caption = "导出" });
            pm.AddItem(new BarButtonItem { Caption = "旧状态" });
            var quick = new ComboBoxEdit { Name = "cbbQuickStatus" };
            int changes = 0;
            // Counting SelectedIndexChanged shows that restoring the saved index fires the change
            // handler exactly once.
            quick.SelectedIndexChanged += (s, e) => changes++;
            // The quick combo lists the "all" entry first, so saved index 2 lands on the second
            // real status, 已收款, as asserted below.
            IniHelper.WriteInt("Main", "QuickStatusIndex", 2);
            ReceiptHelper.InitStatus(quick, pm);
            Assert.Equal(new object[] { "全部状态", "已开单", "已收款", "未收款", "已完成", "批量开单" }, quick.Properties.Items.ToArray());
            Assert.Equal("已收款", quick.Text);
            Assert.Equal(1, changes);
            // The popup keeps its fixed entries, loses the old statuses and gets one coloured item per status.
            Assert.Equal(new[] { "导出", "已开单", "已收款", "未收款", "已完成", "批量开单" }, pm.ItemLinks.Select(l => l.Caption));
            // Link 2 is the item for 已收款, which must be drawn in RGB(0,128,0).
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), pm.ItemLinks[2].Item.ItemInMenuAppearance.Normal.ForeColor.ToArgb());
            // An index saved for a longer list selects nothing instead of failing.
            var status = new ComboBoxEdit { Name = "cbbStatus" };
            // cbbStatus gets the five statuses without the leading "all" entry, so 99 is far past
            // its last index.
            IniHelper.WriteInt("Main", "StatusIndex", 99);
            ReceiptHelper.InitStatus(status);
            Assert.Equal(5, status.Properties.Items.Count);
            Assert.Equal(-1, status.SelectedIndex);
        }

        [Fact]
        public void InitDateEditStyle_ShowsNowToTheSecond()
        {
            var de = new DateEdit();
            CtrlHelper.InitDateEditStyle(de);
            // A five-second window tolerates a slow run but still shows the editor was set to the
            // current time and not left at a default.
            Assert.True(Math.Abs((DateTime.Now - de.DateTime).TotalSeconds) < 5);
            // Text matching the seconds-precision format shows that the editor's display includes
            // seconds.
            Assert.Equal(de.DateTime.ToString("yyyy-MM-dd HH:mm:ss"), de.Text);
        }

        [Fact]
        public void NumberFieldRejectsOtherKeysAndKeepsItsText()
        {
            var f = new FrmReceiptNo();
            f.Show();
            var txt = (TextEdit)f.Controls.Find("txtNumLong", true)[0];
            // OnKeyPress is protected on Control, so reflection raises KeyPress as a typed key
            // would, without a real keyboard.
            var keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char key in "a-.")
            {
                // '.' is tried on text that already holds one dot, while 'a' and '-' are tried on
                // plain digits.
                txt.Text = key == '.' ? "1.5" : "12";
                var e = new KeyPressEventArgs(key);
                keyPress.Invoke(txt, new object[] { e });
                // Handled must be true, and the unchanged text shows the key was not inserted.
                Assert.True(e.Handled);
                Assert.Equal(key == '.' ? "1.5" : "12", txt.Text);
            }
        }

        [Fact]
        public void AutoSizeLabelReturnsForAnEmptyLabel()
        {
            var label = new LabelControl { Text = "", Width = 100, Height = 20 };
            // The call runs on a background thread, so if it never returns for an empty label Join
            // gives up after ten seconds and the test fails instead of hanging the run.
            var t = new Thread(() => CtrlHelper.AutoSizeLabelColtrol(label)) { IsBackground = true };
            t.Start();
            Assert.True(t.Join(10000));
        }

        [Fact]
        public void LogKeepsEveryEntry()
        {
            // Deleting the Log folder first means only this test's fifty entries are counted.
            string dir = AppDomain.CurrentDomain.BaseDirectory + "Log";
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            for (int i = 0; i < 50; i++) MB.Log("entry " + i);
            // Lines are counted across every file in the folder, so the result holds whether the
            // log writes one file or several.
            int kept = Directory.GetFiles(dir).SelectMany(File.ReadAllLines).Count(l => l.StartsWith("entry "));
            Directory.Delete(dir, true);
            Assert.Equal(50, kept);
        }

        [Fact]
        public void MainMenuItem_ReachesItsHandler()
        {
            // Power and FrmMain.Instance are static and shared with other tests; the finally block
            // restores both.
            string power = CurrentUser.Power;
            FrmMain instance = FrmMain.Instance;
            CurrentUser.Power = "普通用户";
            try
            {
                var f = new FrmMain();
                // The menu strip is looked for inside the BarDockControls, and Single fails the
                // test unless exactly one is found.
                var menu = f.Controls.OfType<BarDockControl>().SelectMany(d => d.Controls.OfType<MenuStrip>()).Single();
                var system = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "系统管理");
                var user = system.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "用户管理");
                // An ordinary user clicking 用户管理 must get only the admin-only message, showing the
                // click reached the handler and its permission check.
                Assert.Equal(new[] { "只有管理员才能使用该功能" }, Harness.Answer(user.PerformClick));
                f.Dispose();
            }
            finally { CurrentUser.Power = power; FrmMain.Instance = instance; }
        }
    }
}
