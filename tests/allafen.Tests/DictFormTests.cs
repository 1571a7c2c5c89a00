/*
 * Drives the dictionary forms, batch receipt creation and the customer Excel import as a user
 * would, opening each form through the main window's menu handler and pressing its buttons.
 * Private fields and handlers are reached by reflection, climbing BaseType because GetField and
 * GetMethod with NonPublic do not return private members declared on a base class. The constructor
 * logs in as admin, loads settings, shows FrmMain and pumps messages until an FrmEdit is visible,
 * so tests can check that FrmEdit.Instance's lookups and combos are refreshed after a dictionary
 * change. Harness.Answer answers the message boxes a click raises and hands back their texts.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Avatar.Tests
{
    /// <summary>
    /// The dictionary forms (customers, goods, payment types, remarks, statuses), batch receipts and the Excel imports,
    /// each opened from its menu item on the main window and driven through its own buttons.
    /// </summary>
    public class DictFormTests : ProgramTest
    {
        /// <summary>
        /// Main window on which every menu handler is invoked, unless Open is given another owner.
        /// </summary>
        readonly FrmMain main;

        public DictFormTests()
        {
            // Admin power lets admin-only menu items run their handlers.
            CurrentUser.Username = "admin"; CurrentUser.Power = "管理员";
            ReceiptHelper.InitSetting();
            ReceiptHelper.GetTransplateData();
            main = new FrmMain();
            // Any message box raised while the main window opens is answered with Cancel.
            Harness.Answer(() => main.Show(), DialogResult.Cancel);
            while (!Application.OpenForms.OfType<FrmEdit>().Any(f => f.Visible)) Application.DoEvents();
        }

        /// <summary>
        /// Both public and non-public instance members, so Field and Invoke reach designer fields
        /// and event handlers alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// If no class in the chain declares the field, t becomes null after object and the next
        /// GetField call throws, failing the test.
        /// </summary>
        static object Field(object form, string name)
        {
            for (Type t = form.GetType(); ; t = t.BaseType)
                if (t.GetField(name, Any) is FieldInfo f) return f.GetValue(form);
        }

        /// <summary>
        /// The first class with a matching name wins, so a handler declared on the form itself is
        /// used before one on its base.
        /// </summary>
        static void Invoke(object form, string handler, params object[] args)
        {
            for (Type t = form.GetType(); ; t = t.BaseType)
                if (t.GetMethod(handler, Any) is MethodInfo m) { m.Invoke(form, args); return; }
        }

        /// <summary>Opens a form from its menu item (or its button on FrmBatchCreate) and returns it.</summary>
        T Open<T>(string handler, object owner = null) where T : Form
        {
            // Menu and button handlers take a sender and event args, and both are passed as null
            // here.
            Invoke(owner ?? main, handler, null, null);
            // One pass of the message loop runs before the form is looked up in OpenForms.
            Application.DoEvents();
            // Last takes the most recently opened form of type T, so a second open of the same
            // type returns the new window.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Sets an editor's text directly, which raises its change handlers as typing would.
        /// </summary>
        static void Type(Form form, string editor, string text) => ((TextEdit)Field(form, editor)).Text = text;
        /// <summary>
        /// Reads the form's status label, where the add and import results are reported.
        /// </summary>
        static string Msg(Form form) => ((LabelControl)Field(form, "lblMsg")).Text;
        /// <summary>
        /// Clicks the button and returns the texts of the boxes it raised; delete confirmations are
        /// answered Yes by the callers.
        /// </summary>
        static System.Collections.Generic.List<string> Press(Form form, string button, DialogResult answer = DialogResult.OK) =>
            Harness.Answer(() => ((SimpleButton)Field(form, button)).PerformClick(), answer);

        /// <summary>Clicks the grid row whose column holds value, as a user picks it for modifying or deleting.</summary>
        static void Pick(Form form, string grid, string column, string value)
        {
            // The grid is a plain DataGridView; First fails the test when no row holds the value.
            var dgv = (DataGridView)Field(form, grid);
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value);
            // Clearing first leaves only the picked row selected, and CellClick is invoked
            // directly because setting CurrentCell does not raise it.
            dgv.ClearSelection();
            dgv.CurrentCell = row.Cells[column];
            row.Selected = true;
            // Handlers follow the gridName_CellClick pattern, so the grid's field name selects the
            // handler.
            Invoke(form, grid + "_CellClick", dgv, new DataGridViewCellEventArgs(row.Cells[column].ColumnIndex, row.Index));
        }

        /// <summary>
        /// Reads a single count(*) cell as an int.
        /// </summary>
        static int Count(string sql) => Convert.ToInt32(DBHelper.GetDataTable(sql).Rows[0][0]);

        [Fact]
        public void Customer_AddModifyDelete_DuplicateNumberRefused_EditLookupRefreshed()
        {
            // Each test starts from a fresh database through ProgramTest, so counts below start at
            // zero.
            var frm = Open<FrmCustomer>("barBtnCustomer_ItemClick");
            Type(frm, "txtCustomerNo", "K001"); Type(frm, "txtCustomerName", "李四"); Type(frm, "txtCustomerPhone", "13800000000");
            Press(frm, "btnAdd");
            Assert.Equal("增加成功", Msg(frm));
            // Right after the add, FrmEdit's customer lookup already contains K001, showing the
            // edit tab is refreshed.
            var lookup = (DataTable)((GridLookUpEdit)Field(FrmEdit.Instance, "cbbCustomerNo")).Properties.DataSource;
            Assert.Contains(lookup.Rows.Cast<DataRow>(), r => r["CustomerNo"].ToString() == "K001");

            Type(frm, "txtCustomerNo", "K001"); Type(frm, "txtCustomerName", "王五");
            Press(frm, "btnAdd");
            // Adding the same number again is refused with a message, and the table still holds
            // one customer.
            Assert.Equal("客户编号已存在: K001", Msg(frm));
            Assert.Equal(1, Count("select count(*) from tb_Customer"));

            // Picking the row loads its values into the editors, checked here through the name
            // box.
            Pick(frm, "dgvCustomer", "CustomerNo", "K001");
            Assert.Equal("李四", ((TextEdit)Field(frm, "txtCustomerName")).Text);
            Type(frm, "txtCustomerName", "李四四");
            Press(frm, "btnModify");
            Assert.Equal("李四四", DBHelper.GetDataTable("select CustomerName from tb_Customer where CustomerNo='K001'").Rows[0][0]);

            Pick(frm, "dgvCustomer", "CustomerNo", "K001");
            // The delete confirmation is answered Yes, after which the table is empty.
            Press(frm, "btnDelete", DialogResult.Yes);
            Assert.Equal(0, Count("select count(*) from tb_Customer"));
        }

        [Fact]
        public void Goods_AddModifyDelete()
        {
            var frm = Open<FrmGoods>("barBtnGoods_ItemClick");
            Type(frm, "txtGoodsNo", "G001"); Type(frm, "txtGoodsName", "铅笔"); Type(frm, "txtGoodsUnit", "支");
            Type(frm, "txtGoodsPrice", "2.5"); Type(frm, "txtDiscount", "8");
            // Price 2.5 at discount 8 gives 2.5 × 0.8 = 2; trailing zeros and the dot are trimmed
            // so "2.00" also matches.
            Assert.Equal("2", ((TextEdit)Field(frm, "txtDiscountPrice")).Text.TrimEnd('0').TrimEnd('.'));
            Press(frm, "btnAdd");
            DataRow g = DBHelper.GetDataTable("select * from tb_Goods").Rows[0];
            Assert.Equal(2.5m, Convert.ToDecimal(g["GoodsPrice"]));
            Assert.Equal(2m, Convert.ToDecimal(g["DiscountPrice"]));

            Pick(frm, "dgvGoods", "GoodsNo", "G001");
            Type(frm, "txtGoodsName", "钢笔");
            Press(frm, "btnModify");
            Assert.Equal("钢笔", DBHelper.GetDataTable("select GoodsName from tb_Goods where GoodsNo='G001'").Rows[0][0]);

            Pick(frm, "dgvGoods", "GoodsNo", "G001");
            Press(frm, "btnDelete", DialogResult.Yes);
            Assert.Equal(0, Count("select count(*) from tb_Goods"));
        }

        [Fact]
        public void PaytypeAndRemark_AddAndDelete_ThroughBaseDataForms()
        {
            // Payment types and remarks both use fields named txtContent and dgv, resolved through
            // the shared lookup in Field.
            var paytype = Open<FrmPaytype>("barBtnPaytype_ItemClick");
            Type(paytype, "txtContent", "银行转账");
            Press(paytype, "btnAdd");
            Assert.Equal(1, Count("select count(*) from tb_Paytype where Content='银行转账'"));
            // The new payment type appears in FrmEdit's checked combo without reopening it.
            var items = ((CheckedComboBoxEdit)Field(FrmEdit.Instance, "cbbPaytype")).Properties.Items;
            Assert.Contains(items.Cast<object>(), i => i.ToString() == "银行转账");
            Type(paytype, "txtContent", "银行转账");
            Press(paytype, "btnAdd");
            // Adding the same content again is refused with the 已存在 message.
            Assert.Equal("已存在: 银行转账", Msg(paytype));

            var remark = Open<FrmRemark>("barBtnRemark_ItemClick");
            Type(remark, "txtContent", "谢谢惠顾");
            Press(remark, "btnAdd");
            Assert.Equal(1, Count("select count(*) from tb_Remark where Content='谢谢惠顾'"));
            Assert.Contains(((ComboBoxEdit)Field(FrmEdit.Instance, "cbbMainRemark")).Properties.Items.Cast<object>(), i => i.ToString() == "谢谢惠顾");

            Pick(paytype, "dgv", "Content", "银行转账");
            Press(paytype, "btnDelete", DialogResult.Yes);
            Assert.Equal(0, Count("select count(*) from tb_Paytype where Content='银行转账'"));
            // Deleting the payment type leaves the remark untouched, though both forms use the
            // same field names on different tables.
            Assert.Equal(1, Count("select count(*) from tb_Remark where Content='谢谢惠顾'"));
            Pick(remark, "dgv", "Content", "谢谢惠顾");
            Press(remark, "btnDelete", DialogResult.Yes);
            Assert.Equal(0, Count("select count(*) from tb_Remark where Content='谢谢惠顾'"));
        }

        [Fact]
        public void Status_MoveUp_ReordersStatusesAndTheEditTabCombo()
        {
            var frm = Open<FrmStatus>("barBtnReceiptStatus_ItemClick");
            // 已收款 sits second, so moving it up swaps it with 已开单.
            Pick(frm, "dgv", "Content", "已收款");
            Press(frm, "btnMoveUp");
            var order = DBHelper.GetDataTable("select Content from tb_Status order by Sort").Rows.Cast<DataRow>().Select(r => r[0].ToString());
            Assert.Equal(new[] { "已收款", "已开单" }, order.Take(2));
            // FrmEdit's status combo must list the whole new order, not just the first two.
            Assert.Equal(order, FrmEdit.Instance.cbbStatus.Properties.Items.Cast<object>().Select(i => i.ToString()));
        }

        [Fact]
        public void BatchCreate_TwoCustomersFromFrmCustomer_SaveTwoReceiptsWithTheSharedLines()
        {
            // Goods g1 sells at full price 2.5; g2 at price 4 with discount 5 comes to 2.
            DBHelper.ExecuteSql("insert into tb_Customer (Id, CustomerNo, CustomerName) values ('c1','K001','李四'), ('c2','K002','王五')");
            DBHelper.ExecuteSql("insert into tb_Goods (Id, GoodsNo, GoodsName, GoodsPrice, Discount, DiscountPrice) values ('g1','G001','铅笔',2.5,10,2.5), ('g2','G002','本子',4,5,2)");
            var batch = Open<FrmBatchCreate>("barBtnBatchCreate_ItemClick");

            var customers = Open<FrmCustomer>("btnBatchSelectCustomer_Click", batch);
            ((DataGridView)Field(customers, "dgvCustomer")).SelectAll();
            Press(customers, "btnSelect");
            var goods = Open<FrmGoods>("btnBatchSelectGoods_Click", batch);
            ((DataGridView)Field(goods, "dgvGoods")).SelectAll();
            Press(goods, "btnSelect");
            // Each customer row carries the shared lines: ActualTotal is 2.5 + 2 = 4.5 from
            // discounted prices, while the Total saved below is 2.5 + 4 = 6.5 from list prices.
            Assert.Equal("4.5", Convert.ToDecimal(batch.dgvMain.Rows[1].Cells["ActualTotal"].Value).ToString("0.##"));

            // The success text is among the boxes the save raised.
            Assert.Contains("保存成功，可在【开单记录】界面继续打印", Press(batch, "btnAdd"));
            var receipts = DBHelper.GetDataTable("select * from tb_ReceiptMain order by ReceiptNo");
            Assert.Equal(new[] { "李四", "王五" }, receipts.Rows.Cast<DataRow>().Select(r => r["CustomerName"].ToString()));
            Assert.All(receipts.Rows.Cast<DataRow>(), r => Assert.Equal("批量开单", r["Status"].ToString()));
            Assert.All(receipts.Rows.Cast<DataRow>(), r => Assert.Equal(6.5m, Convert.ToDecimal(r["Total"])));
            // Detail lines are matched by the receipt's Id and must keep the goods order by
            // [Index].
            foreach (DataRow r in receipts.Rows)
                Assert.Equal(new[] { "铅笔", "本子" }, DBHelper.GetDataTable("select GoodsName from tb_ReceiptDetail where Id='" + r["Id"] + "' order by [Index]").Rows.Cast<DataRow>().Select(d => d[0].ToString()));
        }

        [Fact]
        public void BatchCreate_CustomersBelowAnEmptyFirstRow_TakeNumbersNotYetUsed()
        {
            // The batch form opens with empty rows ready for input.
            var batch = Open<FrmBatchCreate>("barBtnBatchCreate_ItemClick");
            // Clears every row, fills a name and a total of 5 on the listed rows, then saves and
            // expects the success text.
            void Save(params int[] rows)
            {
                DgvHelper.CleanAllRow(batch.dgvMain);
                foreach (int r in rows) { batch.dgvMain.Rows[r].Cells["CustomerName"].Value = "客户" + r; batch.dgvMain.Rows[r].Cells["Total"].Value = 5m; }
                Assert.Contains("保存成功，可在【开单记录】界面继续打印", Press(batch, "btnAdd"));
            }
            // The first save leaves row 0 empty and uses rows 1 and 2; the second uses rows 0 and
            // 1.
            Save(1, 2);
            Save(0, 1);
            var numbers = DBHelper.GetDataTable("select ReceiptNo from tb_ReceiptMain").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
            numbers.Add(ReceiptNoHelper.GetReceiptNo());
            // Four saved numbers plus the next one must be five distinct values, so no number is
            // reused and the next one is still free.
            Assert.Equal(5, numbers.Distinct().Count());
        }

        [Fact]
        public void BatchCreate_ALaterCustomerWithAZeroTotal_SavesNoReceipt()
        {
            var batch = Open<FrmBatchCreate>("barBtnBatchCreate_ItemClick");
            // The valid first customer does not save on its own; a zero total on the second
            // rejects the whole save.
            batch.dgvMain.Rows[0].Cells["CustomerName"].Value = "李四"; batch.dgvMain.Rows[0].Cells["Total"].Value = 5m;
            batch.dgvMain.Rows[1].Cells["CustomerName"].Value = "王五"; batch.dgvMain.Rows[1].Cells["Total"].Value = 0m;
            Assert.Contains(Press(batch, "btnAdd"), t => t.StartsWith("合计金额不能小于或等于 0"));
            Assert.Equal(0, Count("select count(*) from tb_ReceiptMain"));
        }

        [Fact]
        public void BatchCreate_ALineWhoseQuantityBecomesZero_IsSavedWithAZeroSubtotal()
        {
            var batch = Open<FrmBatchCreate>("barBtnBatchCreate_ItemClick");
            var lines = batch.dgvDetail.Rows;
            batch.dgvMain.Rows[0].Cells["CustomerName"].Value = "李四";
            // Discount 10 means no reduction, so 铅笔 comes to 2 × 3 = 6.
            lines[0].Cells["GoodsName"].Value = "铅笔"; lines[0].Cells["Discount"].Value = "10"; lines[0].Cells["GoodsPrice"].Value = "2"; lines[0].Cells["Num"].Value = "3";
            lines[1].Cells["GoodsName"].Value = "本子"; lines[1].Cells["Discount"].Value = "10"; lines[1].Cells["GoodsPrice"].Value = "4"; lines[1].Cells["Num"].Value = "1";
            // Changing Num to 0 after the line was filled must recompute its subtotal to 0,
            // leaving the total at 6.
            lines[1].Cells["Num"].Value = "0";
            Assert.Contains("保存成功，可在【开单记录】界面继续打印", Press(batch, "btnAdd"));
            Assert.Equal(6m, Convert.ToDecimal(DBHelper.GetDataTable("select Total from tb_ReceiptMain").Rows[0][0]));
            Assert.Equal(0m, Convert.ToDecimal(DBHelper.GetDataTable("select SubTotal from tb_ReceiptDetail where GoodsName = '本子'").Rows[0][0]));
        }

        [Fact]
        public void BatchCreate_ALookupLeavesTheReusedEditingBox_WhenAnotherCellIsEdited()
        {
            DBHelper.ExecuteSql("insert into tb_Customer (Id, CustomerNo, CustomerName) values ('c1','K001','李四'), ('c2','K002','王五')");
            DBHelper.ExecuteSql("insert into tb_Goods (Id, GoodsNo, GoodsName) values ('g1','G001','铅笔'), ('g2','G002','本子')");
            var batch = Open<FrmBatchCreate>("barBtnBatchCreate_ItemClick");
            // The .NET grid hands one editing box to every text cell it edits (Mono's makes a new one each time).
            void Edit(DataGridView dgv, TextBox box, string col, string text)
            {
                // CurrentCell is moved first so the handler sees which column is being edited.
                dgv.CurrentCell = dgv.Rows[0].Cells[col];
                // Passing the same box on every call mimics the reused editing control, and the
                // text is set only after the handler has seen it.
                Invoke(batch, dgv.Name + "_EditingControlShowing", dgv, new DataGridViewEditingControlShowingEventArgs(box, new DataGridViewCellStyle()));
                box.Text = text;
            }
            TextBox mainBox = new DataGridViewTextBoxEditingControl(), detailBox = new DataGridViewTextBoxEditingControl();
            // A partial number makes the customer lookup react to the box.
            Edit(batch.dgvMain, mainBox, "CustomerNo", "K00");
            Edit(batch.dgvMain, mainBox, "CustomerName", "李四");
            // Two rows in dgvCustomer after a name was typed show the number lookup no longer
            // filters on the reused box.
            Assert.Equal(2, ((DataGridView)Field(batch, "dgvCustomer")).RowCount);
            Edit(batch.dgvDetail, detailBox, "GoodsNo", "G00");
            Edit(batch.dgvDetail, detailBox, "GoodsName", "铅笔");
            // The goods lookup must release the detail grid's box the same way.
            Assert.Equal(2, ((DataGridView)Field(batch, "dgvGoods")).RowCount);
        }

        /// <summary>Chooses file in the program's open-file dialog as a user does: types its name and presses the open button.</summary>
        static void ChooseFile(Form dialog, string file)
        {
            // Reaches the FileDialog behind the shown dialog form through its private owner field,
            // then its file name box and open button.
            object owner = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic).GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).Text = file;
            var b = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            // BeginInvoke queues the click so it runs from the dialog's own message loop once this
            // callback has returned.
            b.BeginInvoke((Action)(() => b.PerformClick()));
        }

        [Fact]
        public void CustomerImport_InsertsTheNewRowsOfAWorkbook_AndSkipsAnExistingOne()
        {
            // K001 already exists, so the workbook's first data row must be skipped.
            DBHelper.ExecuteSql("insert into tb_Customer (Id, CustomerNo, CustomerName, CustomerPhone, CustomerAddress) values ('c1','K001','李四','138','北京')");
            string file = Path.Combine(Harness.Dir, "customers.xlsx");
            var wb = new XSSFWorkbook();
            var sheet = wb.CreateSheet("客户");
            // One header row and three data rows, of which only K002 and K003 are new.
            string[][] rows = { new[] { "客户编号", "客户名称", "客户电话", "客户地址" }, new[] { "K001", "李四", "138", "北京" },
                new[] { "K002", "王五", "139", "上海" }, new[] { "K003", "赵六", "137", "广州" } };
            for (int i = 0; i < rows.Length; i++)
            {
                var row = sheet.CreateRow(i);
                for (int j = 0; j < 4; j++) row.CreateCell(j).SetCellValue(rows[i][j]);
            }
            using (var fs = File.Create(file)) wb.Write(fs);

            var frm = Open<FrmCustomerImport>("barBtnCustomerImport_ItemClick");
            // Answer's last argument receives the open-file dialog and chooses the workbook; an
            // empty list means no message box appeared.
            var boxes = Harness.Answer(() => ((SimpleButton)Field(frm, "btnOpen")).PerformClick(), DialogResult.OK, d => ChooseFile(d, file));
            Assert.Empty(boxes);
            Press(frm, "btnImport");
            // The status reports two imported and one skipped as existing or empty.
            Assert.StartsWith("成功导入 2 条客户信息，1 条已存在或为空未导入", Msg(frm));
            Assert.Equal(new[] { "K001", "K002", "K003" }, DBHelper.GetDataTable("select CustomerNo from tb_Customer order by CustomerNo").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }
    
        [Fact]
        public void BatchQuickMenu_CopiesDown_ClearsRowAndAll_AddsRows_OnTheClickedGrid()
        {
            var batch = Open<FrmBatchCreate>("barBtnBatchCreate_ItemClick");
            // The popup opened by btnOperation, whose items act on the grid last clicked.
            var pm = (DevExpress.XtraBars.PopupMenu)Field(batch, "pmColumn");
            void Quick(string caption)
            {
                ((SimpleButton)Field(batch, "btnOperation")).PerformClick();
                // Items are found by caption and clicked, and HidePopup closes the menu before the
                // next action.
                pm.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().First(l => l.Item.Caption == caption).Item.PerformClick();
                pm.HidePopup();
            }
            var dgv = batch.dgvMain;
            // Row counts before any action, to check growth and that dgvDetail is left alone.
            int rows = dgv.RowCount, details = batch.dgvDetail.RowCount;
            string[] Names() => dgv.Rows.Cast<DataGridViewRow>().Take(4).Select(r => Convert.ToString(r.Cells["CustomerName"].Value)).ToArray();
            dgv.Rows[1].Cells["CustomerName"].Value = "李四";
            dgv.CurrentCell = dgv.Rows[1].Cells["CustomerName"];
            // Calling CellClick directly makes dgvMain, row 1, the target of the menu's actions.
            Invoke(batch, "dgvMain_CellClick", dgv, new DataGridViewCellEventArgs(dgv.CurrentCell.ColumnIndex, 1));
            Quick("复制到下方单元格");
            // Copying down from row 1 fills through the last row with 李四.
            Assert.Equal("李四", Convert.ToString(dgv.Rows[rows - 1].Cells["CustomerName"].Value));
            dgv.CurrentCell = dgv.Rows[2].Cells["CustomerName"];
            Quick("清空选中行内容");
            // Row 0 stayed empty, rows 1 and 3 keep the copied name, and row 2 was cleared.
            Assert.Equal(new[] { "", "李四", "", "李四" }, Names());
            Quick("增加10行空行");
            Assert.Equal(rows + 10, dgv.RowCount);
            // Adding ten rows to dgvMain leaves the detail grid's row count unchanged.
            Assert.Equal(details, batch.dgvDetail.RowCount);
            Quick("清空全部行内容");
            Assert.Equal(new[] { "", "", "", "" }, Names());
        }
    }
}
