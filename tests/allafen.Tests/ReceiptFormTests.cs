/*
 * Drives the program's main window as a user would. The constructor sets the administrator, loads
 * settings, shows FrmMain and waits until the edit tab is visible. Each test then fills grids,
 * presses buttons or invokes private handlers by reflection, and checks both the forms and the
 * database rows. SaveReceipt is the common start: it fills the edit tab, saves through the add
 * button and returns the new receipt's Id for querying tb_ReceiptMain. Message boxes are answered
 * through Harness.Answer, and the texts it returns are what many assertions check.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Avatar.Tests
{
    /// <summary>
    /// The receipt jobs of the two fixed tabs (FrmEdit, FrmList), the recycle bin and the statistics, driven through
    /// the forms' own handlers on the main window as the program opens it.
    /// </summary>
    public class ReceiptFormTests : ProgramTest
    {
        FrmMain main;
        /// <summary>
        /// Read through the static Instance on every use, so a test always gets the form that is
        /// current at that moment.
        /// </summary>
        FrmEdit edit => FrmEdit.Instance;
        FrmList list => FrmList.Instance;

        public ReceiptFormTests()
        {
            CurrentUser.Username = "admin"; CurrentUser.Power = "管理员";
            // Settings and the Transplate data are loaded before FrmMain is constructed.
            ReceiptHelper.InitSetting();
            ReceiptHelper.GetTransplateData();
            main = new FrmMain();
            // Every box raised while the main window opens is answered with Cancel. The loop then
            // pumps messages until FrmEdit.Instance exists, is not disposed and is visible, so no
            // test acts on an edit tab that is not yet shown.
            Harness.Answer(() => main.Show(), DialogResult.Cancel);
            while (FrmEdit.Instance == null || FrmEdit.Instance.IsDisposed || !FrmEdit.Instance.Visible) Application.DoEvents();
        }

        /// <summary>
        /// IsOnlyShowOwn is a static setting that ListFilters turns on; it is reset before the base
        /// cleanup so it cannot carry into the next test.
        /// </summary>
        public override void Dispose() { Setting.IsOnlyShowOwn = false; base.Dispose(); }

        /// <summary>
        /// Reads a field of any visibility by name through reflection. A wrong name gives a null
        /// FieldInfo, and the call then fails with a NullReferenceException.
        /// </summary>
        static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Calls a private instance handler by name with (sender, e), defaulting to the form and
        /// EventArgs.Empty. An exception thrown inside the handler arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static void Click(object form, string handler, object sender = null, EventArgs e = null) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender ?? form, e ?? EventArgs.Empty });

        /// <summary>Right-clicks a cell (row -1: the column header) of the edit tab's detail grid.</summary>
        void RightClick(string col, int row) => Click(edit, "dgvDetail_CellMouseUp", edit.dgvDetail,
            new DataGridViewCellMouseEventArgs(edit.dgvDetail.Columns[col].Index, row, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));

        static void Pick(PopupMenu pm, Func<BarItem, bool> which)
        {
            // Clicks the first link whose item passes the test (First throws if none matches),
            // then hides the menu so it is closed before the next pick.
            pm.ItemLinks.Cast<BarItemLink>().First(l => which(l.Item)).Item.PerformClick();
            pm.HidePopup();
        }

        /// <summary>Types text into a cell of a grid through its editing control, as a user does.</summary>
        static void Type(DataGridView dgv, int row, string col, string text)
        {
            // Setting CurrentCell before BeginEdit makes the grid create the editing control for
            // that cell. EndEdit then commits the typed text, so the form's cell handlers see it
            // as a finished user edit.
            dgv.CurrentCell = dgv.Rows[row].Cells[col];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = text;
            dgv.EndEdit();
        }

        /// <summary>Fills the edit tab with a customer and two lines (2 × 12.50 and 3 × 10 at full price) and presses 开单.</summary>
        string SaveReceipt(string customer = "张三")
        {
            // The customer number is built from the name's hash code, so the two names in
            // TwoReceipts normally get different numbers.
            Field<GridLookUpEdit>(edit, "cbbCustomerNo").Text = "C" + customer.GetHashCode();
            Field<TextEdit>(edit, "txtCustomerName").Text = customer;
            var dgv = edit.dgvDetail;
            // Discount 10 is full price. The lines are 2 × 12.50 = 25 and 3 × 10 = 30, so the
            // receipt totals 55.
            Type(dgv, 0, "GoodsName", "铅笔"); Type(dgv, 0, "Discount", "10"); Type(dgv, 0, "GoodsPrice", "12.50"); Type(dgv, 0, "Num", "2");
            Type(dgv, 1, "GoodsName", "本子"); Type(dgv, 1, "Discount", "10"); Type(dgv, 1, "GoodsPrice", "10"); Type(dgv, 1, "Num", "3");
            var texts = Harness.Answer(() => Field<SimpleButton>(edit, "btnAdd").PerformClick());
            Assert.Contains("保存成功，可在【开单记录】界面继续打印", texts);
            // Each test starts from the seeded database, so the receipt with the latest CreateDate
            // is the one just saved.
            return DBHelper.GetDataTable("select Id from tb_ReceiptMain order by CreateDate desc limit 1").Rows[0][0].ToString();
        }

        /// <summary>
        /// Fetches a receipt's main row by Id; Rows[0] throws if no receipt has that Id.
        /// </summary>
        static DataRow Main(string id) => DBHelper.GetDataTable("select * from tb_ReceiptMain where Id='" + id + "'").Rows[0];

        [Fact]
        public void SaveFromEditTab_WritesReceiptWithTwoLines_AndListShowsIt()
        {
            string id = SaveReceipt();
            DataRow m = Main(id);
            // 55 is 25 + 30 from SaveReceipt. At full price the actual total equals it, and
            // TotalBig holds 55 in capital figures.
            Assert.Equal(55m, Convert.ToDecimal(m["Total"]));
            Assert.Equal(55m, Convert.ToDecimal(m["ActualTotal"]));
            Assert.Equal("伍拾伍元整", m["TotalBig"].ToString());
            Assert.Equal("张三", m["CustomerName"].ToString());
            Assert.Equal("admin", m["Creator"].ToString());
            var lines = DBHelper.GetDataTable("select * from tb_ReceiptDetail where Id='" + id + "' order by [Index]");
            Assert.Equal(new[] { "铅笔", "本子" }, lines.Rows.Cast<DataRow>().Select(r => r["GoodsName"].ToString()));
            // The first line's subtotal is 2 × 12.50 = 25.
            Assert.Equal(25m, Convert.ToDecimal(lines.Rows[0]["SubTotal"]));
            // Saving also adds the new customer name to tb_Customer.
            Assert.True(DBHelper.Exists("select count(*) from tb_Customer where CustomerName='张三'"));
            // After the save the list tab shows exactly the one receipt.
            Assert.Equal(1, list.gvList.RowCount);
            Assert.Equal(m["ReceiptNo"].ToString(), list.gvList.GetRowCellValue(0, "ReceiptNo").ToString());
        }

        [Fact]
        public void SaveFromEditTab_RefusesZeroTotal()
        {
            Field<TextEdit>(edit, "txtCustomerName").Text = "张三";
            var texts = Harness.Answer(() => Field<SimpleButton>(edit, "btnAdd").PerformClick());
            // With no lines the total is 0, so the save is refused with a message and no receipt
            // is written.
            Assert.Contains(texts, t => t.StartsWith("合计金额不能小于或等于 0"));
            Assert.Equal(0, ReceiptHelper.GetRecordCount());
        }

        [Fact]
        public void ModifyFromList_SavesChangedLines()
        {
            string id = SaveReceipt();
            list.gvList.FocusedRowHandle = 0;
            // Loads the focused receipt into the edit tab for modification, which enables the edit
            // button.
            Click(list, "btnEdit_Click");
            Assert.True(edit.btnEdit.Enabled);
            Assert.Equal(12.5m, Convert.ToDecimal(edit.dgvDetail.Rows[0].Cells["GoodsPrice"].Value));
            // Quantity 3 becomes 5 on the second line, so the total is 25 + 5 × 10 = 75.
            Type(edit.dgvDetail, 1, "Num", "5");
            var texts = Harness.Answer(() => edit.btnEdit.PerformClick());
            Assert.Contains("修改成功！", texts);
            DataRow m = Main(id);
            Assert.Equal(75m, Convert.ToDecimal(m["Total"]));
            // DataEditCount counts modifications: one save makes it 1. The receipt is updated in
            // place rather than added a second time.
            Assert.Equal(1, Convert.ToInt32(m["DataEditCount"]));
            Assert.Equal(1, ReceiptHelper.GetRecordCount());
            Assert.False(edit.btnEdit.Enabled);
        }

        [Fact]
        public void ListMenu_ChangesStatusOfSelectedReceipts()
        {
            string id = SaveReceipt();
            list.gvList.SelectAll();
            var pm = Field<PopupMenu>(list, "pmList");
            // Status items carry the status as their caption. The click sets that status on every
            // selected receipt and raises StatusEditCount.
            var item = Enumerable.Range(0, pm.ItemLinks.Count).Select(i => pm.ItemLinks[i].Item).First(i => i.Caption == "已收款");
            item.PerformClick();
            DataRow m = Main(id);
            Assert.Equal("已收款", m["Status"].ToString());
            Assert.Equal(1, Convert.ToInt32(m["StatusEditCount"]));
        }

        [Fact]
        public void ListDelete_MovesToRecycleBin_WhichRestores()
        {
            string id = SaveReceipt();
            list.gvList.SelectAll();
            // Deletion asks for confirmation, answered Yes. The receipt is only flagged with
            // IsDeleted = 1, and it drops out of the list.
            Harness.Answer(() => Field<PopupMenu>(list, "pmList").ItemLinks.Cast<BarItemLink>().First(l => l.Caption == "删除").Item.PerformClick(), DialogResult.Yes);
            Assert.Equal("1", Main(id)["IsDeleted"].ToString());
            Assert.Equal(0, list.gvList.RowCount);

            // The recycle bin lists flagged receipts together with the user who deleted them.
            var bin = new FrmDeleted();
            bin.Show();
            var gv = Field<GridView>(bin, "gvDeleted");
            Assert.Equal(1, gv.RowCount);
            Assert.Equal("admin", gv.GetRowCellValue(0, "Deleter").ToString());
            // After this call, restore acts on the bin's one receipt: it clears IsDeleted, leaves
            // the bin and shows up in the list again.
            Click(bin, "btnSelect_Click");
            Assert.Contains("恢复成功", Harness.Answer(() => Click(bin, "btnRestore_Click")));
            Assert.Equal("0", Main(id)["IsDeleted"].ToString());
            Assert.Equal(0, gv.RowCount);
            Assert.Equal(1, list.gvList.RowCount);
        }

        /// <summary>Two receipts 10 days apart with different statuses.</summary>
        void TwoReceipts()
        {
            SaveReceipt("张三");
            SaveReceipt("李四");
            // Moves the second receipt ten days back and gives it the status 已收款, so a date filter
            // and a status filter each separate the two receipts.
            DBHelper.ExecuteSql("update tb_ReceiptMain set ReceiptDate=datetime('now','localtime','-10 days'), Status='已收款' where CustomerName='李四'");
        }

        [Fact]
        public void ListFilters_ByDateAndStatus()
        {
            TwoReceipts();
            var quick = Field<ComboBoxEdit>(list, "cbbQuickSelect");
            var status = Field<ComboBoxEdit>(list, "cbbQuickStatus");
            // Changing a quick filter reruns the query at once. 今天 keeps only 张三's receipt, and
            // 近30天 keeps both.
            quick.SelectedIndex = quick.Properties.Items.IndexOf("今天");
            Assert.Equal(1, list.gvList.RowCount);
            Assert.Equal("张三", list.gvList.GetRowCellValue(0, "CustomerName"));
            quick.SelectedIndex = quick.Properties.Items.IndexOf("近30天");
            Assert.Equal(2, list.gvList.RowCount);
            status.SelectedIndex = status.Properties.Items.IndexOf("已收款");
            Assert.Equal(1, list.gvList.RowCount);
            Assert.Equal("李四", list.gvList.GetRowCellValue(0, "CustomerName"));
            // The chosen status index is stored in Config.ini under Main/QuickStatusIndex.
            Assert.Equal(status.SelectedIndex, IniHelper.GetInt("Main", "QuickStatusIndex"));
            status.SelectedIndex = 0;
            Assert.Equal(2, list.gvList.RowCount);
            // With IsOnlyShowOwn on, an ordinary user sees only receipts they created. u1 created
            // none, so the list is empty after the query.
            Setting.IsOnlyShowOwn = true; CurrentUser.Username = "u1"; CurrentUser.Power = "普通用户";
            Click(list, "btnQuery_Click");
            Assert.Equal(0, list.gvList.RowCount);
        }

        [Fact]
        public void Stat_TotalsTwoReceiptsByStatusAndCustomer()
        {
            TwoReceipts();
            var stat = new FrmStat();
            // Opened as a child of the main window.
            stat.MdiParent = main;
            stat.Show();
            var gv = Field<GridView>(stat, "gvStat");
            var group = Field<ComboBoxEdit>(stat, "cbbGroup");
            // Without grouping there is one row per receipt. Group index 1 gives one row per
            // status with summed totals: 55 for the 已收款 receipt, and 110 over both rows.
            Assert.Equal(2, gv.RowCount);
            group.SelectedIndex = 1;
            var totals = Enumerable.Range(0, gv.RowCount).ToDictionary(i => gv.GetRowCellValue(i, "GroupName").ToString(), i => Convert.ToDecimal(gv.GetRowCellValue(i, "Total")));
            Assert.Equal(55m, totals["已收款"]);
            Assert.Equal(110m, totals.Values.Sum());
        }
    
        [Fact]
        public void Clean_EmptiesCustomerAndLines_RowMenuClearsSelectedThenAllLines()
        {
            var dgv = edit.dgvDetail;
            Field<TextEdit>(edit, "txtCustomerName").Text = "张三";
            Type(dgv, 0, "GoodsName", "铅笔"); Type(dgv, 0, "GoodsPrice", "2"); Type(dgv, 0, "Num", "3");
            // Clean empties the customer and the lines, reports it, and resets the total text to
            // 0.
            Assert.Contains("已清空！", Harness.Answer(() => Field<SimpleButton>(edit, "btnClean").PerformClick()));
            Assert.Equal("", Field<TextEdit>(edit, "txtCustomerName").Text);
            Assert.Equal("0", Field<TextEdit>(edit, "txtTotal").Text);
            // Clearing the amounts lets the line arithmetic write a 0 subtotal back into the current row.
            Assert.All(dgv.Rows[0].Cells.Cast<DataGridViewCell>(), c => Assert.Contains(Convert.ToString(c.Value), new[] { "", "0" }));

            // The right-clicked cell is being edited again when the menu clears it; a cleared cell stays empty.
            Type(dgv, 0, "GoodsName", "铅笔"); Type(dgv, 1, "GoodsName", "本子");
            dgv.CurrentCell = dgv.Rows[0].Cells["GoodsName"];
            dgv.BeginEdit(true);
            RightClick("GoodsName", 0);
            // 清空选中明细 clears only the right-clicked row 0, so 本子 on row 1 survives even though an
            // edit is still open when the menu acts.
            Pick(Field<PopupMenu>(edit, "pmDetail"), i => i.Caption == "清空选中明细");
            dgv.EndEdit();
            Assert.Equal(new[] { "", "本子" }, new[] { 0, 1 }.Select(r => Convert.ToString(dgv.Rows[r].Cells["GoodsName"].Value)));
            dgv.CurrentCell = dgv.Rows[1].Cells["GoodsName"];
            dgv.BeginEdit(true);
            RightClick("GoodsName", 1);
            // 清空全部明细 empties row 1 as well.
            Pick(Field<PopupMenu>(edit, "pmDetail"), i => i.Caption == "清空全部明细");
            dgv.EndEdit();
            Assert.Equal("", Convert.ToString(dgv.Rows[1].Cells["GoodsName"].Value));
        }

        [Fact]
        public void EnterInADetailCell_TakesTheGoodsListsRowOnlyWhileTheListShows()
        {
            // One goods record, G001 本子 at price 4, for the list lookup below.
            DBHelper.ExecuteSql("insert into tb_Goods (Id, GoodsNo, GoodsName, GoodsPrice) values ('g1','G001','本子',4)");
            var dgv = edit.dgvDetail;
            Type(dgv, 0, "GoodsName", "铅笔"); Type(dgv, 0, "GoodsPrice", "2"); Type(dgv, 0, "Num", "3");
            // Enter while no goods list is showing leaves the typed line unchanged.
            Click(edit, "dgvDetail_KeyDown", dgv, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "铅笔", "3" }, new[] { "GoodsName", "Num" }.Select(c => Convert.ToString(dgv.Rows[0].Cells[c].Value)));
            dgv.CurrentCell = dgv.Rows[1].Cells["GoodsNo"];
            // A click in row 1's goods-number cell is the case where Enter copies the goods list's
            // row into the line, so 本子 arrives in GoodsName.
            Click(edit, "dgvDetail_CellClick", dgv, new DataGridViewCellEventArgs(dgv.CurrentCell.ColumnIndex, 1));
            Click(edit, "dgvDetail_KeyDown", dgv, new KeyEventArgs(Keys.Return));
            Assert.Equal("本子", Convert.ToString(dgv.Rows[1].Cells["GoodsName"].Value));
        }

        [Fact]
        public void TheGoodsLookupLeavesTheReusedEditingBox_WhenAnotherCellIsEdited()
        {
            DBHelper.ExecuteSql("insert into tb_Goods (Id, GoodsNo, GoodsName) values ('g1','G001','铅笔'), ('g2','G002','本子')");
            var dgv = edit.dgvDetail;
            var goods = Field<DataGridView>(edit, "dgvGoods");
            // The .NET grid hands one editing box to every text cell it edits (Mono's makes a new one each time).
            var box = new DataGridViewTextBoxEditingControl();
            // Raises the editing-control event for a cell with the same box each time and then
            // types into it, so the handler's hooks run on a reused control.
            void Edit(string col, string text)
            {
                dgv.CurrentCell = dgv.Rows[0].Cells[col];
                Click(edit, "dgvDetail_EditingControlShowing", dgv, new DataGridViewEditingControlShowingEventArgs(box, new DataGridViewCellStyle()));
                box.Text = text;
            }
            Edit("GoodsNo", "G00");
            // G00 matches both goods numbers, so the lookup lists two rows.
            Assert.Equal(2, goods.RowCount);
            Edit("GoodsName", "铅笔");
            // Typing in the name cell through the same box must not filter the goods list again,
            // so both rows stay.
            Assert.Equal(2, goods.RowCount);
        }

        [Fact]
        public void HeaderMenuHidesAColumnAndSavesIt_DateDoubleClickTogglesTheClock()
        {
            // Row -1 is the header, which opens the column menu; the item named after a column
            // toggles that column.
            RightClick("GoodsSpec", -1);
            Pick(Field<PopupMenu>(edit, "pmHead"), i => i.Name == "GoodsSpec");
            Assert.False(edit.dgvDetail.Columns["GoodsSpec"].Visible);
            // The hidden state is stored in tb_DataGridView per grid title and column, as the text
            // False.
            Assert.Equal("False", DBHelper.GetDataTable("select IsVisible from tb_DataGridView where Title='dgvDetail' and ColumnName='GoodsSpec'").Rows[0][0]);

            var timer = Field<Timer>(edit, "timerReceiptDate");
            var date = Field<DateEdit>(edit, "deReceiptDate");
            Assert.False(timer.Enabled || date.ReadOnly);
            // Each double-click flips the date item and saves the state in Main/CanEditDate: true
            // with the timer running and the date read-only, false with neither.
            Click(edit, "itemReceiptDate_DoubleClick");
            Assert.True(timer.Enabled && date.ReadOnly && IniHelper.GetBoolean("Main", "CanEditDate", false));
            Click(edit, "itemReceiptDate_DoubleClick");
            Assert.False(timer.Enabled || date.ReadOnly || IniHelper.GetBoolean("Main", "CanEditDate", true));
        }

        [Fact]
        public void PrintArrow_PickedTemplateBecomesTheDefault()
        {
            // A second template next to the seeded one. The final assertion relies on the seeded
            // template's Id sorting before t2.
            DBHelper.ExecuteSql("insert into tb_Template (Id, Title, Content) values ('t2', '小票', '')");
            // Rebuilds the template menu so it contains the new row.
            edit.InitPopupTemplate();
            Field<DropDownButton>(edit, "btnAdd_Print").ShowDropDown();
            // Picking a template also tries to save; with an empty edit tab the zero-total check
            // refuses, yet the picked template still becomes the default.
            var texts = Harness.Answer(() => Pick(Field<PopupMenu>(edit, "pmTemplate"), i => i.Caption == "小票"));
            Assert.Contains(texts, t => t.StartsWith("合计金额不能小于或等于 0"));
            var rows = DBHelper.GetDataTable("select IsDefault from tb_Template order by Id").Rows.Cast<DataRow>();
            Assert.Equal(new[] { "False", "True" }, rows.Select(r => r[0].ToString()));
        }
    }
}
