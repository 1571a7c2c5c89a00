/*
 * These xUnit tests drive the admin forms as a user would, through reflection: a private field is
 * fetched by name, text is typed into a found control, a DevExpress button is clicked, and the
 * result is checked in the form's lblMsg label and in the database through DBHelper. Each form is
 * opened with Open first, so its load handlers have run before any control is touched.
 * Confirmations and modal dialogs are answered through Harness.Answer, which gets the result to
 * give and, where needed, a callback that fills the dialog. The counts asserted below assume that
 * the database starts with a single user, admin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace Avatar.Tests
{
    /// <summary>
    /// 系统管理与系统设置：用户、密码、设置、数据字典、公司抬头、单据编号、模板，以及开发者工具。
    /// </summary>
    public class AdminTests : ProgramTest
    {
        /// <summary>
        /// Looks up a public or non-public instance field by name. A wrong name makes GetField
        /// return null, so the call fails with a NullReferenceException, and a wrong T fails the
        /// cast.
        /// </summary>
        static T Get<T>(object form, string field) => (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        /// <summary>
        /// Find searches nested controls too and takes the first match; if no control has that
        /// name, indexing the empty result throws.
        /// </summary>
        static void Type(Form form, string name, string text) => form.Controls.Find(name, true)[0].Text = text;
        static string Msg(object form) => Get<Control>(form, "lblMsg").Text;
        static void Click(object form, string button) => Get<SimpleButton>(form, button).PerformClick();
        /// <summary>
        /// Gives the first column of the first row. Counts come back boxed as long, so the asserts
        /// compare them with 1L or 0L, because a boxed int would not be equal.
        /// </summary>
        static object Scalar(string sql) => DBHelper.GetDataTable(sql).Rows[0][0];
        /// <summary>
        /// DoEvents lets the messages queued by Show, such as Load, run before the test reads or
        /// sets the form's controls.
        /// </summary>
        static T Open<T>(T form) where T : Form { form.Show(); Application.DoEvents(); return form; }

        /// <summary>
        /// Setting CurrentCell does not raise CellClick, so the form's private dgv_CellClick
        /// handler is invoked by hand to load the row into the edit fields. ClearSelection leaves
        /// the matched row as the only one selected. First throws if no row has that value.
        /// </summary>
        static void ClickRow(object form, string column, string value)
        {
            var dgv = Get<DataGridView>(form, "dgv");
            var row = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value);
            dgv.CurrentCell = row.Cells[column];
            dgv.ClearSelection();
            row.Selected = true;
            form.GetType().GetMethod("dgv_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { dgv, new DataGridViewCellEventArgs(row.Cells[column].ColumnIndex, row.Index) });
        }

        [Fact]
        public void Users_AddModifyDelete_LastAdminKept()
        {
            var f = Open(new FrmUser());
            // The two passwords differ (1 and 2), so the add is refused with the mismatch message.
            Type(f, "txtUsername", "zhang"); Type(f, "txtNewPassword", "1"); Type(f, "txtConfPassword", "2");
            Get<ComboBoxEdit>(f, "cbbPower").Text = "普通用户";
            Click(f, "btnAdd");
            Assert.Equal("两次输入的新密码不相同", Msg(f));
            Type(f, "txtConfPassword", "1");
            Click(f, "btnAdd");
            Assert.Equal("增加成功", Msg(f));
            Assert.Equal("普通用户", Scalar("select Power from tb_User where Username = 'zhang'"));
            // Adding the same username a second time is refused, and the message names the
            // account.
            Type(f, "txtUsername", "zhang"); Type(f, "txtNewPassword", "1"); Type(f, "txtConfPassword", "1");
            Click(f, "btnAdd");
            Assert.Equal("帐号已存在: zhang", Msg(f));

            // The password column stores the typed text itself, so the new password reads back as
            // 9.
            ClickRow(f, "Username", "zhang");
            Type(f, "txtNewPassword", "9"); Type(f, "txtConfPassword", "9");
            Click(f, "btnModify");
            Assert.Equal("9", Scalar("select Password from tb_User where Username = 'zhang'"));
            ClickRow(f, "Username", "zhang");
            // Renaming zhang to an existing name is refused, and admin stays a single row.
            Type(f, "txtUsername", "admin");
            Click(f, "btnModify");
            Assert.Equal("帐号已存在: admin", Msg(f));
            Assert.Equal(1L, Scalar("select count(*) from tb_User where Username = 'admin'"));

            ClickRow(f, "Username", "zhang");
            // Selects admin as well as zhang. The delete button stays enabled, but the confirmed
            // delete removes nothing: admin remains, zhang survives for the next step, and the
            // message shows the lblTips text.
            Get<DataGridView>(f, "dgv").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Username"].Value == "admin").Selected = true;
            Assert.True(Get<SimpleButton>(f, "btnDelete").Enabled);
            Harness.Answer(() => Click(f, "btnDelete"), DialogResult.Yes);
            Assert.Equal(1L, Scalar("select count(*) from tb_User where Username = 'admin'"));
            Assert.Equal(Get<Control>(f, "lblTips").Text, Msg(f));

            ClickRow(f, "Username", "zhang");
            Harness.Answer(() => Click(f, "btnDelete"), DialogResult.Yes);
            Assert.Equal(0L, Scalar("select count(*) from tb_User where Username = 'zhang'"));

            // Clicking the admin row disables both deleting and changing the power.
            ClickRow(f, "Username", "admin");
            Assert.False(Get<SimpleButton>(f, "btnDelete").Enabled);
            Assert.False(Get<ComboBoxEdit>(f, "cbbPower").Enabled);
            Assert.Equal(Get<Control>(f, "lblTips").Text, Msg(f));
        }

        [Fact]
        public void EditPassword_WrongThenRightOldPassword()
        {
            // The form works on CurrentUser, so CurrentUser is loaded from the stored admin row.
            // The last assert shows that CurrentUser's password is updated along with the row.
            CurrentUser.Id = (string)Scalar("select Id from tb_User where Username = 'admin'");
            CurrentUser.Username = "admin";
            CurrentUser.Password = (string)Scalar("select Password from tb_User where Username = 'admin'");
            string old = CurrentUser.Password;
            var f = Open(new FrmEditPassword());
            // Appending x makes the old password wrong, so the stored password must stay as it
            // was.
            Type(f, "txtOldPassword", old + "x"); Type(f, "txtNewPassword", "abc"); Type(f, "txtConfPassword", "abc");
            Click(f, "btnSave");
            Assert.Equal("原密码不正确", Msg(f));
            Assert.Equal(old, Scalar("select Password from tb_User where Username = 'admin'"));
            Type(f, "txtOldPassword", old);
            Click(f, "btnSave");
            Assert.Equal("修改成功", Msg(f));
            Assert.Equal("abc", Scalar("select Password from tb_User where Username = 'admin'"));
            Assert.Equal("abc", CurrentUser.Password);
        }

        [Fact]
        public void Settings_SavedAndReadBackByInitSetting()
        {
            var f = Open(new FrmSetting());
            // A detail row count of 0 is rejected before anything is saved.
            Type(f, "txtDetailRows", "0");
            Click(f, "btnSave");
            Assert.StartsWith("请输入正确的数字", Msg(f));
            Type(f, "txtDecimals", "3"); Type(f, "txtDetailRows", "15"); Type(f, "txtMainRows", "30");
            Get<CheckEdit>(f, "chkIsShowGoodsList").Checked = false;
            Click(f, "btnSave");
            Assert.Equal("保存成功", Msg(f));
            var u = Open(new FrmUser());
            // This checkbox lives on FrmUser and is saved without a save click, since the asserts
            // below read it back straight away.
            Get<CheckEdit>(u, "chkIsOnlyShowOwn").Checked = true;

            // Sets the fields to values that differ from the saved ones, so the asserts prove that
            // InitSetting read them back. MainRows goes to the ini file, not to Setting.
            Setting.Decimals = 0; Setting.DetailRows = 0; Setting.IsShowGoodsList = true; Setting.IsOnlyShowOwn = false;
            ReceiptHelper.InitSetting();
            Assert.Equal(3, Setting.Decimals);
            Assert.Equal(15, Setting.DetailRows);
            Assert.False(Setting.IsShowGoodsList);
            Assert.True(Setting.IsOnlyShowOwn);
            Assert.Equal(30, IniHelper.GetInt("Main", "MainRows"));
        }

        [Fact]
        public void Translate_CaptionAppliedToOpenForms()
        {
            // Loads the translations before FrmReceiptNo opens, so the form's caption starts with
            // its default text.
            ReceiptHelper.GetTransplateData();
            var receiptNo = Open(new FrmReceiptNo());
            Assert.Equal("单据编号", receiptNo.Text);
            var f = Open(new FrmTranslate());
            var dgv = Get<DataGridView>(f, "dgv");
            // Saving the renamed ReceiptNo caption writes the tb_Translate row, retitles the
            // FrmReceiptNo that is already open, and adds the text to newTextList.
            dgv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Field"].Value == "ReceiptNo").Cells["NewText"].Value = "收据编号";
            Click(f, "btnSave");
            Assert.Equal("收据编号", Scalar("select ReceiptNo from tb_Translate where Id = '00000000-0000-0000-0000-000000000002'"));
            Assert.Equal("收据编号", receiptNo.Text);
            Assert.Contains("收据编号", ReceiptHelper.newTextList);
        }

        [Fact]
        public void Company_SavedWithLogo()
        {
            var f = Open(new FrmCompany());
            Type(f, "txtCompanyName", "阿拉芬商贸");
            // The picture as ImageHelper.SelectPicture loads the chosen file.
            var png = new MemoryStream();
            new Bitmap(20, 10).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            Get<PictureEdit>(f, "peLogo").Image = Image.FromStream(png);
            Click(f, "btnSave");
            Assert.Equal("阿拉芬商贸", Scalar("select CompanyName from tb_Company"));
            // A second form loads the company row again; the logo's 20 by 10 size shows that the
            // picture was stored and read back.
            var g = Open(new FrmCompany());
            Assert.Equal(new Size(20, 10), Get<PictureEdit>(g, "peLogo").Image.Size);
        }

        [Fact]
        public void ReceiptNo_StyleSavedAndNextNumber()
        {
            var f = Open(new FrmReceiptNo());
            // A digit count that is not a number puts an error into the preview label instead of a
            // number.
            Type(f, "txtNumLong", "x");
            Click(f, "btnSave");
            Assert.StartsWith("流水号位数", Get<Control>(f, "lblPreview").Text);
            // Style index 8 puts the custom text before the date. For example, the current number
            // 7 with 4 digits gives NO, then the day as yyyyMMdd, then 0007.
            Get<ComboBoxEdit>(f, "cbbStyle").SelectedIndex = 8;
            Type(f, "txtCustomText", "NO"); Type(f, "txtNumLong", "4"); Type(f, "txtCurrNum", "7");
            string expected = "NO" + DateTime.Now.ToString("yyyyMMdd") + "0007";
            Assert.Equal(expected, Get<Control>(f, "lblPreview").Text);
            Click(f, "btnSave");
            Assert.Equal("保存成功", Msg(f));
            // The next number handed out is the one the preview showed, so the saved current
            // number is used as is.
            Assert.Equal(expected, ReceiptNoHelper.GetReceiptNo());
        }

        [Fact]
        public void Template_AddedMadeDefaultDeleted()
        {
            // FrmBatchCreate is opened first, so the asserts can check that its template menu
            // picks up a title added in another form.
            var batch = Open(new FrmBatchCreate());
            var f = Open(new FrmTemplate());
            Type(f, "txtTitle", "模板A");
            Click(f, "btnAdd");
            Assert.Equal("增加成功", Msg(f));
            Assert.Contains("模板A", Get<PopupMenu>(batch, "pmTemplate").ItemLinks.Select(l => l.Caption));
            Click(f, "btnAdd");
            Assert.StartsWith("模板名称已存在", Msg(f));
            ClickRow(f, "Title", "模板A");
            // IsDefault is stored as the text True, and making one template the default clears the
            // flag on every other template.
            Click(f, "btnDefault");
            Assert.Equal("True", Scalar("select IsDefault from tb_Template where Title = '模板A'"));
            Assert.Equal(0L, Scalar("select count(*) from tb_Template where Title <> '模板A' and IsDefault = 'True'"));
            ClickRow(f, "Title", "模板A");
            var fields = new List<object>();
            // The callback receives the designer window, collects its field list, replaces the
            // template text and confirms. The Content read back and the Com, Tran, Master and
            // Detail tokens show what was saved and which sources were registered.
            Harness.Answer(() => Click(f, "btnDesign"), DialogResult.OK, dlg =>
            {
                fields.AddRange(dlg.Controls.OfType<ListBox>().First().Items.Cast<object>());
                dlg.Controls.OfType<TextBox>().First().Text = "<Report><ReportPage Name=\"Page1\"/></Report>";
                dlg.DialogResult = DialogResult.OK;
            });
            Assert.Equal("<Report><ReportPage Name=\"Page1\"/></Report>", Scalar("select Content from tb_Template where Title = '模板A'"));
            Assert.Contains("[Com.CompanyName]", fields);
            Assert.Contains("[Tran.ReceiptNo]", fields);
            Assert.Contains("[Master.ReceiptNo]", fields);
            Assert.Contains("[Detail.GoodsName]", fields);
            Harness.Answer(() => Click(f, "btnDelete"), DialogResult.Yes);
            Assert.Equal(0L, Scalar("select count(*) from tb_Template where Title = '模板A'"));
        }

        [Fact]
        public void Template_TheOneActedOnStaysChosen_NoneAfterDelete()
        {
            // Two templates are inserted directly, each with a report name in its content, so the
            // designer's text shows which template was opened.
            DBHelper.ExecuteSql("insert into tb_Template (Id, Title, Content, IsDefault) values ('t1', 'A1', '<Report Name=\"A1\"/>', 'False'), ('t2', 'B2', '<Report Name=\"B2\"/>', 'False')");
            var f = Open(new FrmTemplate());
            ClickRow(f, "Title", "B2");
            Click(f, "btnDefault");
            string designed = null;
            // After Default, Design still opens B2: the template that was acted on stays chosen.
            // Cancel leaves its content unchanged.
            Harness.Answer(() => Click(f, "btnDesign"), DialogResult.Cancel, dlg => { designed = dlg.Controls.OfType<TextBox>().First().Text; dlg.DialogResult = DialogResult.Cancel; });
            Assert.Contains("B2", designed);
            Type(f, "txtTitle", "B2R");
            Click(f, "btnRename");
            Assert.Equal("B2R", Scalar("select Title from tb_Template where Id = 't2'"));
            // Deleting clears the chosen template, so the title box is empty and Design asks for a
            // template to be picked.
            Harness.Answer(() => Click(f, "btnDelete"), DialogResult.Yes);
            Assert.Equal("", Get<TextEdit>(f, "txtTitle").Text);
            Click(f, "btnDesign");
            Assert.Equal("请先单击选择模板", Msg(f));
        }

        [Fact]
        public void Developer_EncryptDecryptAndTools()
        {
            string db = Path.Combine(Harness.Dir, "Data.mdb");
            // Reads the database file's first 15 bytes as ASCII. A plain SQLite file begins with
            // "SQLite format 3", so a different header means the file is encrypted.
            Func<string> header = () => { var b = new byte[15]; using (var s = File.OpenRead(db)) s.Read(b, 0, 15); return System.Text.Encoding.ASCII.GetString(b); };
            var f = Open(new FrmRegMachine());
            var menu = Get<PopupMenu>(f, "pmDeveloper");
            // Calls the label's right-click handler directly with a null sender, answering its
            // password dialog with the current dynamic password; the popup menu appears only after
            // that.
            Harness.Answer(() => f.GetType().GetMethod("lblLicense_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) }),
                DialogResult.OK, dlg => { dlg.Controls.OfType<TextBox>().First().Text = DESHelper.GetDynamicPassword(); dlg.DialogResult = DialogResult.OK; });
            Assert.True(menu.Visible);
            var encrypt = Get<BarButtonItem>(f, "barBtnEncrypt");
            Assert.Equal("+++加密数据库+++", encrypt.Caption);
            // The first click encrypts the file and clears the Developer key, yet DBHelper still
            // reads the user table. The second click restores the SQLite header and writes the
            // Developer key back.
            encrypt.PerformClick();
            Assert.NotEqual("SQLite format 3", header());
            Assert.Equal("", IniHelper.GetString("Main", "Developer"));
            Assert.Equal("admin", Scalar("select Username from tb_User"));
            encrypt.PerformClick();
            Assert.Equal("SQLite format 3", header());
            Assert.Equal("Morgan", IniHelper.GetString("Main", "Developer"));
            menu.HidePopup();

            // The hardware button opens FrmHardware, whose first grid row holds this machine's
            // code.
            Get<BarButtonItem>(f, "barBtnHardware").PerformClick();
            var hardware = (DataTable)Get<DataGridView>(Application.OpenForms.OfType<FrmHardware>().Single(), "dgv").DataSource;
            Assert.Equal(RegMachineHelper.GetMachine(), hardware.Rows[0]["Value"]);
            Get<BarButtonItem>(f, "barBtnSqliteTool").PerformClick();
            Assert.Single(Application.OpenForms.OfType<FrmSqliteTool>());
        }

        [Fact]
        public void SqliteTool_RunsQueryAndStatement()
        {
            var f = Open(new FrmSqliteTool());
            Type(f, "txtSql", "select Username, Power from tb_User");
            // A select fills the grid and reports its row count; a statement reports the rows it
            // changed, one here since only admin exists.
            Click(f, "btnRun");
            var dt = (DataTable)Get<DataGridView>(f, "dgv").DataSource;
            Assert.Equal("admin", dt.Rows[0]["Username"]);
            Assert.StartsWith("查询到 1 行", Msg(f));
            Type(f, "txtSql", "update tb_User set Status = '有效'");
            Click(f, "btnRun");
            Assert.StartsWith("影响 1 行", Msg(f));
        }
    }
}
