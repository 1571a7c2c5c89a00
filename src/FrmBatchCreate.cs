/*
 * Drives a batch receipt screen: each filled row of the upper grid (dgvMain) names a customer, and
 * every filled row of the lower grid (dgvDetail) becomes a goods line copied into each of those
 * customers' receipts. Clicking or typing in certain cells shows a hidden lookup grid (customers,
 * pay types, users or goods), which queries the database with a LIKE filter and writes the chosen
 * row back. Edits to quantity, price or discount recompute the line subtotals and copy the summed
 * totals onto every customer row. Saving builds one SQL batch of all receipts and their lines and
 * inserts it in a single call; the preview, print and template-menu paths then print through
 * ReportHelper. The form's Tag records which of the two main grids was used last, so the shared
 * quick-operation menu acts on that grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using System.Text;

namespace Avatar
{
    public partial class FrmBatchCreate : XtraForm
    {
        /// <summary>
        /// Set by the constructor to the newest instance, so other code can reach this form without
        /// holding a reference; creating a second instance replaces the first.
        /// </summary>
        public static FrmBatchCreate Instance;

        /// <summary>
        /// The lookups on the two grids' editing text boxes. Each grid reuses one box for every text
        /// cell, so a lookup is taken off before each cell edit and put back only for its columns.
        /// </summary>
        private EventHandler mainTextChanged, detailTextChanged;

        /// <summary>
        /// Publishes the instance before InitializeComponent builds the controls; grid columns,
        /// starting rows and most event wiring wait until Load.
        /// </summary>
        public FrmBatchCreate()
        {
            Instance = this;

            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null is returned as null. The text values that this form embeds in its
        /// queries pass through here.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Sets the form up in a fixed order: the template menu first, then DgvHelper.InitColumn
        /// for each grid, then the two extra dgvMain columns, then the starting rows. Columns must
        /// exist before rows are added and before any handler reads a cell by name.
        /// </summary>
        private void FrmBatchCreate_Load(object sender, EventArgs e)
        {
            InitPopupTemplate();

            DgvHelper.InitColumn(dgvMain, false, false);

            // Prepay and Unpay are added by name after InitColumn, and btnAdd_Click reads them
            // through these names, so renaming either column here also changes what the save
            // reads.
            dgvMain.Columns.Add("Prepay", "订金金额");
            dgvMain.Columns.Add("Unpay", "尾款金额");
            DgvHelper.InitColumn(dgvCustomer, false, false);
            DgvHelper.InitColumn(dgvDetail, false, false);
            DgvHelper.InitColumn(dgvGoods, false, false);

            // Starting row counts come from the Main section of the ini file (MainRows and
            // DetailRows) and default to 20 each; these are blank rows that the user fills in
            // place.
            int rowsM = IniHelper.GetInt("Main", "MainRows", 20, null);
            dgvMain.Rows.Add(rowsM);
            int rowsD = IniHelper.GetInt("Main", "DetailRows", 20, null);
            dgvDetail.Rows.Add(rowsD);

           
            // The drop-down buttons share barManager1. The quick-operation button opens pmColumn,
            // both save-and-print buttons open the same template menu, and that menu is made at
            // least as wide as the preview button.
            btnOperation.MenuManager = barManager1;
            btnAdd_Preview.MenuManager = barManager1;
            btnAdd_Print.MenuManager = barManager1;
            btnOperation.DropDownControl = pmColumn;
            btnAdd_Preview.DropDownControl = pmTemplate;
            btnAdd_Print.DropDownControl = pmTemplate;
            pmTemplate.MinWidth = btnAdd_Preview.Width;

            // The handlers for the main, customer and goods grids are attached here in code;
            // dgvPaytype and dgvUser get their handlers only from the designer.
            dgvMain.CellClick += dgvMain_CellClick;
            dgvMain.CellMouseUp += dgvMain_CellMouseUp;
            dgvMain.ColumnDisplayIndexChanged += dgvMain_ColumnDisplayIndexChanged;
            dgvMain.ColumnWidthChanged += dgvMain_ColumnWidthChanged;
            dgvMain.EditingControlShowing += dgvMain_EditingControlShowing;
            dgvMain.RowPostPaint += dgvMain_RowPostPaint;

            dgvDetail.CellMouseUp += dgvDetail_CellMouseUp;
            dgvDetail.CellValueChanged += dgvDetail_CellValueChanged;
            dgvDetail.ColumnDisplayIndexChanged += dgvDetail_ColumnDisplayIndexChanged;
            dgvDetail.ColumnWidthChanged += dgvDetail_ColumnWidthChanged;
            dgvDetail.RowPostPaint += dgvDetail_RowPostPaint;

            dgvCustomer.CellClick += dgvCustomer_CellClick;
            dgvCustomer.CellMouseUp += dgvCustomer_CellMouseUp;
            dgvCustomer.ColumnDisplayIndexChanged += dgvCustomer_ColumnDisplayIndexChanged;
            dgvCustomer.ColumnWidthChanged += dgvCustomer_ColumnWidthChanged;
            dgvCustomer.RowPostPaint += dgvCustomer_RowPostPaint;

            dgvGoods.CellClick += dgvGoods_CellClick;
            dgvGoods.CellMouseUp += dgvGoods_CellMouseUp;
            dgvGoods.ColumnDisplayIndexChanged += dgvGoods_ColumnDisplayIndexChanged;
            dgvGoods.ColumnWidthChanged += dgvGoods_ColumnWidthChanged;
            dgvGoods.RowPostPaint += dgvGoods_RowPostPaint;

            // Mono raises no CellMouseUp on a column header, only ColumnHeaderMouseClick (row -1).
            if (Type.GetType("Mono.Runtime") != null)
            {
                // A single handler serves both events because both pass
                // DataGridViewCellMouseEventArgs; a header click reports RowIndex -1, which each
                // handler sends to the header menu.
                dgvMain.ColumnHeaderMouseClick += dgvMain_CellMouseUp;
                dgvDetail.ColumnHeaderMouseClick += dgvDetail_CellMouseUp;
                dgvCustomer.ColumnHeaderMouseClick += dgvCustomer_CellMouseUp;
                dgvGoods.ColumnHeaderMouseClick += dgvGoods_CellMouseUp;
            }

            // All six quick-operation items share one handler, and that handler tells them apart
            // by their caption text.
            barBtnCleanSelected.ItemClick += popupMenuItem_ItemClick;
            barBtnCleanAll.ItemClick += popupMenuItem_ItemClick;
            barBtnCopy.ItemClick += popupMenuItem_ItemClick;
            barBtnAddRow10.ItemClick += popupMenuItem_ItemClick;
            barBtnAddRow50.ItemClick += popupMenuItem_ItemClick;
            barBtnAddRow100.ItemClick += popupMenuItem_ItemClick;

            // Translation runs last, once every control, column and row is in place.
            ReceiptHelper.InitTranslate(this);
        }

        /// <summary>
        /// Rebuilds the template menu from tb_Template, one check item per row in Title order,
        /// ticked from IsDefault. The menu's manager is replaced by a fresh BarManager and the old
        /// links are cleared first, so calling this again leaves no earlier entries; an empty table
        /// leaves the menu empty.
        /// </summary>
        public void InitPopupTemplate()
        {
            BarManager barManager = new BarManager();
            pmTemplate.Manager = barManager;
            pmTemplate.ItemLinks.Clear();

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" select *            ");
            strSQL.Append(" from   tb_Template  ");
            strSQL.Append(" order by Title      ");

            using (DataTable dt = DBHelper.GetDataTable(strSQL))
            {
                if (dt.Rows.Count == 0) return;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    BarCheckItem barCheck = new BarCheckItem();

                    // The row's Id goes in Tag and is read back by pmTemplate_ItemClick to mark
                    // the default; a null IsDefault counts as unticked.
                    barCheck.Tag = dt.Rows[i]["Id"].ToString();
                    barCheck.Caption = dt.Rows[i]["Title"].ToString();
                    if (Convert.IsDBNull(dt.Rows[i]["IsDefault"])) barCheck.Checked = false;
                    else barCheck.Checked = Convert.ToBoolean(dt.Rows[i]["IsDefault"]);

                    barCheck.ItemClick += pmTemplate_ItemClick;

                    pmTemplate.AddItem(barCheck);
                }
            }
        }

        /// <summary>
        /// Makes the clicked template the only default, both on screen and in tb_Template, then
        /// saves the batch and prints it. The preview or print mode is whatever the
        /// ShowDropDownControl handler of the button that opened this menu set, because both
        /// buttons share this menu.
        /// </summary>
        private void pmTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Every item of the menu's manager is unticked before the clicked one is ticked, so
            // only one item shows as the default.
            for (int i = 0; i < pmTemplate.Manager.Items.Count; i++)
            {
                (pmTemplate.Manager.Items[i] as BarCheckItem).Checked = false;
            }
            (e.Item as BarCheckItem).Checked = true;

            // Two statements go in one call: the first clears IsDefault on every row, the second
            // sets it on the clicked Id, which comes from the Tag written by InitPopupTemplate and
            // is escaped for the literal.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" update tb_Template     ");
            strSQL.Append(" set IsDefault ='False';");
            strSQL.Append(" update tb_Template     ");
            strSQL.Append(" set IsDefault ='True'  ");
            strSQL.Append(" where Id      ='" + EscapeSql(e.Item.Tag?.ToString()) + "'");

            DBHelper.Update(strSQL);

            // The menu's sender is passed on; it is not the btnAdd button, so the save shows no
            // success message, and IsSaveSuccess alone tells whether anything was saved.
            btnAdd_Click(sender, e);

            // The flag is cleared after a successful save, so a later empty or failed save cannot
            // print on an old true value.
            if (!ALLHelper.IsSaveSuccess) return;
            ALLHelper.IsSaveSuccess = false;

            ReportHelper.PrintReport();
        }

        /// <summary>
        /// Fills the customer lookup with tb_Customer rows whose number or name contains the
        /// keyword. With no keyword it uses the text of the current dgvMain cell; the typing path
        /// passes the editing box's text instead. E.g. O'Ne becomes '%O''Ne%'. An empty value
        /// becomes '%%', which drops the where clause and lists every customer, ordered by
        /// CustomerNo.
        /// </summary>
        private void InitPopupCustomer(string keyword = null)
        {
            dgvCustomer.ReadOnly = true;
            dgvCustomer.MultiSelect = false;
            dgvCustomer.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCustomer.Height = dgvMain.Height;

            if (keyword == null) keyword = "'%" + EscapeSql(Convert.ToString(dgvMain.CurrentCell.Value)) + "%'";
            else keyword = "'%" + EscapeSql(keyword) + "%'";

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" select *         ");
            strSQL.Append(" from  tb_Customer ");
            if (keyword.Trim() != "'%%'")
            {
                strSQL.Append(" where CustomerNo like " + keyword);
                strSQL.Append(" or    CustomerName like " + keyword);
            }
            strSQL.Append(" order by CustomerNo ");

            DgvHelper.Bind(dgvCustomer, strSQL);
        }

        /// <summary>
        /// Follows the InitPopupCustomer pattern over tb_Paytype, matching only Content and with no
        /// order by; the grid's one designer column binds to Content.
        /// </summary>
        private void InitPopupPaytype(string keyword = null)
        {
            dgvPaytype.ReadOnly = true;
            dgvPaytype.MultiSelect = false;
            dgvPaytype.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPaytype.Height = dgvMain.Height;

            if (keyword == null) keyword = "'%" + EscapeSql(Convert.ToString(dgvMain.CurrentCell.Value)) + "%'";
            else keyword = "'%" + EscapeSql(keyword) + "%'";

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" select Content   ");
            strSQL.Append(" from  tb_Paytype ");
            if (keyword.Trim() != "'%%'")
            {
                strSQL.Append(" where Content like " + keyword);
            }
            DgvHelper.Bind(dgvPaytype, strSQL);
        }

        /// <summary>
        /// Follows the same pattern over tb_User.Username. It serves the Approve, Accountant and
        /// Cashier cells, and whichever of the three was clicked receives the chosen name.
        /// </summary>
        private void InitPopupUser(string keyword = null)
        {
            dgvUser.ReadOnly = true;
            dgvUser.MultiSelect = false;
            dgvUser.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvUser.Height = dgvMain.Height;

            if (keyword == null) keyword = "'%" + EscapeSql(Convert.ToString(dgvMain.CurrentCell.Value)) + "%'";
            else keyword = "'%" + EscapeSql(keyword) + "%'";

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" select Username ");
            strSQL.Append(" from  tb_User ");
            if (keyword.Trim() != "'%%'")
            {
                strSQL.Append(" where Username like " + keyword);
            }
            DgvHelper.Bind(dgvUser, strSQL);
        }

        /// <summary>
        /// Follows the same pattern over tb_Goods, but the default keyword comes from dgvDetail's
        /// current cell, and a match on goods number, name, spec or version is enough. The grid
        /// still takes dgvMain's height.
        /// </summary>
        private void InitPopupGoods(string keyword = null)
        {
            dgvGoods.ReadOnly = true;
            dgvGoods.MultiSelect = false;
            dgvGoods.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvGoods.Height = dgvMain.Height;

            if (keyword == null) keyword = "'%" + EscapeSql(Convert.ToString(dgvDetail.CurrentCell.Value)) + "%'";
            else keyword = "'%" + EscapeSql(keyword) + "%'";

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" select *         ");
            strSQL.Append(" from  tb_Goods ");
            if (keyword.Trim() != "'%%'")
            {
                strSQL.Append(" where GoodsNo   like " + keyword);
                strSQL.Append(" or    GoodsName like " + keyword);
                strSQL.Append(" or    GoodsSpec like " + keyword);
                strSQL.Append(" or    GoodsVer  like " + keyword);
            }
            strSQL.Append(" order by GoodsNo ");

            DgvHelper.Bind(dgvGoods, strSQL);
        }

        /// <summary>
        /// Recomputes each detail line's subtotals and the two grand totals, then writes the totals
        /// onto every customer row. It uses the shared static ReceiptDetail, Goods and ReceiptMain
        /// fields as scratch, so after the call they hold the last detail row's values and the
        /// sums. E.g. rows of 2 × 50 (discounted 40) and 1 × 30 (discounted 30) give Total 130 and
        /// ActualTotal 110.
        /// </summary>
        private void CalcTotalMoney()
        {
            // Both totals restart at zero on each call, because the loop adds every row again
            // rather than applying only the change.
            ReceiptMain.Total = 0;
            ReceiptMain.ActualTotal = 0;

            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                ReceiptDetail.Num = DgvHelper.GetDecimal(dgvDetail, i, "Num");

                Goods.GoodsPrice = DgvHelper.GetDecimal(dgvDetail, i, "GoodsPrice");
                Goods.DiscountPrice = DgvHelper.GetDecimal(dgvDetail, i, "DiscountPrice");

                // The subtotal uses the list price and the actual subtotal uses the discounted
                // price, both times the quantity; the Discount column itself is not read here.
                ReceiptDetail.SubTotal = Goods.GoodsPrice * ReceiptDetail.Num;
                ReceiptDetail.ActualSubTotal = Goods.DiscountPrice * ReceiptDetail.Num;

                ReceiptMain.Total += ReceiptDetail.SubTotal;
                ReceiptMain.ActualTotal += ReceiptDetail.ActualSubTotal;

                // The cells always take the subtotals just computed; a zero subtotal empties its
                // cell, so a blank row stays blank and a line cleared to zero keeps no old amount.
                dgvDetail.Rows[i].Cells["SubTotal"].Value = ReceiptDetail.SubTotal != 0 ? (object)ReceiptDetail.SubTotal : "";
                dgvDetail.Rows[i].Cells["ActualSubTotal"].Value = ReceiptDetail.ActualSubTotal != 0 ? (object)ReceiptDetail.ActualSubTotal : "";
            }

            // Every customer row gets the same pair of totals, because each receipt in the batch
            // carries the whole detail grid; rows with neither a customer number nor a name are
            // left untouched.
            for (int i = 0; i < dgvMain.RowCount; i++)
            {
                Customer.CustomerNo = DgvHelper.GetString(dgvMain, i, "CustomerNo");
                Customer.CustomerName = DgvHelper.GetString(dgvMain, i, "CustomerName");

                if ((Customer.CustomerNo + Customer.CustomerName).Length > 0)
                {
                    dgvMain.Rows[i].Cells["Total"].Value = ReceiptMain.Total;
                    dgvMain.Rows[i].Cells["ActualTotal"].Value = ReceiptMain.ActualTotal;
                }
            }
        }

        /// <summary>
        /// Opens the customer form as a non-modal MDI child of the main window; nothing here waits
        /// for it or reads a result back from it.
        /// </summary>
        private void btnBatchSelectCustomer_Click(object sender, EventArgs e)
        {
            FrmCustomer frm = new FrmCustomer();
            frm.MdiParent = FrmMain.Instance;
            frm.Show();
        }

        /// <summary>
        /// Opens the goods form the same non-modal way as the customer button does.
        /// </summary>
        private void btnBatchSelectGoods_Click(object sender, EventArgs e)
        {
            FrmGoods frm = new FrmGoods();
            frm.MdiParent = FrmMain.Instance;
            frm.Show();
        }

        //------------------------------------------------------------------------

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Builds one SQL batch with a receipt for each dgvMain row that has a customer number
            // or name, each receipt carrying every dgvDetail row that has a goods number or name,
            // then inserts it all with one DBHelper.Insert. Each row fills the shared static
            // ReceiptMain fields before its insert text is appended, so the order of steps inside
            // the loop matters. Afterwards ReceiptMain.Id holds the comma-separated new Ids and
            // IsSaveSuccess reports the insert result.
            StringBuilder strSQL = new StringBuilder();
            string ids = ""; //用于打印的记录Id

            for (int i = 0; i < dgvMain.RowCount; i++)
            {
                Customer.CustomerNo = DgvHelper.GetString(dgvMain, i, "CustomerNo");
                Customer.CustomerName = DgvHelper.GetString(dgvMain, i, "CustomerName");

                // Rows with neither a customer number nor a name are skipped entirely; they use no
                // receipt number and do not stop the batch.
                if (string.IsNullOrEmpty(Customer.CustomerNo + Customer.CustomerName)) continue;

                Customer.CustomerPhone = DgvHelper.GetString(dgvMain, i, "CustomerPhone");
                Customer.CustomerAddress = DgvHelper.GetString(dgvMain, i, "CustomerAddress");

                // The first customer row handled (no Id collected yet), whatever its grid index,
                // takes its number from ReceiptNoHelper.GetReceiptNo(). Every later row builds its
                // own number by stepping the shared ReceiptNo counter below, so each receipt in one
                // batch gets a distinct number.
                if (ids == "")
                {
                    ReceiptMain.ReceiptNo = ReceiptNoHelper.GetReceiptNo();
                }
                else
                {
                    // Widens the number by one digit when the counter has outgrown it, e.g.
                    // NumLong 3 with CurrNum 1000 (four digits) becomes 4. The counter then
                    // restarts at 1 only when OverAgain is set and the stored day is earlier than
                    // today as a yyyyMMdd number; otherwise it steps up by one.
                    if (ReceiptNo.CurrNum.ToString().Length > ReceiptNo.NumLong) ReceiptNo.NumLong++;

                    if (ReceiptNo.OverAgain && ReceiptNo.CurrDay < Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")))
                        ReceiptNo.CurrNum = 1;
                    else
                        ReceiptNo.CurrNum = ReceiptNo.CurrNum + 1;

                    // CreateNewReceiptNo is called only after CurrNum, NumLong and CurrDay are
                    // updated, and its result is read from ReceiptNo.NewReceiptNo on the next
                    // line.
                    ReceiptNo.CurrDay = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                    ReceiptNoHelper.CreateNewReceiptNo();

                    ReceiptMain.ReceiptNo = ReceiptNo.NewReceiptNo;
                }

                // Each receipt gets a new Id, which also starts each of its detail inserts. The Id
                // is collected with a trailing comma, e.g. after two rows ids is a,b, with the
                // comma at the end.
                ReceiptMain.Id = GuidHelper.NewGuid(true);
                ids += ReceiptMain.Id + ",";

                // ReceiptDate and CreateDate are both the current time in yyyy-MM-dd HH:mm:ss
                // form, taken separately for each row.
                ReceiptMain.ReceiptDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Approve, Accountant, Cashier, Paytype and MainRemark are taken as they stand in
                // the cell, whether typed or chosen from the user and pay-type lookups.
                ReceiptMain.Approve = DgvHelper.GetString(dgvMain, i, "Approve");
                ReceiptMain.Accountant = DgvHelper.GetString(dgvMain, i, "Accountant");
                ReceiptMain.Cashier = DgvHelper.GetString(dgvMain, i, "Cashier");

                // The creator and the last editor are both the logged-in CurrentUser, not a grid
                // value.
                ReceiptMain.Creator = CurrentUser.Username;
                ReceiptMain.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                ReceiptMain.Paytype = DgvHelper.GetString(dgvMain, i, "Paytype");
                ReceiptMain.MainRemark = DgvHelper.GetString(dgvMain, i, "MainRemark");

                // Total is read back from the grid cell that CalcTotalMoney filled, not recomputed
                // here, so a customer row filled in after the last quantity, price or discount
                // edit has no total written by that method yet.
                ReceiptMain.Total = DgvHelper.GetDecimal(dgvMain, i, "Total");
                // A zero total stops the whole batch: nothing is saved, not even the receipts of
                // the rows above, and no earlier save's flag lets a print go on.
                if (ReceiptMain.Total <= 0)
                {
                    MT.Error("合计金额不能小于或等于 0 ，\n\n 填写下面的单据明细会自动计算出合计金额！");
                    ALLHelper.IsSaveSuccess = false;
                    return;
                }

                // Each amount is also stored in Chinese capital form through RMBHelper.MoneyToCHS
                // and split by fifteen GetDigitOfNumber calls, positions 15 down to 1 feeding the
                // fields suffixed 12 down to _3. The same layout repeats for ActualTotal, Prepay,
                // Unpay and both detail subtotals.
                ReceiptMain.TotalBig = RMBHelper.MoneyToCHS(ReceiptMain.Total);
                ReceiptMain.Total12 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 15);
                ReceiptMain.Total11 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 14);
                ReceiptMain.Total10 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 13);
                ReceiptMain.Total9 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 12);
                ReceiptMain.Total8 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 11);
                ReceiptMain.Total7 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 10);
                ReceiptMain.Total6 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 9);
                ReceiptMain.Total5 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 8);
                ReceiptMain.Total4 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 7);
                ReceiptMain.Total3 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 6);
                ReceiptMain.Total2 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 5);
                ReceiptMain.Total1 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 4);
                ReceiptMain.Total_1 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 3);
                ReceiptMain.Total_2 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 2);
                ReceiptMain.Total_3 = StringHelper.GetDigitOfNumber(ReceiptMain.Total, 1);

                // ActualTotal goes through no check; whatever the cell holds passes into the
                // receipt.
                ReceiptMain.ActualTotal = DgvHelper.GetDecimal(dgvMain, i, "ActualTotal");
                ReceiptMain.ActualTotalBig = RMBHelper.MoneyToCHS(ReceiptMain.ActualTotal);
                ReceiptMain.ActualTotal12 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 15);
                ReceiptMain.ActualTotal11 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 14);
                ReceiptMain.ActualTotal10 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 13);
                ReceiptMain.ActualTotal9 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 12);
                ReceiptMain.ActualTotal8 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 11);
                ReceiptMain.ActualTotal7 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 10);
                ReceiptMain.ActualTotal6 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 9);
                ReceiptMain.ActualTotal5 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 8);
                ReceiptMain.ActualTotal4 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 7);
                ReceiptMain.ActualTotal3 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 6);
                ReceiptMain.ActualTotal2 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 5);
                ReceiptMain.ActualTotal1 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 4);
                ReceiptMain.ActualTotal_1 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 3);
                ReceiptMain.ActualTotal_2 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 2);
                ReceiptMain.ActualTotal_3 = StringHelper.GetDigitOfNumber(ReceiptMain.ActualTotal, 1);

                // Prepay and Unpay come only from the user-entered columns added in Load; nothing
                // in this form derives one from the other or from the totals.
                ReceiptMain.Prepay = DgvHelper.GetDecimal(dgvMain, i, "Prepay"); //订金
                ReceiptMain.PrepayBig = RMBHelper.MoneyToCHS(ReceiptMain.Prepay);
                ReceiptMain.Prepay12 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 15);
                ReceiptMain.Prepay11 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 14);
                ReceiptMain.Prepay10 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 13);
                ReceiptMain.Prepay9 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 12);
                ReceiptMain.Prepay8 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 11);
                ReceiptMain.Prepay7 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 10);
                ReceiptMain.Prepay6 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 9);
                ReceiptMain.Prepay5 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 8);
                ReceiptMain.Prepay4 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 7);
                ReceiptMain.Prepay3 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 6);
                ReceiptMain.Prepay2 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 5);
                ReceiptMain.Prepay1 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 4);
                ReceiptMain.Prepay_1 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 3);
                ReceiptMain.Prepay_2 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 2);
                ReceiptMain.Prepay_3 = StringHelper.GetDigitOfNumber(ReceiptMain.Prepay, 1);

                ReceiptMain.Unpay = DgvHelper.GetDecimal(dgvMain, i, "Unpay");
                ReceiptMain.UnpayBig = RMBHelper.MoneyToCHS(ReceiptMain.Unpay);
                ReceiptMain.Unpay12 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 15);
                ReceiptMain.Unpay11 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 14);
                ReceiptMain.Unpay10 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 13);
                ReceiptMain.Unpay9 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 12);
                ReceiptMain.Unpay8 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 11);
                ReceiptMain.Unpay7 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 10);
                ReceiptMain.Unpay6 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 9);
                ReceiptMain.Unpay5 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 8);
                ReceiptMain.Unpay4 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 7);
                ReceiptMain.Unpay3 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 6);
                ReceiptMain.Unpay2 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 5);
                ReceiptMain.Unpay1 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 4);
                ReceiptMain.Unpay_1 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 3);
                ReceiptMain.Unpay_2 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 2);
                ReceiptMain.Unpay_3 = StringHelper.GetDigitOfNumber(ReceiptMain.Unpay, 1);

                // Every receipt saved here gets the same fixed status text.
                ReceiptMain.Status = "批量开单";

                ReceiptMain.DataLastEditor = CurrentUser.Username;
                ReceiptMain.DataLastEditTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                //插入收据主表
                strSQL.Append(FrmEdit.Instance.AddReceiptMain());

                // Detail lines are numbered from 1 within each receipt, counting only non-blank
                // rows, e.g. goods in grid rows 0 and 2 get Index 1 and 2. The main-receipt insert
                // is appended just above, once all ReceiptMain fields for the row are set.
                ReceiptDetail.Index = 0; //每次使用前，序号字段置为零
                for (int j = 0; j < dgvDetail.RowCount; j++)
                {
                    Goods.GoodsNo = DgvHelper.GetString(dgvDetail, j, "GoodsNo");
                    Goods.GoodsName = DgvHelper.GetString(dgvDetail, j, "GoodsName");

                    // Detail rows with neither a goods number nor a name are skipped and take no
                    // Index.
                    if (string.IsNullOrEmpty(Goods.GoodsNo + Goods.GoodsName)) continue;

                    ReceiptDetail.Index = ReceiptDetail.Index + 1;

                    Goods.GoodsSpec = DgvHelper.GetString(dgvDetail, j, "GoodsSpec");
                    Goods.GoodsVer = DgvHelper.GetString(dgvDetail, j, "GoodsVer");
                    Goods.GoodsUnit = DgvHelper.GetString(dgvDetail, j, "GoodsUnit");
                    // Price, discount and discounted price are taken as they stand in the row;
                    // DiscountPrice is not recomputed here from price and discount.
                    Goods.GoodsPrice = DgvHelper.GetDecimal(dgvDetail, j, "GoodsPrice");
                    Goods.Discount = DgvHelper.GetDecimal(dgvDetail, j, "Discount");  //折扣可以为空
                    Goods.DiscountPrice = DgvHelper.GetDecimal(dgvDetail, j, "DiscountPrice");
                    Goods.Enterprise = DgvHelper.GetString(dgvDetail, j, "Enterprise");
                    Goods.DetailRemark = DgvHelper.GetString(dgvDetail, j, "DetailRemark");

                    ReceiptDetail.Num = DgvHelper.GetDecimal(dgvDetail, j, "Num");
                    // NumBig is the quantity written in Chinese numerals through
                    // RMBHelper.NumberToCHS.
                    ReceiptDetail.NumBig = RMBHelper.NumberToCHS(DgvHelper.GetDecimal(dgvDetail, j, "Num"));
                    // SubTotal and ActualSubTotal come from the cells that CalcTotalMoney last
                    // wrote.
                    ReceiptDetail.SubTotal = DgvHelper.GetDecimal(dgvDetail, j, "SubTotal");
                    ReceiptDetail.SubTotal12 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 15);
                    ReceiptDetail.SubTotal11 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 14);
                    ReceiptDetail.SubTotal10 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 13);
                    ReceiptDetail.SubTotal9 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 12);
                    ReceiptDetail.SubTotal8 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 11);
                    ReceiptDetail.SubTotal7 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 10);
                    ReceiptDetail.SubTotal6 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 9);
                    ReceiptDetail.SubTotal5 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 8);
                    ReceiptDetail.SubTotal4 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 7);
                    ReceiptDetail.SubTotal3 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 6);
                    ReceiptDetail.SubTotal2 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 5);
                    ReceiptDetail.SubTotal1 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 4);
                    ReceiptDetail.SubTotal_1 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 3);
                    ReceiptDetail.SubTotal_2 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 2);
                    ReceiptDetail.SubTotal_3 = StringHelper.GetDigitOfNumber(ReceiptDetail.SubTotal, 1);
                    ReceiptDetail.ActualSubTotal = DgvHelper.GetDecimal(dgvDetail, j, "ActualSubTotal");
                    ReceiptDetail.ActualSubTotal12 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 15);
                    ReceiptDetail.ActualSubTotal11 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 14);
                    ReceiptDetail.ActualSubTotal10 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 13);
                    ReceiptDetail.ActualSubTotal9 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 12);
                    ReceiptDetail.ActualSubTotal8 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 11);
                    ReceiptDetail.ActualSubTotal7 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 10);
                    ReceiptDetail.ActualSubTotal6 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 9);
                    ReceiptDetail.ActualSubTotal5 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 8);
                    ReceiptDetail.ActualSubTotal4 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 7);
                    ReceiptDetail.ActualSubTotal3 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 6);
                    ReceiptDetail.ActualSubTotal2 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 5);
                    ReceiptDetail.ActualSubTotal1 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 4);
                    ReceiptDetail.ActualSubTotal_1 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 3);
                    ReceiptDetail.ActualSubTotal_2 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 2);
                    ReceiptDetail.ActualSubTotal_3 = StringHelper.GetDigitOfNumber(ReceiptDetail.ActualSubTotal, 1);

                    //插入收据明细表
                    strSQL.Append(" insert into tb_ReceiptDetail ( ");
                    strSQL.Append(" Id,              ");
                    strSQL.Append(" [Index],         ");
                    strSQL.Append(" GoodsNo,         ");
                    strSQL.Append(" GoodsName,       ");
                    strSQL.Append(" GoodsSpec,       ");
                    strSQL.Append(" GoodsVer,        ");
                    strSQL.Append(" GoodsUnit,       ");
                    strSQL.Append(" GoodsPrice,      ");
                    strSQL.Append(" Discount,        ");
                    strSQL.Append(" DiscountPrice,   ");
                    strSQL.Append(" Enterprise,      ");
                    strSQL.Append(" DetailRemark,    ");
                    strSQL.Append(" Num,             ");
                    strSQL.Append(" NumBig,          ");
                    strSQL.Append(" SubTotal,        ");
                    strSQL.Append(" SubTotal12,      ");
                    strSQL.Append(" SubTotal11,      ");
                    strSQL.Append(" SubTotal10,      ");
                    strSQL.Append(" SubTotal9,       ");
                    strSQL.Append(" SubTotal8,       ");
                    strSQL.Append(" SubTotal7,       ");
                    strSQL.Append(" SubTotal6,       ");
                    strSQL.Append(" SubTotal5,       ");
                    strSQL.Append(" SubTotal4,       ");
                    strSQL.Append(" SubTotal3,       ");
                    strSQL.Append(" SubTotal2,       ");
                    strSQL.Append(" SubTotal1,       ");
                    strSQL.Append(" SubTotal_1,      ");
                    strSQL.Append(" SubTotal_2,      ");
                    strSQL.Append(" SubTotal_3,      ");
                    strSQL.Append(" ActualSubTotal,  ");
                    strSQL.Append(" ActualSubTotal12,");
                    strSQL.Append(" ActualSubTotal11,");
                    strSQL.Append(" ActualSubTotal10,");
                    strSQL.Append(" ActualSubTotal9, ");
                    strSQL.Append(" ActualSubTotal8, ");
                    strSQL.Append(" ActualSubTotal7, ");
                    strSQL.Append(" ActualSubTotal6, ");
                    strSQL.Append(" ActualSubTotal5, ");
                    strSQL.Append(" ActualSubTotal4, ");
                    strSQL.Append(" ActualSubTotal3, ");
                    strSQL.Append(" ActualSubTotal2, ");
                    strSQL.Append(" ActualSubTotal1, ");
                    strSQL.Append(" ActualSubTotal_1,");
                    strSQL.Append(" ActualSubTotal_2,");
                    strSQL.Append(" ActualSubTotal_3 ");
                    strSQL.Append(" ) values (      ");
                    // Each value follows its column in the list above, in the same order, so
                    // adding a column means adding a value at the same position. Only the text
                    // fields pass through EscapeSql; the numbers are concatenated as they are.
                    strSQL.Append(ReceiptMain.Id + ",'");
                    strSQL.Append(ReceiptDetail.Index + "','");
                    strSQL.Append(EscapeSql(Goods.GoodsNo) + "','");
                    strSQL.Append(EscapeSql(Goods.GoodsName) + "','");
                    strSQL.Append(EscapeSql(Goods.GoodsSpec) + "','");
                    strSQL.Append(EscapeSql(Goods.GoodsVer) + "','");
                    strSQL.Append(EscapeSql(Goods.GoodsUnit) + "','");
                    strSQL.Append(Goods.GoodsPrice + "','");
                    strSQL.Append(Goods.Discount + "','");
                    strSQL.Append(Goods.DiscountPrice + "','");
                    strSQL.Append(EscapeSql(Goods.Enterprise) + "','");
                    strSQL.Append(EscapeSql(Goods.DetailRemark) + "','");
                    strSQL.Append(ReceiptDetail.Num + "','");
                    strSQL.Append(ReceiptDetail.NumBig + "','");
                    strSQL.Append(ReceiptDetail.SubTotal + "','");
                    strSQL.Append(ReceiptDetail.SubTotal12 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal11 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal10 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal9 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal8 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal7 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal6 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal5 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal4 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal3 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal2 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal1 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal_1 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal_2 + "','");
                    strSQL.Append(ReceiptDetail.SubTotal_3 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal12 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal11 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal10 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal9 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal8 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal7 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal6 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal5 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal4 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal3 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal2 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal1 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal_1 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal_2 + "','");
                    strSQL.Append(ReceiptDetail.ActualSubTotal_3 + "');");

                    //插入商品表，同类的覆盖
                    if (Setting.IsAutoSaveGoods) strSQL.Append(ReceiptHelper.AddGoods());
                }
            }
            // An empty builder means no customer row qualified: nothing is inserted, ids is not
            // trimmed, and IsSaveSuccess keeps its earlier value.
            if (strSQL.Length > 0)
            {
                // Drops the trailing comma, so a,b with a comma after it becomes a,b, and stores
                // the list in ReceiptMain.Id; code that reads it after the save then sees every
                // receipt in the batch, not only the last.
                ids = ids.Substring(0, ids.Length - 1);
                ReceiptMain.Id = ids;

                // All receipts and lines go in one Insert call, and its result is the flag that
                // the preview, print and template paths check before printing.
                ALLHelper.IsSaveSuccess = DBHelper.Insert(strSQL);
                // Only the plain save button shows the success message; the preview and print
                // buttons and the template menu reach here with other senders and go on to print
                // instead.
                if (sender is SimpleButton && (sender as SimpleButton).Name == "btnAdd" && ALLHelper.IsSaveSuccess) MT.Ok("保存成功，可在【开单记录】界面继续打印");
                // The receipt list form is refreshed after every insert attempt, whether or not
                // the insert succeeded.
                FrmList.Instance.BindReceiptMain();
            }
            
        }

        /// <summary>
        /// Saves, then previews only if the save succeeded; the flag is cleared first so it cannot
        /// carry over to a later click.
        /// </summary>
        private void btnAdd_Preview_Click(object sender, EventArgs e)
        {
            btnAdd_Click(sender, e);

            if (!ALLHelper.IsSaveSuccess) return;
            ALLHelper.IsSaveSuccess = false;
            ALLHelper.IsPreview = true; //预览模式
            ReportHelper.PrintReport();
        }

        /// <summary>
        /// Opening this button's arrow menu sets preview mode before any template item is clicked,
        /// because pmTemplate_ItemClick prints without setting the mode itself.
        /// </summary>
        private void btnAdd_Preview_ShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            ALLHelper.IsPreview = true; //预览模式
        }

        /// <summary>
        /// Works like the preview button but with preview mode off, so the report goes straight to
        /// printing.
        /// </summary>
        private void btnAdd_Print_Click(object sender, EventArgs e)
        {
            btnAdd_Click(sender, e);

            if (!ALLHelper.IsSaveSuccess) return;
            ALLHelper.IsSaveSuccess = false;
            ALLHelper.IsPreview = false; //打印模式
            ReportHelper.PrintReport();
        }

        /// <summary>
        /// Sets print mode for a template chosen from this button's arrow menu; it is the
        /// counterpart of the preview button's handler.
        /// </summary>
        private void btnAdd_Print_ShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            ALLHelper.IsPreview = false; //打印模式
        }

        /// <summary>
        /// A click on the button body opens the same drop-down as a click on its arrow.
        /// </summary>
        private void btnOperation_Click(object sender, EventArgs e)
        {
            btnOperation.ShowDropDown();
        }

        /// <summary>
        /// The menu header names the grid that the items will act on, read from the form's Tag; if
        /// no grid has been clicked yet, the caption stays as it was.
        /// </summary>
        private void btnOperation_ShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            if (Convert.ToString(Tag) == "dgvMain") barHeaderItem.Caption = "单据信息";
            else if (Convert.ToString(Tag) == "dgvDetail") barHeaderItem.Caption = "单据明细";
        }

        //------------------------------------------------------------------------

        private void dgvMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Records this grid as the target of the quick-operation menu, then shows at most one
            // lookup grid beside the clicked cell and hides the other two.
            Tag = "dgvMain";

            string colName = dgvMain.CurrentCell.OwningColumn.Name;

            if (colName == "CustomerNo")
            {
                // The popup is positioned, shown and then filled from the current cell's text, so
                // a cell that already holds a value opens a filtered list.
                DgvHelper.SetPopupDgvPosition(dgvMain, dgvCustomer, e);
                dgvCustomer.Visible = true;
                InitPopupCustomer();
            }
            else
            {
                dgvCustomer.Visible = false;
            }

            if (colName == "Paytype")
            {
                DgvHelper.SetPopupDgvPosition(dgvMain, dgvPaytype, e);
                dgvPaytype.Visible = true;
                InitPopupPaytype();
            }
            else
            {
                dgvPaytype.Visible = false;
            }

            // All three approval columns share one user lookup, and dgvUser_CellClick writes back
            // to whichever of them is current.
            if (colName == "Approve" || colName == "Accountant" || colName == "Cashier")
            {
                DgvHelper.SetPopupDgvPosition(dgvMain, dgvUser, e);
                dgvUser.Visible = true;
                InitPopupUser();
            }
            else
            {
                dgvUser.Visible = false;
            }
        }

        /// <summary>
        /// Acts on right-clicks only. A header click (row -1) opens the header menu and returns; a
        /// click on any other cell makes dgvMain the target, sets the header caption and opens the
        /// quick-operation menu at the pointer.
        /// </summary>
        private void dgvMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex == -1)
                {
                    DgvHelper.ShowHeaderMenu(sender, pmHead, Control.MousePosition);
                    return;
                }

                Tag = "dgvMain";
                barHeaderItem.Caption = "单据信息";
                pmColumn.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Column order and width changes are saved through DgvHelper.SaveStyle as soon as they
        /// happen, and each grid in this form does the same.
        /// </summary>
        private void dgvMain_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        /// <summary>
        /// Runs each time an editing control appears, and acts only on text-box editors. After the
        /// previous lookup handler is removed, a new one is attached only for the lookup columns,
        /// so each keystroke re-queries with the typed text; e.g. typing 10 in CustomerNo lists
        /// customers whose number or name contains 10.
        /// </summary>
        private void dgvMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                string colName = dgvMain.CurrentCell.OwningColumn.Name;
                // Removing a delegate that is still null has no effect, so this line does nothing
                // before the first lookup edit.
                e.Control.TextChanged -= mainTextChanged;

                if (colName == "CustomerNo")
                {
                    TextBox tb = e.Control as TextBox;
                    // The lambda is stored in mainTextChanged in the same step as it is attached,
                    // and that stored reference is what the next editing session removes.
                    tb.TextChanged += mainTextChanged = (sender1, e1) => InitPopupCustomer((sender1 as TextBox).Text);
                }
                if (colName == "Paytype")
                {
                    TextBox tb = e.Control as TextBox;
                    tb.TextChanged += mainTextChanged = (sender1, e1) => InitPopupPaytype((sender1 as TextBox).Text);
                }
                if (colName == "Approve" || colName == "Accountant" || colName == "Cashier")
                {
                    TextBox tb = e.Control as TextBox;
                    tb.TextChanged += mainTextChanged = (sender1, e1) => InitPopupUser((sender1 as TextBox).Text);
                }
            }
        }

        /// <summary>
        /// Row painting is passed to DgvHelper.RowPostPaint, as it is for each grid here.
        /// </summary>
        private void dgvMain_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DgvHelper.RowPostPaint(sender, e);
        }

        //------------------------------------------------------------------------

        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Unlike the main grid, this grid returns early when no cell is current.
            if (dgvDetail.CurrentCell == null) return;

            // Makes dgvDetail the quick-operation target; only the GoodsNo column opens the goods
            // lookup, and any other column hides it.
            Tag = "dgvDetail";

            string colName = dgvDetail.CurrentCell.OwningColumn.Name;

            if (colName == "GoodsNo")
            {
                DgvHelper.SetPopupDgvPosition(dgvDetail, dgvGoods, e);
                dgvGoods.Visible = true;
                InitPopupGoods();
            }
            else
            {
                dgvGoods.Visible = false;
            }
        }

        /// <summary>
        /// Works like dgvMain_CellMouseUp for the detail grid, with the menu header set to the
        /// detail caption.
        /// </summary>
        private void dgvDetail_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex == -1)
                {
                    DgvHelper.ShowHeaderMenu(sender, pmHead, Control.MousePosition);
                    return;
                }

                Tag = "dgvDetail";
                barHeaderItem.Caption = "单据明细";
                pmColumn.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Keeps a row's discounted price and the totals in step with edits. A price or discount
        /// change sets DiscountPrice to price × discount / 10, so price 80 with discount 9 gives
        /// 72, and discount 10 keeps the full price. Writing that cell raises this handler again
        /// for DiscountPrice, which runs CalcTotalMoney, and the outer call then runs it once more.
        /// </summary>
        private void dgvDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string colName = dgvDetail.Columns[e.ColumnIndex].Name; // 使用列名

            if (colName == "GoodsPrice" || colName == "Discount")
            {
                // Header cells (row -1) skip the per-row price step, but the totals below are
                // still recomputed.
                if (e.RowIndex >= 0)
                {
                    Goods.GoodsPrice = DgvHelper.GetDecimal(dgvDetail, e.RowIndex, "GoodsPrice");
                    Goods.Discount = DgvHelper.GetDecimal(dgvDetail, e.RowIndex, "Discount");
                    Goods.DiscountPrice = Goods.GoodsPrice * Goods.Discount / 10m;

                    dgvDetail.Rows[e.RowIndex].Cells["DiscountPrice"].Value = Goods.DiscountPrice;
                }
            }

            // A change to any of the four amounts that feed the subtotals rebuilds all totals;
            // other columns, such as names or remarks, do not.
            if (colName == "Num" || colName == "GoodsPrice" || colName == "Discount" || colName == "DiscountPrice")
            {
                CalcTotalMoney();
            }
        }

        private void dgvDetail_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        /// <summary>
        /// Uses the same scheme as dgvMain_EditingControlShowing with its own stored handler, so
        /// the detail grid's editing box searches goods only while GoodsNo is being edited.
        /// </summary>
        private void dgvDetail_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                string colName = dgvDetail.CurrentCell.OwningColumn.Name;
                e.Control.TextChanged -= detailTextChanged;

                if (colName == "GoodsNo")
                {
                    TextBox tb = e.Control as TextBox;
                    tb.TextChanged += detailTextChanged = (sender1, e1) => InitPopupGoods((sender1 as TextBox).Text);
                }
            }
        }

        private void dgvDetail_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DgvHelper.RowPostPaint(sender, e);
        }

        //------------------------------------------------------------------------

        private void dgvCustomer_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Copies the chosen customer's number, name, phone and address into the current
            // dgvMain row, then hides the lookup. Nothing here writes totals; that row gets them
            // at the next detail change that runs CalcTotalMoney.
            dgvMain.CurrentRow.Cells["CustomerNo"].Value = DgvHelper.GetString(dgvCustomer, "CustomerNo");
            dgvMain.CurrentRow.Cells["CustomerName"].Value = DgvHelper.GetString(dgvCustomer, "CustomerName");
            dgvMain.CurrentRow.Cells["CustomerPhone"].Value = DgvHelper.GetString(dgvCustomer, "CustomerPhone");
            dgvMain.CurrentRow.Cells["CustomerAddress"].Value = DgvHelper.GetString(dgvCustomer, "CustomerAddress");
            dgvCustomer.Hide();
        }

        /// <summary>
        /// On the lookup grids only a right-click on the header does anything; the return is the
        /// last statement, so any other click has no effect.
        /// </summary>
        private void dgvCustomer_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex == -1)
                {
                    DgvHelper.ShowHeaderMenu(sender, pmHead, Control.MousePosition);
                    return;
                }
            }
        }

        private void dgvCustomer_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvCustomer_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvCustomer_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DgvHelper.RowPostPaint(sender, e);
        }

        //------------------------------------------------------------------------

        private void dgvPaytype_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Writes the chosen pay type into the current dgvMain row and hides the lookup. The
            // value is read by the name Paytype, which is the grid column's Name; the column's
            // DataPropertyName is Content.
            dgvMain.CurrentRow.Cells["Paytype"].Value = DgvHelper.GetString(dgvPaytype, "Paytype");
            dgvPaytype.Hide();
        }

        private void dgvPaytype_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvPaytype_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvPaytype_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DgvHelper.RowPostPaint(sender, e);
        }

        //------------------------------------------------------------------------

        private void dgvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Writes into the current cell rather than a named column, so the same lookup fills
            // Approve, Accountant or Cashier, whichever one opened it.
            dgvMain.CurrentCell.Value = DgvHelper.GetString(dgvUser, "Username");
            dgvUser.Hide();
        }

        private void dgvUser_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvUser_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvUser_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DgvHelper.RowPostPaint(sender, e);
        }

        //------------------------------------------------------------------------

        private void dgvGoods_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Fills the current detail row from the chosen goods with a quantity of 1, so both
            // subtotals equal the prices. Writing GoodsPrice, then Discount, then DiscountPrice
            // each raises dgvDetail_CellValueChanged; the stored DiscountPrice is written last, so
            // it replaces the value computed from price and discount, and CalcTotalMoney then
            // rewrites both subtotal cells and the totals.
            dgvDetail.CurrentRow.Cells["GoodsNo"].Value = DgvHelper.GetString(dgvGoods, "GoodsNo");
            dgvDetail.CurrentRow.Cells["GoodsName"].Value = DgvHelper.GetString(dgvGoods, "GoodsName");
            dgvDetail.CurrentRow.Cells["GoodsSpec"].Value = DgvHelper.GetString(dgvGoods, "GoodsSpec");
            dgvDetail.CurrentRow.Cells["GoodsVer"].Value = DgvHelper.GetString(dgvGoods, "GoodsVer");
            dgvDetail.CurrentRow.Cells["GoodsUnit"].Value = DgvHelper.GetString(dgvGoods, "GoodsUnit");
            dgvDetail.CurrentRow.Cells["Num"].Value = "1"; //商品数量，默认显示 1 ，方便进行折扣
            dgvDetail.CurrentRow.Cells["GoodsPrice"].Value =DgvHelper.GetString(dgvGoods, "GoodsPrice"); 
            dgvDetail.CurrentRow.Cells["SubTotal"].Value = DgvHelper.GetString(dgvGoods, "GoodsPrice");
            dgvDetail.CurrentRow.Cells["Discount"].Value = DgvHelper.GetString(dgvGoods, "Discount"); 
            dgvDetail.CurrentRow.Cells["DiscountPrice"].Value = DgvHelper.GetString(dgvGoods, "DiscountPrice"); 
            dgvDetail.CurrentRow.Cells["ActualSubTotal"].Value = DgvHelper.GetString(dgvGoods, "DiscountPrice");
            dgvDetail.CurrentRow.Cells["Enterprise"].Value = DgvHelper.GetString(dgvGoods, "Enterprise");
            dgvDetail.CurrentRow.Cells["DetailRemark"].Value = DgvHelper.GetString(dgvGoods, "DetailRemark");
            dgvGoods.Hide();
        }

        /// <summary>
        /// As on the customer lookup, only a right-click on the header opens the header menu.
        /// </summary>
        private void dgvGoods_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex == -1)
                {
                    DgvHelper.ShowHeaderMenu(sender, pmHead, Control.MousePosition);
                    return;
                }
            }
        }

        private void dgvGoods_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvGoods_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DgvHelper.SaveStyle(sender);
        }

        private void dgvGoods_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DgvHelper.RowPostPaint(sender, e);
        }

        //------------------------------------------------------------------------

        private void popupMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Chooses the action by the item's caption, so these strings must match the designer
            // captions exactly. Each action goes to dgvMain when the form's Tag is dgvMain and to
            // dgvDetail otherwise; that includes the time before any grid is clicked, when Tag
            // converts to an empty string.
            string caption = e.Item.Caption;

            if (caption == "清空选中行内容")
            {
                // The captions are all different, so exactly one of these independent branches
                // runs on each click.
                if (Convert.ToString(Tag) == "dgvMain") DgvHelper.CleanCurrRow(dgvMain);
                else DgvHelper.CleanCurrRow(dgvDetail);
            }
            if (caption == "清空全部行内容")
            {
                if (Convert.ToString(Tag) == "dgvMain") DgvHelper.CleanAllRow(dgvMain);
                else DgvHelper.CleanAllRow(dgvDetail);
            }
            if (caption == "复制到下方单元格")
            {
                if (Convert.ToString(Tag) == "dgvMain") DgvHelper.CopyCurrCellToBelow(dgvMain);
                else DgvHelper.CopyCurrCellToBelow(dgvDetail);
            }
            // The three add-row items differ only in the count passed to DgvHelper.AddRows: 10, 50
            // or 100 blank rows.
            if (caption == "增加10行空行")
            {
                if (Convert.ToString(Tag) == "dgvMain") DgvHelper.AddRows(dgvMain, 10);
                else DgvHelper.AddRows(dgvDetail, 10);
            }
            if (caption == "增加50行空行")
            {
                if (Convert.ToString(Tag) == "dgvMain") DgvHelper.AddRows(dgvMain, 50);
                else DgvHelper.AddRows(dgvDetail, 50);
            }
            if (caption == "增加100行空行")
            {
                if (Convert.ToString(Tag) == "dgvMain") DgvHelper.AddRows(dgvMain, 100);
                else DgvHelper.AddRows(dgvDetail, 100);
            }
        }

    }
}
