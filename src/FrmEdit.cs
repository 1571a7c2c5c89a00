/*
 * Drives one receipt form that both opens new receipts and saves changes to an existing one. On
 * load it fills the lookups, the template menu and the detail grid, then wires the grid events.
 * While the user types in dgvDetail, dgvDetail_CellValueChanged works out each row's figures and
 * CalcTotalMoney adds them into the total boxes. dgvGoods pops up as a searchable goods list that
 * copies a goods row into the detail row. Saving copies the controls into the shared ReceiptMain,
 * ReceiptDetail, Goods and Customer members, builds one SQL text batch in fSQL and runs it through
 * DBHelper.Insert. The result goes into ALLHelper.IsSaveSuccess, which the preview, print and
 * template paths check before calling ReportHelper.PrintReport.
 */
using DevExpress.LookAndFeel;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using System.Data.SQLite;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;

namespace Avatar
{
    /// <summary>
    /// 开单界面
    /// </summary>
    public partial class FrmEdit : XtraForm
    {
        #region 字段

        /// <summary>
        /// SQL batch shared by btnAdd_Click and btnEdit_Click. Each save clears it first, so
        /// statements from an earlier save are never sent again.
        /// </summary>
        StringBuilder fSQL = new StringBuilder();

        /// <summary>
        /// Points at the most recently constructed form, so code outside this class can reach its
        /// public controls such as txtTotal, lblReceiptNo and dgvDetail.
        /// </summary>
        public static FrmEdit Instance;

        /// <summary>
        /// The goods lookup on the detail grid's editing text box. The grid reuses one box for every
        /// text cell, so the lookup is taken off before each cell edit and put back only for GoodsNo.
        /// </summary>
        EventHandler goodsNoTextChanged;

        #endregion

        #region 初始化

        /// <summary>
        /// Sets Instance before InitializeComponent, so the static reference already exists while
        /// the designer code runs and raises events.
        /// </summary>
        public FrmEdit()
        {
            Instance = this;
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. Helpers that set up columns run before rows are added, and
        /// pmTemplate is filled before the drop-down buttons are pointed at it.
        /// </summary>
        private void frmEdit_Load(object sender, EventArgs e)
        {
            CtrlHelper.SetLayoutControl(layoutControl1);

            //初始化下拉列表
            ReceiptHelper.InitStatus(cbbStatus);

            //初始化右键菜单-模板
            InitPopupTemplate();

            //客户号 下拉列表
            InitCustomerColumn();
            // Runs after InitCustomerColumn, so the lookup already has its columns and captions
            // when the customer rows are bound.
            InitCustomerData();

            /*明细列表*/

            //列宽改变
            dgvDetail.ColumnWidthChanged += new DataGridViewColumnEventHandler(dgvDetail_ColumnWidthChanged);

            //列移动
            dgvDetail.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(dgvDetail_ColumnDisplayIndexChanged);

            //编辑单元格
            dgvDetail.CellValueChanged += new DataGridViewCellEventHandler(dgvDetail_CellValueChanged);

            //单元格点击
            dgvDetail.CellClick += new DataGridViewCellEventHandler(dgvDetail_CellClick);

            //行号
            dgvDetail.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dgvDetail_RowPostPaint);

            //单元格
            dgvDetail.CellMouseUp += new DataGridViewCellMouseEventHandler(dgvDetail_CellMouseUp);
            // Mono raises no CellMouseUp on a column header, only ColumnHeaderMouseClick (row -1).
            if (Type.GetType("Mono.Runtime") != null)
                dgvDetail.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvDetail_CellMouseUp);

            //动态控件事件
            dgvDetail.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvDetail_EditingControlShowing);

            //快捷键
            dgvDetail.KeyDown += new KeyEventHandler(dgvDetail_KeyDown);


            /*货品列表*/

            //列宽改变
            dgvGoods.ColumnWidthChanged += new DataGridViewColumnEventHandler(dgvGoods_ColumnWidthChanged);

            //列移动
            dgvGoods.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(dgvGoods_ColumnDisplayIndexChanged);

            //单元格点击
            dgvGoods.CellClick += new DataGridViewCellEventHandler(dgvGoods_CellClick);

            //行号
            dgvGoods.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dgvGoods_RowPostPaint);

            //快捷键
            dgvGoods.KeyDown += new KeyEventHandler(dgvGoods_KeyDown);

            //右键
            dgvGoods.CellMouseUp += new DataGridViewCellMouseEventHandler(dgvGoods_CellMouseUp);
            // Same reason as for the detail grid: under Mono a right click on a header arrives
            // only as ColumnHeaderMouseClick with row index -1. That handler's RowIndex == -1
            // branch then shows the header menu.
            if (Type.GetType("Mono.Runtime") != null)
                dgvGoods.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvGoods_CellMouseUp);

            //右键菜单事件
            barBtnCleanSelected.ItemClick += new ItemClickEventHandler(popupMenuItem_ItemClick);
            // Both menu items share one handler, which tells them apart by the caption text set in
            // the designer.
            barBtnCleanAll.ItemClick += new ItemClickEventHandler(popupMenuItem_ItemClick);

            //日期框样式
            CtrlHelper.InitDateEditStyle(deReceiptDate);

            //初始化Dgv
            DgvHelper.InitColumn(dgvDetail, false, false);
            // DataGridView.Rows.Add throws if the grid has no columns, so this column setup must
            // run before dgvDetail.Rows.Add further down.
            DgvHelper.InitColumn(dgvGoods, false, false);

            //初始化CBox
            CBoxEditHelper.InitComboBoxEdit(new ComboBoxEdit[] { cbbApprove, cbbAccountant, cbbCashier }, "tb_User", "Username", false, -1);
            // Fills the remark list from tb_Remark. The Users table above feeds the approver,
            // accountant and cashier combos together.
            cbbMainRemark.InitComboBoxEdit("tb_Remark", false);
            // cbbPaytype is a checked combo, so a receipt can carry several pay types.
            // GetMainContent saves its Text as a single string.
            cbbPaytype.InitCheckedComboBoxEdit("tb_Paytype", "Content", false);

            //菜单管理器
            btnAdd_Preview.MenuManager = barManager1;
            // Each drop-down button needs a menu manager before it can show a BarManager popup as
            // its drop-down.
            btnAdd_Print.MenuManager = barManager1;
            btnEdit.MenuManager = barManager1;

            // All three drop-down buttons open the same template menu. Their ShowDropDownControl
            // handlers set ALLHelper.IsEdit and IsPreview first, and pmTemplate_ItemClick uses
            // those flags to decide between add or edit and between preview or print.
            btnAdd_Preview.DropDownControl = pmTemplate;
            btnAdd_Print.DropDownControl = pmTemplate;
            btnEdit.DropDownControl = pmTemplate;

            //初始化单据编号
            lblReceiptNo.Text = ReceiptNoHelper.GetReceiptNo();
            // Makes the template popup at least as wide as the preview button it drops from.
            pmTemplate.MinWidth = btnAdd_Preview.Width;

            //换行
            dgvDetail.Rows.Add(Setting.DetailRows);

            //时间更改
            timerReceiptDate.Enabled = IniHelper.GetBoolean("Main", "CanEditDate", false);
            // When the stored CanEditDate flag is true, the timer runs and the date box is
            // read-only, showing the current time each second. When it is false, the user can type
            // a date. itemReceiptDate_DoubleClick flips and saves this same flag.
            deReceiptDate.ReadOnly = timerReceiptDate.Enabled;
            if (timerReceiptDate.Enabled)
                itemReceiptDate.OptionsToolTip.ToolTip = "双击可更改日期";
            else
                itemReceiptDate.OptionsToolTip.ToolTip = "双击自动更新日期";

            //初始化翻译
            ReceiptHelper.InitTranslate(this);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. it's
            // becomes it''s. A null value stays null, and string concatenation then adds nothing,
            // so the stored literal is ''.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// 客户号 样式
        /// </summary>
        private void InitCustomerColumn()
        {
            // Column names and captions are matched by position, so both arrays must stay the same
            // length and in the same order.
            GLueHelper.InitColumn(cbbCustomerNo, new string[] { "CustomerNo", "CustomerName", "CustomerPhone", "CustomerAddress" },
                new string[] { "客户编号", "客户名称", "客户电话", "客户地址" }, true);
        }

        /// <summary>
        /// 绑定 客户号 数据
        /// </summary>
        public void InitCustomerData()
        {
            // Also called from btnAdd_Click and btnEdit_Click after a save, because
            // ReceiptHelper.AddCustomer may have added a customer row that the lookup must show.
            var sb = new StringBuilder();
            sb.Append(" select *            ");
            sb.Append(" from  tb_Customer   ");
            sb.Append(" order by CustomerNo ");

            // CustomerNo is passed as the key column. glueCustomerNo_EditValueChanged later reads
            // the other columns of the chosen row by name.
            GLueHelper.Bind(cbbCustomerNo, sb, "CustomerNo");
        }

        /// <summary>
        /// 初始化 右键菜单-模板
        /// </summary>
        public void InitPopupTemplate()
        {
            // Can be called again to rebuild the menu. Each call clears the existing links before
            // reading tb_Template.
            try
            {
                #region popupMenuTemplate
                // A fresh BarManager keeps the form's own bar items (barBtnCleanSelected,
                // barBtnCleanAll) out of pmTemplate.Manager. pmTemplate_ItemClick walks that
                // manager's Items and casts each entry to BarCheckItem.
                BarManager tempBarManager = new BarManager();
                pmTemplate.Manager = tempBarManager;
                pmTemplate.ItemLinks.Clear();

                var strSQL = new StringBuilder();
                strSQL.Append(" select *            ");
                strSQL.Append(" from   tb_Template  ");
                strSQL.Append(" order by Title      ");
                using (DataTable dt = DBHelper.GetDataTable(strSQL))
                {
                    // With no templates the menu stays empty, because its links were already
                    // cleared above.
                    if (dt.Rows.Count == 0)
                        return;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        BarCheckItem item = new BarCheckItem();
                        // The template Id string is kept in Tag. pmTemplate_ItemClick uses it in
                        // the WHERE clause that marks the default template.
                        item.Tag = dt.Rows[i]["Id"].ToString();
                        item.Caption = dt.Rows[i]["Title"].ToString();
                        // A NULL IsDefault shows the item unchecked. Otherwise Convert.ToBoolean
                        // reads the stored value, which pmTemplate_ItemClick writes as the text
                        // 'True' or 'False'.
                        if (Convert.IsDBNull(dt.Rows[i]["IsDefault"]))
                            item.Checked = false;
                        else
                            item.Checked = Convert.ToBoolean(dt.Rows[i]["IsDefault"]);
                        // A click on any template item does three things: it makes that template
                        // the default, saves the receipt and prints it.
                        item.ItemClick += new ItemClickEventHandler(pmTemplate_ItemClick);

                        pmTemplate.AddItem(item);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any database or conversion error is shown to the user. The items added before
                // the failure stay in the menu.
                MT.Error("FrmEdit.InitPopupTemplate: \n" + ex.Message);
            }
        }

        /// <summary>
        /// 选择菜单-模板
        /// </summary>
        private void pmTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unchecks every item and then checks the clicked one, so at most one template shows
            // as default.
            for (int i = 0; i < pmTemplate.Manager.Items.Count; i++)
            {
                (pmTemplate.Manager.Items[i] as BarCheckItem).Checked = false;
            }

            //设置默认模板
            (e.Item as BarCheckItem).Checked = true;
            // Two statements run in one batch: first every template is set to 'False', then only
            // the clicked Id is set to 'True'. The stored default therefore matches the check
            // marks.
            var strSQL = new StringBuilder();
            strSQL.Append(" update tb_Template     ");
            strSQL.Append(" set IsDefault ='False';");
            strSQL.Append(" update tb_Template     ");
            strSQL.Append(" set IsDefault ='True'  ");
            // Tag holds the template Id taken from tb_Template. A null Tag gives an empty literal,
            // which matches no row.
            strSQL.Append(" where Id      ='" + SqlText(e.Item.Tag?.ToString()) + "'");
            DBHelper.Update(strSQL);

            //保存、打印
            if (ALLHelper.IsEdit)
                btnEdit_Click(sender, e);
            else
                btnAdd_Click(sender, e);
            // The save method sets IsSaveSuccess. If it is false, for example because the total
            // was zero or the insert failed, nothing is printed.
            if (!ALLHelper.IsSaveSuccess)
                return;

            // Reset before printing, so a later path that skips the save cannot see a leftover
            // true and print again.
            ALLHelper.IsSaveSuccess = false;
            // PrintReport reads ALLHelper.IsPreview, which the drop-down handler set, to choose
            // between preview and direct print.
            ReportHelper.PrintReport();
        }

        /// <summary>
        /// 顯示 货品列表
        /// </summary>
        private void InitPopupGoods(string keyword = null)
        {
            // Read-only, single, full-row selection lets GetGoodsCurrRowValue read exactly one
            // goods row as the current row.
            dgvGoods.ReadOnly = true;
            dgvGoods.MultiSelect = false;
            dgvGoods.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // With no argument, as when the GoodsNo cell is clicked, the search text is the
            // current detail cell. From the TextChanged path it is the text being typed. Either
            // way it becomes a LIKE pattern, e.g. ab becomes '%ab%'.
            if (keyword == null)
                keyword = "'%" + SqlText(Convert.ToString(dgvDetail.CurrentCell.Value)) + "%'";
            else
                keyword = "'%" + SqlText(keyword) + "%'";

            var strSQL = new StringBuilder();
            strSQL.Append(" select *         ");
            strSQL.Append(" from  tb_Goods ");
            // An empty search gives the pattern '%%'. The WHERE clause is then left out and every
            // goods row is listed.
            if (keyword.Trim() != "'%%'")   //有结果才进行搜索
            {
                // Matches the text anywhere in the goods number, name, spec or version.
                strSQL.Append(" where GoodsNo   like " + keyword);
                strSQL.Append(" or    GoodsName like " + keyword);
                strSQL.Append(" or    GoodsSpec like " + keyword);
                strSQL.Append(" or    GoodsVer  like " + keyword);
            }
            strSQL.Append(" order by GoodsNo ");

            // Rebinding replaces the whole popup list on every call, including once per keystroke
            // from the GoodsNo editor.
            DgvHelper.Bind(dgvGoods, strSQL);
        }

        /// <summary>
        /// Copies name, phone and address from the chosen customer row into the editable boxes.
        /// These boxes, not the lookup row, are what GetMainContent saves.
        /// </summary>
        private void glueCustomerNo_EditValueChanged(object sender, EventArgs e)
        {
            txtCustomerName.Text = GLueHelper.GetCellValue(sender, "CustomerName");
            txtCustomerPhone.Text = GLueHelper.GetCellValue(sender, "CustomerPhone");
            txtCustomerAddress.Text = GLueHelper.GetCellValue(sender, "CustomerAddress");
        }

        /// <summary>
        /// 清空输入的内容（保留备注）
        /// </summary>
        private void CleanContent()
        {
            // Clears the detail rows, the customer fields and the four money boxes. Staff, pay
            // type, remark, status and date are kept for the next receipt.
            DgvHelper.CleanAllRow(dgvDetail);

            //主单
            cbbCustomerNo.Text = "";
            txtCustomerName.Text = "";
            txtCustomerPhone.Text = "";
            txtCustomerAddress.Text = "";
            // The money boxes are reset to "0", not left empty. GetMainContent parses txtTotal
            // without the "0" prefix used for the other boxes, so an empty total would throw.
            txtTotal.Text = "0";
            txtActualTotal.Text = "0";
            txtPrepay.Text = "0";
            txtUnpay.Text = "0";
        }

        /// <summary>
        /// 计算合计金额
        /// </summary>
        private void CalcTotalMoney()
        {
            // Both totals start at zero and are rebuilt from every grid row. Example: SubTotal 100
            // and 50 with ActualSubTotal 90 and 50 gives Total 150 and ActualTotal 140.
            ReceiptMain.Total = 0;
            ReceiptMain.ActualTotal = 0;
            // Walks every row, blank ones included. The values for each row are read through
            // DgvHelper.GetDecimal.
            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                //合计金额
                ReceiptDetail.SubTotal = DgvHelper.GetDecimal(dgvDetail, i, "SubTotal");
                ReceiptMain.Total += ReceiptDetail.SubTotal;

                //合计实收
                ReceiptDetail.ActualSubTotal = DgvHelper.GetDecimal(dgvDetail, i, "ActualSubTotal");
                ReceiptMain.ActualTotal += ReceiptDetail.ActualSubTotal;
            }
            // The sums are written back as text. GetMainContent parses these boxes again instead
            // of reusing the sums.
            txtTotal.Text = ReceiptMain.Total.ToString();
            txtActualTotal.Text = ReceiptMain.ActualTotal.ToString();

            //尾款金额
            ReceiptMain.Prepay = Convert.ToDecimal("0" + txtPrepay.Text);   //订金金额
            // Prefixing "0" turns empty text into 0 and "30" into 30. Text such as "-5" becomes
            // "0-5", which makes Convert.ToDecimal throw. With a zero deposit the balance box is
            // simply set to "0".
            if (ReceiptMain.Prepay == 0)   //订金是 0 
            {
                txtUnpay.Text = "0";
            }
            else  //订金不是 0 
            {
                // Balance = actual total minus deposit. With ActualTotal 140 and Prepay 30, Unpay
                // is 110. A deposit larger than the actual total gives a negative balance.
                ReceiptMain.Unpay = ReceiptMain.ActualTotal - ReceiptMain.Prepay;   //尾款金额=实收-订金
                txtUnpay.Text = ReceiptMain.Unpay.ToString();
            }
        }

        /// <summary>
        /// 获取 主单 内容
        /// </summary>
        private bool GetMainContent()
        {
            // Copies every header field from the controls into the shared ReceiptMain and Customer
            // members. It returns false, with a message shown, when the total is not positive or
            // when any parse or helper call throws.
            try
            {
                //开单日期
                lblReceiptNo.Text = ReceiptNoHelper.GetReceiptNo();
                ReceiptMain.ReceiptNo = lblReceiptNo.Text;
                // Dates are stored as text in this fixed format. ShowReceipt turns them back into
                // dates with Convert.ToDateTime.
                ReceiptMain.ReceiptDate = deReceiptDate.DateTime.ToString("yyyy-MM-dd HH:mm:ss");

                //客户信息
                Customer.CustomerNo = cbbCustomerNo.Text;
                Customer.CustomerName = txtCustomerName.Text;
                Customer.CustomerPhone = txtCustomerPhone.Text;
                Customer.CustomerAddress = txtCustomerAddress.Text;

                //经手人信息
                ReceiptMain.Approve = cbbApprove.Text;
                ReceiptMain.Accountant = cbbAccountant.Text;
                ReceiptMain.Cashier = cbbCashier.Text;

                //建档人信息
                ReceiptMain.Creator = CurrentUser.Username;
                // Set on every call, but EditReceiptMain does not write Creator or CreateDate, so
                // an edit keeps the creator and date stored when the receipt was opened.
                ReceiptMain.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                //结算方式、收据备注
                ReceiptMain.Paytype = cbbPaytype.Text;
                ReceiptMain.MainRemark = cbbMainRemark.Text;

                //合计金额
                ReceiptMain.Total = Convert.ToDecimal(txtTotal.Text);
                // A receipt with a zero or negative total is rejected here before any SQL is
                // built. The message tells the user that the total comes from the detail rows.
                if (ReceiptMain.Total <= 0)
                {
                    MT.Error("合计金额不能小于或等于 0 ，\n\n 填写下面的单据明细会自动计算出合计金额！");
                    return false;
                }
                // The total is also kept in the text form produced by RMBHelper.MoneyToCHS, for
                // its own column.
                ReceiptMain.TotalBig = RMBHelper.MoneyToCHS(ReceiptMain.Total);
                // Fifteen position-indexed values come from StringHelper.GetDigitOfNumber, one per
                // column. The suffix n takes position n+3 (Total12 takes 15, Total1 takes 4), and
                // _1, _2, _3 take 3, 2, 1. ActualTotal, Prepay, Unpay and the detail SubTotals use
                // the same mapping.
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

                //合计实收
                ReceiptMain.ActualTotal = Convert.ToDecimal("0" + txtActualTotal.Text);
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

                //订金金额
                ReceiptMain.Prepay = Convert.ToDecimal("0" + txtPrepay.Text);   //订金金额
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

                //尾款金额
                ReceiptMain.Unpay = Convert.ToDecimal("0" + txtUnpay.Text);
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

                //状态
                ReceiptMain.Status = cbbStatus.Text;

                //数据修改信息
                ReceiptMain.DataLastEditor = CurrentUser.Username;
                // Only EditReceiptMain writes these two values, together with the DataEditCount
                // increment.
                ReceiptMain.DataLastEditTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Returning true means every ReceiptMain and Customer field the SQL builders read
                // has been refreshed from the form.
                return true;
            }
            catch (Exception ex)
            {
                // The exception text is shown with the method name. Callers then set IsSaveSuccess
                // false and stop.
                MT.Error("FrmEdit.GetMainContent: \n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 数据库插入 收据抬头
        /// </summary>
        public StringBuilder AddReceiptMain()
        {
            // Builds a single INSERT whose column list and value list must stay in the same order.
            // Any column added here needs its value appended at the matching place below. The
            // statement ends in ';' so that more statements can follow it in fSQL.
            var strSQL = new StringBuilder();
            strSQL.Append(" insert into tb_ReceiptMain ( ");
            strSQL.Append(" Id,              ");
            strSQL.Append(" ReceiptNo,       ");
            strSQL.Append(" ReceiptDate,     ");
            strSQL.Append(" CustomerNo,      ");
            strSQL.Append(" CustomerName,    ");
            strSQL.Append(" CustomerPhone,   ");
            strSQL.Append(" CustomerAddress, ");
            strSQL.Append(" Approve,         ");
            strSQL.Append(" Accountant,      ");
            strSQL.Append(" Cashier,         ");
            strSQL.Append(" Creator,         ");
            strSQL.Append(" CreateDate,      ");
            strSQL.Append(" Paytype,         ");
            strSQL.Append(" MainRemark,      ");
            strSQL.Append(" Total,           ");
            strSQL.Append(" TotalBig,        ");
            strSQL.Append(" Total12,         ");
            strSQL.Append(" Total11,         ");
            strSQL.Append(" Total10,         ");
            strSQL.Append(" Total9,          ");
            strSQL.Append(" Total8,          ");
            strSQL.Append(" Total7,          ");
            strSQL.Append(" Total6,          ");
            strSQL.Append(" Total5,          ");
            strSQL.Append(" Total4,          ");
            strSQL.Append(" Total3,          ");
            strSQL.Append(" Total2,          ");
            strSQL.Append(" Total1,          ");
            strSQL.Append(" Total_1,         ");
            strSQL.Append(" Total_2,         ");
            strSQL.Append(" Total_3,         ");
            strSQL.Append(" ActualTotal,     ");
            strSQL.Append(" ActualTotalBig,  ");
            strSQL.Append(" ActualTotal12,   ");
            strSQL.Append(" ActualTotal11,   ");
            strSQL.Append(" ActualTotal10,   ");
            strSQL.Append(" ActualTotal9,    ");
            strSQL.Append(" ActualTotal8,    ");
            strSQL.Append(" ActualTotal7,    ");
            strSQL.Append(" ActualTotal6,    ");
            strSQL.Append(" ActualTotal5,    ");
            strSQL.Append(" ActualTotal4,    ");
            strSQL.Append(" ActualTotal3,    ");
            strSQL.Append(" ActualTotal2,    ");
            strSQL.Append(" ActualTotal1,    ");
            strSQL.Append(" ActualTotal_1,   ");
            strSQL.Append(" ActualTotal_2,   ");
            strSQL.Append(" ActualTotal_3,   ");
            strSQL.Append(" Prepay,     ");
            strSQL.Append(" PrepayBig,  ");
            strSQL.Append(" Prepay12,   ");
            strSQL.Append(" Prepay11,   ");
            strSQL.Append(" Prepay10,   ");
            strSQL.Append(" Prepay9,    ");
            strSQL.Append(" Prepay8,    ");
            strSQL.Append(" Prepay7,    ");
            strSQL.Append(" Prepay6,    ");
            strSQL.Append(" Prepay5,    ");
            strSQL.Append(" Prepay4,    ");
            strSQL.Append(" Prepay3,    ");
            strSQL.Append(" Prepay2,    ");
            strSQL.Append(" Prepay1,    ");
            strSQL.Append(" Prepay_1,   ");
            strSQL.Append(" Prepay_2,   ");
            strSQL.Append(" Prepay_3,   ");
            strSQL.Append(" Unpay,     ");
            strSQL.Append(" UnpayBig,  ");
            strSQL.Append(" Unpay12,   ");
            strSQL.Append(" Unpay11,   ");
            strSQL.Append(" Unpay10,   ");
            strSQL.Append(" Unpay9,    ");
            strSQL.Append(" Unpay8,    ");
            strSQL.Append(" Unpay7,    ");
            strSQL.Append(" Unpay6,    ");
            strSQL.Append(" Unpay5,    ");
            strSQL.Append(" Unpay4,    ");
            strSQL.Append(" Unpay3,    ");
            strSQL.Append(" Unpay2,    ");
            strSQL.Append(" Unpay1,    ");
            strSQL.Append(" Unpay_1,   ");
            strSQL.Append(" Unpay_2,   ");
            strSQL.Append(" Unpay_3,   ");
            strSQL.Append(" Status           ");
            strSQL.Append(" ) values (       ");
            // Id is written without quotes, so it must be a value SQL accepts bare. Each value
            // after it is followed by "','", which closes one literal and opens the next. The last
            // value closes with "');".
            strSQL.Append(ReceiptMain.Id + ",'");
            strSQL.Append(SqlText(ReceiptMain.ReceiptNo) + "','");
            strSQL.Append(SqlText(ReceiptMain.ReceiptDate) + "','");
            strSQL.Append(SqlText(Customer.CustomerNo) + "','");
            strSQL.Append(SqlText(Customer.CustomerName) + "','");
            strSQL.Append(SqlText(Customer.CustomerPhone) + "','");
            strSQL.Append(SqlText(Customer.CustomerAddress) + "','");
            strSQL.Append(SqlText(ReceiptMain.Approve) + "','");
            strSQL.Append(SqlText(ReceiptMain.Accountant) + "','");
            strSQL.Append(SqlText(ReceiptMain.Cashier) + "','");
            strSQL.Append(SqlText(ReceiptMain.Creator) + "','");
            strSQL.Append(SqlText(ReceiptMain.CreateDate) + "','");
            strSQL.Append(SqlText(ReceiptMain.Paytype) + "','");
            strSQL.Append(SqlText(ReceiptMain.MainRemark) + "','");
            // Numbers are written with decimal.ToString() inside quotes. Free-text fields go
            // through SqlText, while the generated digit and Big fields are appended as they are.
            strSQL.Append(ReceiptMain.Total.ToString() + "','");
            strSQL.Append(ReceiptMain.TotalBig + "','");
            strSQL.Append(ReceiptMain.Total12 + "','");
            strSQL.Append(ReceiptMain.Total11 + "','");
            strSQL.Append(ReceiptMain.Total10 + "','");
            strSQL.Append(ReceiptMain.Total9 + "','");
            strSQL.Append(ReceiptMain.Total8 + "','");
            strSQL.Append(ReceiptMain.Total7 + "','");
            strSQL.Append(ReceiptMain.Total6 + "','");
            strSQL.Append(ReceiptMain.Total5 + "','");
            strSQL.Append(ReceiptMain.Total4 + "','");
            strSQL.Append(ReceiptMain.Total3 + "','");
            strSQL.Append(ReceiptMain.Total2 + "','");
            strSQL.Append(ReceiptMain.Total1 + "','");
            strSQL.Append(ReceiptMain.Total_1 + "','");
            strSQL.Append(ReceiptMain.Total_2 + "','");
            strSQL.Append(ReceiptMain.Total_3 + "','");
            strSQL.Append(ReceiptMain.ActualTotal.ToString() + "','");
            strSQL.Append(ReceiptMain.ActualTotalBig + "','");
            strSQL.Append(ReceiptMain.ActualTotal12 + "','");
            strSQL.Append(ReceiptMain.ActualTotal11 + "','");
            strSQL.Append(ReceiptMain.ActualTotal10 + "','");
            strSQL.Append(ReceiptMain.ActualTotal9 + "','");
            strSQL.Append(ReceiptMain.ActualTotal8 + "','");
            strSQL.Append(ReceiptMain.ActualTotal7 + "','");
            strSQL.Append(ReceiptMain.ActualTotal6 + "','");
            strSQL.Append(ReceiptMain.ActualTotal5 + "','");
            strSQL.Append(ReceiptMain.ActualTotal4 + "','");
            strSQL.Append(ReceiptMain.ActualTotal3 + "','");
            strSQL.Append(ReceiptMain.ActualTotal2 + "','");
            strSQL.Append(ReceiptMain.ActualTotal1 + "','");
            strSQL.Append(ReceiptMain.ActualTotal_1 + "','");
            strSQL.Append(ReceiptMain.ActualTotal_2 + "','");
            strSQL.Append(ReceiptMain.ActualTotal_3 + "','");
            strSQL.Append(ReceiptMain.Prepay.ToString() + "','");
            strSQL.Append(ReceiptMain.PrepayBig + "','");
            strSQL.Append(ReceiptMain.Prepay12 + "','");
            strSQL.Append(ReceiptMain.Prepay11 + "','");
            strSQL.Append(ReceiptMain.Prepay10 + "','");
            strSQL.Append(ReceiptMain.Prepay9 + "','");
            strSQL.Append(ReceiptMain.Prepay8 + "','");
            strSQL.Append(ReceiptMain.Prepay7 + "','");
            strSQL.Append(ReceiptMain.Prepay6 + "','");
            strSQL.Append(ReceiptMain.Prepay5 + "','");
            strSQL.Append(ReceiptMain.Prepay4 + "','");
            strSQL.Append(ReceiptMain.Prepay3 + "','");
            strSQL.Append(ReceiptMain.Prepay2 + "','");
            strSQL.Append(ReceiptMain.Prepay1 + "','");
            strSQL.Append(ReceiptMain.Prepay_1 + "','");
            strSQL.Append(ReceiptMain.Prepay_2 + "','");
            strSQL.Append(ReceiptMain.Prepay_3 + "','");
            strSQL.Append(ReceiptMain.Unpay.ToString() + "','");
            strSQL.Append(ReceiptMain.UnpayBig + "','");
            strSQL.Append(ReceiptMain.Unpay12 + "','");
            strSQL.Append(ReceiptMain.Unpay11 + "','");
            strSQL.Append(ReceiptMain.Unpay10 + "','");
            strSQL.Append(ReceiptMain.Unpay9 + "','");
            strSQL.Append(ReceiptMain.Unpay8 + "','");
            strSQL.Append(ReceiptMain.Unpay7 + "','");
            strSQL.Append(ReceiptMain.Unpay6 + "','");
            strSQL.Append(ReceiptMain.Unpay5 + "','");
            strSQL.Append(ReceiptMain.Unpay4 + "','");
            strSQL.Append(ReceiptMain.Unpay3 + "','");
            strSQL.Append(ReceiptMain.Unpay2 + "','");
            strSQL.Append(ReceiptMain.Unpay1 + "','");
            strSQL.Append(ReceiptMain.Unpay_1 + "','");
            strSQL.Append(ReceiptMain.Unpay_2 + "','");
            strSQL.Append(ReceiptMain.Unpay_3 + "','");
            // Status is the last value and closes both the literal and the statement.
            strSQL.Append(SqlText(ReceiptMain.Status) + "');");

            return strSQL;
        }

        /// <summary>
        /// 数据库更新 抬头
        /// </summary>
        string EditReceiptMain()
        {
            // Updates the header row with the same Id. ReceiptNo, Creator, CreateDate and Status
            // are left out, so an edit never changes them. It returns a string, which fSQL.Append
            // accepts the same way as a StringBuilder.
            var strSQL = new StringBuilder();
            strSQL.Append(" update tb_ReceiptMain set ");

            strSQL.Append(" ReceiptDate      ='" + SqlText(ReceiptMain.ReceiptDate) + "',");

            strSQL.Append(" CustomerNo       ='" + SqlText(Customer.CustomerNo) + "',");
            strSQL.Append(" CustomerName     ='" + SqlText(Customer.CustomerName) + "',");
            strSQL.Append(" CustomerPhone    ='" + SqlText(Customer.CustomerPhone) + "',");
            strSQL.Append(" CustomerAddress  ='" + SqlText(Customer.CustomerAddress) + "',");

            strSQL.Append(" Approve          ='" + SqlText(ReceiptMain.Approve) + "',");
            strSQL.Append(" Accountant       ='" + SqlText(ReceiptMain.Accountant) + "',");
            strSQL.Append(" Cashier          ='" + SqlText(ReceiptMain.Cashier) + "',");

            strSQL.Append(" Paytype          ='" + SqlText(ReceiptMain.Paytype) + "',");
            strSQL.Append(" MainRemark       ='" + SqlText(ReceiptMain.MainRemark) + "',");

            strSQL.Append(" Total            ='" + ReceiptMain.Total.ToString() + "',");
            strSQL.Append(" TotalBig         ='" + ReceiptMain.TotalBig + "',");
            strSQL.Append(" Total12          ='" + ReceiptMain.Total12 + "',");
            strSQL.Append(" Total11          ='" + ReceiptMain.Total11 + "',");
            strSQL.Append(" Total10          ='" + ReceiptMain.Total10 + "',");
            strSQL.Append(" Total9           ='" + ReceiptMain.Total9 + "',");
            strSQL.Append(" Total8           ='" + ReceiptMain.Total8 + "',");
            strSQL.Append(" Total7           ='" + ReceiptMain.Total7 + "',");
            strSQL.Append(" Total6           ='" + ReceiptMain.Total6 + "',");
            strSQL.Append(" Total5           ='" + ReceiptMain.Total5 + "',");
            strSQL.Append(" Total4           ='" + ReceiptMain.Total4 + "',");
            strSQL.Append(" Total3           ='" + ReceiptMain.Total3 + "',");
            strSQL.Append(" Total2           ='" + ReceiptMain.Total2 + "',");
            strSQL.Append(" Total1           ='" + ReceiptMain.Total1 + "',");
            strSQL.Append(" Total_1          ='" + ReceiptMain.Total_1 + "',");
            strSQL.Append(" Total_2          ='" + ReceiptMain.Total_2 + "',");
            strSQL.Append(" Total_3          ='" + ReceiptMain.Total_3 + "',");

            strSQL.Append(" ActualTotal      ='" + ReceiptMain.ActualTotal.ToString() + "',");
            strSQL.Append(" ActualTotalBig   ='" + ReceiptMain.ActualTotalBig + "',");
            strSQL.Append(" ActualTotal12    ='" + ReceiptMain.ActualTotal12 + "',");
            strSQL.Append(" ActualTotal11    ='" + ReceiptMain.ActualTotal11 + "',");
            strSQL.Append(" ActualTotal10    ='" + ReceiptMain.ActualTotal10 + "',");
            strSQL.Append(" ActualTotal9     ='" + ReceiptMain.ActualTotal9 + "',");
            strSQL.Append(" ActualTotal8     ='" + ReceiptMain.ActualTotal8 + "',");
            strSQL.Append(" ActualTotal7     ='" + ReceiptMain.ActualTotal7 + "',");
            strSQL.Append(" ActualTotal6     ='" + ReceiptMain.ActualTotal6 + "',");
            strSQL.Append(" ActualTotal5     ='" + ReceiptMain.ActualTotal5 + "',");
            strSQL.Append(" ActualTotal4     ='" + ReceiptMain.ActualTotal4 + "',");
            strSQL.Append(" ActualTotal3     ='" + ReceiptMain.ActualTotal3 + "',");
            strSQL.Append(" ActualTotal2     ='" + ReceiptMain.ActualTotal2 + "',");
            strSQL.Append(" ActualTotal1     ='" + ReceiptMain.ActualTotal1 + "',");
            strSQL.Append(" ActualTotal_1    ='" + ReceiptMain.ActualTotal_1 + "',");
            strSQL.Append(" ActualTotal_2    ='" + ReceiptMain.ActualTotal_2 + "',");
            strSQL.Append(" ActualTotal_3    ='" + ReceiptMain.ActualTotal_3 + "',");

            strSQL.Append(" Prepay      ='" + ReceiptMain.Prepay.ToString() + "',");
            strSQL.Append(" PrepayBig   ='" + ReceiptMain.PrepayBig + "',");
            strSQL.Append(" Prepay12    ='" + ReceiptMain.Prepay12 + "',");
            strSQL.Append(" Prepay11    ='" + ReceiptMain.Prepay11 + "',");
            strSQL.Append(" Prepay10    ='" + ReceiptMain.Prepay10 + "',");
            strSQL.Append(" Prepay9     ='" + ReceiptMain.Prepay9 + "',");
            strSQL.Append(" Prepay8     ='" + ReceiptMain.Prepay8 + "',");
            strSQL.Append(" Prepay7     ='" + ReceiptMain.Prepay7 + "',");
            strSQL.Append(" Prepay6     ='" + ReceiptMain.Prepay6 + "',");
            strSQL.Append(" Prepay5     ='" + ReceiptMain.Prepay5 + "',");
            strSQL.Append(" Prepay4     ='" + ReceiptMain.Prepay4 + "',");
            strSQL.Append(" Prepay3     ='" + ReceiptMain.Prepay3 + "',");
            strSQL.Append(" Prepay2     ='" + ReceiptMain.Prepay2 + "',");
            strSQL.Append(" Prepay1     ='" + ReceiptMain.Prepay1 + "',");
            strSQL.Append(" Prepay_1    ='" + ReceiptMain.Prepay_1 + "',");
            strSQL.Append(" Prepay_2    ='" + ReceiptMain.Prepay_2 + "',");
            strSQL.Append(" Prepay_3    ='" + ReceiptMain.Prepay_3 + "',");

            strSQL.Append(" Unpay      ='" + ReceiptMain.Unpay.ToString() + "',");
            strSQL.Append(" UnpayBig   ='" + ReceiptMain.UnpayBig + "',");
            strSQL.Append(" Unpay12    ='" + ReceiptMain.Unpay12 + "',");
            strSQL.Append(" Unpay11    ='" + ReceiptMain.Unpay11 + "',");
            strSQL.Append(" Unpay10    ='" + ReceiptMain.Unpay10 + "',");
            strSQL.Append(" Unpay9     ='" + ReceiptMain.Unpay9 + "',");
            strSQL.Append(" Unpay8     ='" + ReceiptMain.Unpay8 + "',");
            strSQL.Append(" Unpay7     ='" + ReceiptMain.Unpay7 + "',");
            strSQL.Append(" Unpay6     ='" + ReceiptMain.Unpay6 + "',");
            strSQL.Append(" Unpay5     ='" + ReceiptMain.Unpay5 + "',");
            strSQL.Append(" Unpay4     ='" + ReceiptMain.Unpay4 + "',");
            strSQL.Append(" Unpay3     ='" + ReceiptMain.Unpay3 + "',");
            strSQL.Append(" Unpay2     ='" + ReceiptMain.Unpay2 + "',");
            strSQL.Append(" Unpay1     ='" + ReceiptMain.Unpay1 + "',");
            strSQL.Append(" Unpay_1    ='" + ReceiptMain.Unpay_1 + "',");
            strSQL.Append(" Unpay_2    ='" + ReceiptMain.Unpay_2 + "',");
            strSQL.Append(" Unpay_3    ='" + ReceiptMain.Unpay_3 + "',");

            // The database does the increment, so each successful edit adds exactly one to the
            // stored count.
            strSQL.Append(" DataEditCount    = DataEditCount + 1,");
            strSQL.Append(" DataLastEditor   ='" + SqlText(ReceiptMain.DataLastEditor) + "',");
            strSQL.Append(" DataLastEditTime ='" + SqlText(ReceiptMain.DataLastEditTime) + "'");

            // The row is matched by ReceiptMain.Id, which btnEdit_Click takes from btnEdit.Tag
            // before this runs.
            strSQL.Append(" where Id         =" + ReceiptMain.Id + ";");

            return strSQL.ToString();
        }

        /// <summary>
        /// 数据库插入 收据明细
        /// </summary>
        StringBuilder AddReceiptDetail()
        {
            // Appends one INSERT per filled grid row, all carrying the header's Id, so a receipt's
            // detail rows share its Id. Index is numbered again from 1 over the kept rows only: if
            // rows 0 and 2 are filled and row 1 is blank, they are stored as Index 1 and 2.
            var strSQL = new StringBuilder();
            ReceiptDetail.Index = 0;
            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                Goods.GoodsNo = DgvHelper.GetString(dgvDetail, i, "GoodsNo");
                Goods.GoodsName = DgvHelper.GetString(dgvDetail, i, "GoodsName");

                // A row with neither goods number nor name is skipped. Joining two null strings
                // gives an empty string, so null and empty cells are treated alike.
                if (string.IsNullOrEmpty(Goods.GoodsNo + Goods.GoodsName))
                {
                    continue;
                }

                // Counted only after the skip, so Index has no gaps and ShowReceipt can restore
                // the rows in order.
                ReceiptDetail.Index++;

                Goods.GoodsSpec = DgvHelper.GetString(dgvDetail, i, "GoodsSpec");
                Goods.GoodsVer= DgvHelper.GetString(dgvDetail, i, "GoodsVer");
                Goods.GoodsUnit = DgvHelper.GetString(dgvDetail, i, "GoodsUnit");
                Goods.GoodsPrice = DgvHelper.GetDecimal(dgvDetail, i, "GoodsPrice");
                Goods.Discount = DgvHelper.GetDecimal(dgvDetail, i, "Discount");
                Goods.DiscountPrice = DgvHelper.GetDecimal(dgvDetail, i, "DiscountPrice");
                Goods.Enterprise = DgvHelper.GetString(dgvDetail, i, "Enterprise");
                Goods.DetailRemark = DgvHelper.GetString(dgvDetail, i, "DetailRemark");

                ReceiptDetail.Num = DgvHelper.GetDecimal(dgvDetail, i, "Num");
                // The quantity is read a second time and stored in the form RMBHelper.NumberToCHS
                // returns, for the NumBig column.
                ReceiptDetail.NumBig = RMBHelper.NumberToCHS(DgvHelper.GetDecimal(dgvDetail, i, "Num"));

                // SubTotal and ActualSubTotal get the same fifteen-position digit split as the
                // header totals.
                ReceiptDetail.SubTotal = DgvHelper.GetDecimal(dgvDetail, i, "SubTotal");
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

                ReceiptDetail.ActualSubTotal = DgvHelper.GetDecimal(dgvDetail, i, "ActualSubTotal");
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

                // A full statement is appended for each row, so the result holds as many INSERTs
                // as there are filled rows, or none at all.
                strSQL.Append(" insert into tb_ReceiptDetail ( ");
                strSQL.Append(" Id,              ");
                // Index is a keyword in SQLite, so the column name is wrapped in brackets here and
                // in ShowReceipt's ORDER BY.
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
                // The header's Id, unquoted, links each detail row to its receipt.
                // ReceiptHelper.DeleteReceiptDetailForEdit is called before this in btnEdit_Click.
                strSQL.Append(ReceiptMain.Id + ",'");
                strSQL.Append(ReceiptDetail.Index.ToString() + "','");
                strSQL.Append(SqlText(Goods.GoodsNo) + "','");
                strSQL.Append(SqlText(Goods.GoodsName) + "','");
                strSQL.Append(SqlText(Goods.GoodsSpec) + "','");
                strSQL.Append(SqlText(Goods.GoodsVer) + "','");
                strSQL.Append(SqlText(Goods.GoodsUnit) + "','");
                strSQL.Append(Goods.GoodsPrice.ToString() + "','");
                strSQL.Append(Goods.Discount.ToString() + "','");
                strSQL.Append(Goods.DiscountPrice.ToString() + "','");
                strSQL.Append(SqlText(Goods.Enterprise) + "','");
                strSQL.Append(SqlText(Goods.DetailRemark) + "','");
                strSQL.Append(ReceiptDetail.Num.ToString() + "','");
                strSQL.Append(ReceiptDetail.NumBig + "','");
                strSQL.Append(ReceiptDetail.SubTotal.ToString() + "','");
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
                strSQL.Append(ReceiptDetail.ActualSubTotal.ToString() + "','");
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

                // When goods auto-saving is on, ReceiptHelper.AddGoods is appended right after
                // each row's INSERT, while Goods still holds that row's values.
                if (Setting.IsAutoSaveGoods)
                    strSQL.Append(ReceiptHelper.AddGoods());
            }

            return strSQL;
        }

        /// <summary>
        /// 开始编辑
        /// </summary>
        public void BeginEdit()
        {
            //修改窗口进来
            FrmMain.Instance.ChangeActiveTab(true);
            // While the form is in edit mode, the receipt number and status are locked.
            // btnEdit.Enabled is the mark that btnAdd_Click checks to leave edit mode.
            lblReceiptNo.Enabled = false;
            cbbStatus.Enabled = false;
            btnEdit.Enabled = true;

            //清空
            CleanContent();
            DgvHelper.CleanAllRow(dgvDetail);
        }

        /// <summary>
        /// 结束编辑
        /// </summary>
        public void EndEdit()
        {
            //开单窗口进来
            FrmMain.Instance.ChangeActiveTab(false);
            // Reverses BeginEdit: the number and status can change again, btnEdit is disabled and
            // the form clears for a new receipt.
            cbbStatus.Enabled = true;
            lblReceiptNo.Enabled = true;
            btnEdit.Enabled = false;

            //清空
            CleanContent();   //清空输入的内容（保留备注）
            DgvHelper.CleanAllRow(dgvDetail);   //清空 收据明细
        }

        /// <summary>
        /// 进入修改状态
        /// </summary>
        public void ShowReceipt()
        {
            // Loads the receipt whose Id is in ReceiptMain.Id into the form. With no Id, or no
            // matching header row, the form is left as it was.
            if (ReceiptMain.Id == null)
                return;

            //-----绑定 收据抬头-----
            var strSQL = new StringBuilder();
            strSQL.Append(" select *              ");
            strSQL.Append(" from   tb_ReceiptMain ");
            // Id is matched unquoted, the same way the insert and update statements write it.
            strSQL.Append(" where  Id =" + ReceiptMain.Id);
            using (DataTable dt = DBHelper.GetDataTable(strSQL))
            {
                if (dt.Rows.Count == 0)
                    return;

                // This fills the receipt number box, but GetMainContent fetches a fresh number on
                // save, and the edit UPDATE does not write ReceiptNo.
                lblReceiptNo.Text = dt.Rows[0]["ReceiptNo"].ToString();
                // Reads back the "yyyy-MM-dd HH:mm:ss" text stored by GetMainContent.
                deReceiptDate.DateTime = Convert.ToDateTime(dt.Rows[0]["ReceiptDate"]);

                cbbCustomerNo.Text = dt.Rows[0]["CustomerNo"].ToString();
                txtCustomerName.Text = dt.Rows[0]["CustomerName"].ToString();
                txtCustomerPhone.Text = dt.Rows[0]["CustomerPhone"].ToString();
                txtCustomerAddress.Text = dt.Rows[0]["CustomerAddress"].ToString();

                cbbApprove.Text = dt.Rows[0]["Approve"].ToString();
                cbbAccountant.Text = dt.Rows[0]["Accountant"].ToString();
                cbbCashier.Text = dt.Rows[0]["Cashier"].ToString();

                cbbPaytype.Text = dt.Rows[0]["Paytype"].ToString();
                cbbMainRemark.Text = dt.Rows[0]["MainRemark"].ToString();

                // The stored totals are shown as they were saved. Cell writes below may start
                // dgvDetail_CellValueChanged, which runs CalcTotalMoney and replaces them.
                txtTotal.Text = dt.Rows[0]["Total"].ToString();
                txtActualTotal.Text = dt.Rows[0]["ActualTotal"].ToString();
                txtPrepay.Text = dt.Rows[0]["Prepay"].ToString();
                txtUnpay.Text = dt.Rows[0]["Unpay"].ToString();

                cbbStatus.Text = dt.Rows[0]["Status"].ToString();
            }

            //-----绑定 收据明细-----
            strSQL.Clear();
            strSQL.Append(" select * ");
            strSQL.Append(" from   tb_ReceiptDetail ");
            strSQL.Append(" where  Id =" + ReceiptMain.Id);
            // Sorting by the stored Index puts the rows back in the order AddReceiptDetail
            // numbered them.
            strSQL.Append(" order  by [Index] asc  ");

            using (DataTable dt = DBHelper.GetDataTable(strSQL))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Detail records are written into existing grid rows by position. The grid
                    // must already have at least as many rows as records (Setting.DetailRows at
                    // load), or Rows[i] throws. Each write can raise dgvDetail_CellValueChanged
                    // and recompute that row's figures.
                    dgvDetail.Rows[i].Cells["GoodsNo"].Value = dt.Rows[i]["GoodsNo"].ToString();
                    dgvDetail.Rows[i].Cells["GoodsName"].Value = dt.Rows[i]["GoodsName"].ToString();
                    dgvDetail.Rows[i].Cells["GoodsSpec"].Value = dt.Rows[i]["GoodsSpec"].ToString();
                    dgvDetail.Rows[i].Cells["GoodsVer"].Value = dt.Rows[i]["GoodsVer"].ToString();
                    dgvDetail.Rows[i].Cells["GoodsUnit"].Value = dt.Rows[i]["GoodsUnit"].ToString();
                    dgvDetail.Rows[i].Cells["GoodsPrice"].Value = dt.Rows[i]["GoodsPrice"].ToString();
                    dgvDetail.Rows[i].Cells["Discount"].Value = dt.Rows[i]["Discount"].ToString();
                    dgvDetail.Rows[i].Cells["DiscountPrice"].Value = dt.Rows[i]["DiscountPrice"].ToString();
                    dgvDetail.Rows[i].Cells["Enterprise"].Value = dt.Rows[i]["Enterprise"].ToString();
                    dgvDetail.Rows[i].Cells["DetailRemark"].Value = dt.Rows[i]["DetailRemark"].ToString();
                    dgvDetail.Rows[i].Cells["Num"].Value = dt.Rows[i]["Num"].ToString();
                    dgvDetail.Rows[i].Cells["SubTotal"].Value = dt.Rows[i]["SubTotal"].ToString();
                    dgvDetail.Rows[i].Cells["ActualSubTotal"].Value = dt.Rows[i]["ActualSubTotal"].ToString();
                }
            }
        }

        #endregion

        #region 开单

        /// <summary>
        /// 保存后继续
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            //安全检查
            if (!ReceiptHelper.IsCanAddReceipt())
                return;

            //初始化 ID
            ReceiptMain.Id = GuidHelper.NewGuid(true);

            //计算合计金额
            CalcTotalMoney();

            //获取 主单
            if (!GetMainContent())
            {
                // Clearing the flag lets the preview, print and template callers, which all test
                // IsSaveSuccess, stop without printing.
                ALLHelper.IsSaveSuccess = false;
                return;
            }

            //单据编号是否被占用
            if (ReceiptNoHelper.ExistsReceiptNo(ReceiptMain.ReceiptNo))
            {
                // If another receipt already holds the number, a new one is fetched and the header
                // member is updated to match. Only one new number is fetched.
                lblReceiptNo.Text = ReceiptNoHelper.GetReceiptNo();
                ReceiptMain.ReceiptNo = lblReceiptNo.Text;
            }

            //数据库插入 主单、明细、客户
            fSQL.Clear();
            // Batch order is header, then detail rows, then customer. DBHelper.Insert runs the
            // whole text and its return value becomes IsSaveSuccess.
            fSQL.Append(AddReceiptMain());
            fSQL.Append(AddReceiptDetail());
            fSQL.Append(ReceiptHelper.AddCustomer());
            if (fSQL.Length > 0)
                ALLHelper.IsSaveSuccess = DBHelper.Insert(fSQL);

            //保存单据
            if (sender is SimpleButton && (sender as SimpleButton).Name == "btnAdd" && ALLHelper.IsSaveSuccess)
                MT.Ok("保存成功，可在【开单记录】界面继续打印"); //保存后继续
            // An enabled btnEdit means the form was in edit mode. Saving through Add stores a new
            // receipt and leaves edit mode. This step runs whether or not the insert succeeded,
            // and EndEdit clears the form.
            if (btnEdit.Enabled)
            {
                EndEdit();
            }

            if (ALLHelper.IsSaveSuccess)
            {
                // After a successful save the next number is shown, the list and customer lookup
                // are refreshed, and the inputs are cleared, so several receipts can be opened in
                // a row.
                lblReceiptNo.Text = ReceiptNoHelper.GetReceiptNo();   //-----没有else，用于多次开单--保存后自动增加编号-----
                FrmList.Instance.BindReceiptMain(); //刷新列表
                InitCustomerData();   //刷新 客户编号 GridLookUpEdit
                CleanContent();
            }
        }

        /// <summary>
        /// 开单并预览
        /// </summary>
        private void btnAdd_Preview_Click(object sender, EventArgs e)
        {
            // Runs the full add first. The report is shown only when that save succeeded.
            btnAdd_Click(sender, e);
            if (!ALLHelper.IsSaveSuccess)
                return;

            // The flag is reset before previewing, so a later print path cannot reuse this
            // success.
            ALLHelper.IsSaveSuccess = false;                //置 IsSaveSuccess 为 false
            ALLHelper.IsPreview = true;                     //进入预览界面
            ReportHelper.PrintReport();
        }

        /// <summary>
        /// Opening the template menu from this button marks the coming template pick as a new
        /// receipt that is previewed.
        /// </summary>
        private void btnAdd_Preview_ShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            ALLHelper.IsEdit = false;
            ALLHelper.IsPreview = true;
        }

        /// <summary>
        /// 开单并打印
        /// </summary>
        private void btnAdd_Print_Click(object sender, EventArgs e)
        {
            // Same as preview, but IsPreview false makes PrintReport print directly.
            btnAdd_Click(sender, e);
            if (!ALLHelper.IsSaveSuccess)
                return;

            ALLHelper.IsSaveSuccess = false;
            ALLHelper.IsPreview = false;
            ReportHelper.PrintReport();
        }

        /// <summary>
        /// Opening the template menu from this button marks the coming template pick as a new
        /// receipt that is printed directly.
        /// </summary>
        private void btnAdd_Print_ShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            ALLHelper.IsEdit = false;
            ALLHelper.IsPreview = false;
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            //获取 主单
            if (!GetMainContent())
            {
                // Unlike btnAdd_Click, the header is read before CalcTotalMoney runs, so the total
                // check uses the total box as it stands. btnEdit.Tag must hold the receipt Id, or
                // the next step throws.
                ALLHelper.IsSaveSuccess = false;
                return;
            }

            //初始化 ID
            ReceiptMain.Id = btnEdit.Tag.ToString();

            //计算合计金额
            CalcTotalMoney();

            //数据库更新：删除 收据明细、更新 主单、插入 收据明细、更新 客户
            fSQL.Clear();
            // Old detail rows are deleted before the new ones are inserted, because all detail
            // rows for a receipt share its Id. The header is updated in between and the customer
            // is added last.
            fSQL.Append(ReceiptHelper.DeleteReceiptDetailForEdit());
            fSQL.Append(EditReceiptMain());
            fSQL.Append(AddReceiptDetail());
            fSQL.Append(ReceiptHelper.AddCustomer());
            if (fSQL.Length > 0)
            {
                // Insert is used for the whole batch, which here also holds the delete and the
                // update.
                ALLHelper.IsSaveSuccess = DBHelper.Insert(fSQL);

                if (ALLHelper.IsSaveSuccess)
                {
                    // On success the list and customer lookup are refreshed, a new receipt number
                    // is shown and the form leaves edit mode. On failure the form stays in edit
                    // mode with the user's input.
                    MT.Ok("修改成功！");
                    FrmList.Instance.BindReceiptMain();        //刷新列表

                    //初始化单据编号
                    lblReceiptNo.Text = ReceiptNoHelper.GetReceiptNo();

                    //退出修改状态
                    EndEdit();
                    InitCustomerData();   //刷新 客户编号 GridLookUpEdit
                    EndEdit();
                }
            }
        }

        /// <summary>
        /// The template menu opened from the edit button always saves through btnEdit_Click and
        /// then previews.
        /// </summary>
        private void btnEdit_ShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            ALLHelper.IsEdit = true;
            ALLHelper.IsPreview = true;
        }

        /// <summary>
        /// 清空输入的内容（保留备注）
        /// </summary>
        private void btnClean_Click(object sender, EventArgs e)
        {
            //清除：收据明细
            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                // Sets every cell of every row to null and keeps the number of rows, so the grid
                // still has rows to type into.
                for (int j = 0; j < dgvDetail.ColumnCount; j++)
                    dgvDetail.Rows[i].Cells[j].Value = null;
            }

            //清除：客户信息
            cbbCustomerNo.Text = "";
            // Like CleanContent, this leaves staff, pay type, remark, status and date as they are.
            txtCustomerName.Text = "";
            txtCustomerPhone.Text = "";
            txtCustomerAddress.Text = "";

            //清空合计金额
            txtTotal.Text = "0";
            txtActualTotal.Text = "0";
            txtPrepay.Text = "0";
            txtUnpay.Text = "0";

            // Tells the user the form has been cleared.
            MT.Ok("已清空！");
        }

        #endregion

        #region «收据明细»

        /// <summary>
        /// 单元格单击
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //弹出货品列表
            if (Setting.IsShowGoodsList)
            {
                // The goods popup opens only when the setting allows it, and only when a cell is
                // current.
                if (dgvDetail.CurrentCell == null)
                    return;
                // Only a click in the GoodsNo column opens the goods popup; a click in any other
                // column hides it.
                string colName = dgvDetail.CurrentCell.OwningColumn.Name;
                if (colName == "GoodsNo")
                {
                    // The popup is placed by the clicked cell and then filled, using that cell's
                    // current value as the search text.
                    DgvHelper.SetPopupDgvPosition(dgvDetail, dgvGoods, e);
                    dgvGoods.Visible = true;
                    InitPopupGoods();
                }
                else
                {
                    // A click in any other column hides the popup, so Enter in dgvDetail_KeyDown
                    // no longer copies goods.
                    dgvGoods.Visible = false;
                }
            }
        }

        /// <summary>
        /// 单元格编辑值保存
        /// </summary>
        private void dgvDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Detaching the handler stops its own writes to DiscountPrice, SubTotal,
            // ActualSubTotal and Num from re-entering it. The finally block reattaches it on every
            // exit, the early return included.
            dgvDetail.CellValueChanged -= new DataGridViewCellEventHandler(dgvDetail_CellValueChanged);
            try
            {
                #region
                //小计 行数字错误
                try
                {
                    // A header change has row index -1 and is ignored.
                    if (e.RowIndex < 0)
                        return;

                    //列名
                    string colName = dgvDetail.Columns[e.ColumnIndex].Name;

                    //数量、单价、折扣
                    if (colName == "Num" || colName == "GoodsPrice" || colName == "Discount" || colName == "DiscountPrice")
                    {
                        // Editing quantity, price, discount or discount price works the row out
                        // forward. Discount is on a 10 scale: price 200, discount 8, quantity 3
                        // gives DiscountPrice 160, SubTotal 600 and ActualSubTotal 600*8/10 = 480.
                        ReceiptDetail.Num = DgvHelper.GetDecimal(dgvDetail, e.RowIndex, "Num");
                        Goods.GoodsPrice = DgvHelper.GetDecimal(dgvDetail, e.RowIndex, "GoodsPrice");
                        Goods.Discount = DgvHelper.GetDecimal(dgvDetail, e.RowIndex, "Discount");

                        //折扣价
                        Goods.DiscountPrice = Goods.GoodsPrice * Goods.Discount / 10;   // 折扣价=单价*折扣/10
                        // A zero result is not written back, so an empty discount leaves the row's
                        // existing discount price and actual subtotal in place.
                        if (Goods.DiscountPrice != 0)
                            dgvDetail.Rows[e.RowIndex].Cells["DiscountPrice"].Value = Goods.DiscountPrice;

                        //合计金额
                        ReceiptDetail.SubTotal = Math.Round(Goods.GoodsPrice * ReceiptDetail.Num, Setting.Decimals, MidpointRounding.AwayFromZero);
                        if (ReceiptDetail.SubTotal != 0)
                            dgvDetail.Rows[e.RowIndex].Cells["SubTotal"].Value = ReceiptDetail.SubTotal;

                        //合计实收
                        ReceiptDetail.ActualSubTotal = Math.Round(ReceiptDetail.SubTotal * Goods.Discount / 10, Setting.Decimals, MidpointRounding.AwayFromZero);   // 合计实收=合计金额*折扣/10
                        // A zero actual subtotal is not written back either, which leaves the
                        // cell's existing value in place.
                        if (ReceiptDetail.ActualSubTotal != 0)
                            dgvDetail.Rows[e.RowIndex].Cells["ActualSubTotal"].Value = ReceiptDetail.ActualSubTotal;
                    }

                    //合计金额
                    if (colName == "SubTotal")
                    {
                        // Editing the subtotal works the quantity out backward. It reads
                        // CurrentRow, the row with focus, not e.RowIndex. Example: SubTotal 500 at
                        // price 200 gives Num 2.5, and with DiscountPrice 160 the ActualSubTotal
                        // becomes 400, not rounded.
                        ReceiptDetail.SubTotal = Convert.ToDecimal("0" + dgvDetail.CurrentRow.Cells["SubTotal"].Value?.ToString());
                        Goods.GoodsPrice = Convert.ToDecimal(dgvDetail.CurrentRow.Cells["GoodsPrice"].Value);
                        // A zero price would mean dividing by zero, so in that case the quantity
                        // is left unchanged.
                        if (Goods.GoodsPrice != 0)
                        {
                            ReceiptDetail.Num = Math.Round(ReceiptDetail.SubTotal / Goods.GoodsPrice, Setting.Decimals, MidpointRounding.AwayFromZero);  // 数量 = 合计金额 / 单价
                            dgvDetail.CurrentRow.Cells["Num"].Value = ReceiptDetail.Num;
                        }

                        //折扣价
                        Goods.DiscountPrice = Convert.ToDecimal(dgvDetail.CurrentRow.Cells["DiscountPrice"].Value);

                        //合计实收
                        ReceiptDetail.ActualSubTotal = Goods.DiscountPrice * ReceiptDetail.Num;   // 合计实收=折扣价*数量
                        dgvDetail.CurrentRow.Cells["ActualSubTotal"].Value = ReceiptDetail.ActualSubTotal;
                    }

                    //合计实收
                    if (colName == "ActualSubTotal")
                    {
                        // Editing the actual subtotal works out backward from the discount price.
                        // Example: 320 at DiscountPrice 160 gives Num 2, and at price 200 the
                        // SubTotal becomes 400.
                        ReceiptDetail.ActualSubTotal = Convert.ToDecimal(dgvDetail.CurrentRow.Cells["ActualSubTotal"].Value);
                        Goods.DiscountPrice = Convert.ToDecimal(dgvDetail.CurrentRow.Cells["DiscountPrice"].Value);
                        if (Goods.DiscountPrice != 0)
                        {
                            ReceiptDetail.Num = Math.Round(ReceiptDetail.ActualSubTotal / Goods.DiscountPrice, Setting.Decimals, MidpointRounding.AwayFromZero);  // 数量 = 合计实收 / 折扣价
                            dgvDetail.CurrentRow.Cells["Num"].Value = ReceiptDetail.Num;
                        }

                        //单价
                        Goods.GoodsPrice = Convert.ToDecimal(dgvDetail.CurrentRow.Cells["GoodsPrice"].Value);

                        //合计金额
                        ReceiptDetail.SubTotal = Goods.GoodsPrice * ReceiptDetail.Num;   // 合计金额=单价*数量
                        dgvDetail.CurrentRow.Cells["SubTotal"].Value = ReceiptDetail.SubTotal;
                    }

                    // Runs after a change to any column, so the header totals always follow the
                    // grid. Conversion errors land in the empty catch, which leaves the row partly
                    // updated and the totals as they were.
                    CalcTotalMoney(); //计算合计金额
                }
                catch { }
                #endregion
            }
            finally
            {
                // Reattached here so that every later cell edit is handled again.
                dgvDetail.CellValueChanged += new DataGridViewCellEventHandler(dgvDetail_CellValueChanged);
            }
        }

        /// <summary>
        /// 单元格，右键点击调出菜单
        /// </summary>
        private void dgvDetail_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click on a header shows the column menu through DgvHelper. A right click on
            // a row shows the menu for clearing the selected row or all detail rows.
            if (e.Button == MouseButtons.Right)
            {
                //标题行
                if (e.RowIndex == -1)
                {
                    // The header branch covers both CellMouseUp and, under Mono,
                    // ColumnHeaderMouseClick, since both report row -1.
                    DgvHelper.ShowHeaderMenu(sender, pmHead, Control.MousePosition);
                }

                //明细行
                if (e.RowIndex != -1)
                {
                    // The menu opens at the mouse position. popupMenuItem_ItemClick handles its
                    // two items.
                    pmDetail.ShowPopup(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// 列位置改变
        /// </summary>
        private void dgvDetail_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Every column move passes the grid to DgvHelper.SaveStyle.
            DgvHelper.SaveStyle(sender);
        }

        /// <summary>
        /// 列宽改变
        /// </summary>
        private void dgvDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Every column resize passes the grid to DgvHelper.SaveStyle.
            DgvHelper.SaveStyle(sender);
        }

        /// <summary>
        /// 动态绑定数据到 dgvGoods
        /// </summary>
        private void dgvDetail_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one TextBox for all text cells. The stored lookup handler is removed
            // on every edit start, which does nothing if it is not attached, and is attached again
            // only for GoodsNo. So typing in Num or any other column never searches goods.
            if (e.Control is TextBox)
            {
                // The name of the column being edited decides whether the goods lookup is
                // attached.
                string colName = dgvDetail.CurrentCell.OwningColumn.Name;
                // Removing a null or unattached handler does nothing, so this is harmless on the
                // first edit.
                e.Control.TextChanged -= goodsNoTextChanged;
                if (colName == "GoodsNo")
                {
                    // The new handler is kept in goodsNoTextChanged, so the next edit start can
                    // remove exactly this instance.
                    TextBox tb = e.Control as TextBox;

                    //动态绑定数据到 dgvGoods
                    tb.TextChanged += goodsNoTextChanged = new EventHandler((sender1, e1) =>
                    {
                        // Each keystroke in the GoodsNo editor searches and rebinds the goods list
                        // with the text typed so far.
                        InitPopupGoods((sender1 as TextBox).Text);
                    });
                }
            }
        }

        /// <summary>
        /// 明细框快捷键
        /// </summary>
        private void dgvDetail_KeyDown(object sender, KeyEventArgs e)
        {
            //回车：
            if (e.KeyCode == Keys.Return && dgvGoods.Visible)
            {
                // Enter copies the selected goods row into the current detail row while the goods
                // list shows.
                GetGoodsCurrRowValue();   //从 货品列表 获取当前行的数据
            }

            //Tab键：
            if (e.KeyCode == Keys.Tab)
            {
                // Checks the column of the cell that is current when the key event is handled. Tab
                // only shows or hides the popup; it does not search again.
                if (dgvDetail.Columns[dgvDetail.CurrentCell.ColumnIndex].Name == "GoodsNo")   //编号列
                {
                    // Shows the popup with the list from its last search.
                    dgvGoods.Visible = true;
                }
                else
                {
                    // Hides the popup when Tab is pressed in any other column.
                    dgvGoods.Visible = false;
                }
            }
        }

        /// <summary>
        /// 行号
        /// </summary>
        private void dgvDetail_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Row header painting is done by the shared DgvHelper.RowPostPaint, the same as for
            // the goods grid.
            DgvHelper.RowPostPaint(sender, e);
        }

        #endregion

        #region «货品列表»

        /// <summary>
        /// 单元格单击
        /// </summary>
        private void dgvGoods_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //从 货品列表 获取当前行的数据
            GetGoodsCurrRowValue();
        }

        /// <summary>
        /// 单元格，右键点击调出菜单
        /// </summary>
        private void dgvGoods_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The goods grid only offers the header column menu; right clicks on its rows do
            // nothing.
            if (e.Button == MouseButtons.Right)
            {
                //标题行
                if (e.RowIndex == -1)
                {
                    // Uses the same pmHead column menu as the detail grid.
                    DgvHelper.ShowHeaderMenu(sender, pmHead, Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// 列位置改变
        /// </summary>
        private void dgvGoods_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column moves in the goods list go to DgvHelper.SaveStyle, the same as in the detail
            // grid.
            DgvHelper.SaveStyle(sender);
        }

        /// <summary>
        /// 列宽改变
        /// </summary>
        private void dgvGoods_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column resizes in the goods list go to DgvHelper.SaveStyle, the same as in the
            // detail grid.
            DgvHelper.SaveStyle(sender);
        }

        /// <summary>
        /// Wired at load but empty, so keys in the goods list get only the grid's default handling.
        /// </summary>
        private void dgvGoods_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 从 货品列表 获取当前行的数据
        /// </summary>
        private void GetGoodsCurrRowValue()
        {
            // Without a current detail row there is nowhere to copy the goods row, so nothing
            // happens.
            if (dgvDetail.CurrentRow == null)
                return;

            // Copies the goods list's current row into the current detail row. Each write raises
            // dgvDetail_CellValueChanged, so the order of writes sets the figures.
            dgvDetail.CurrentRow.Cells["GoodsNo"].Value = DgvHelper.GetString(dgvGoods, "GoodsNo");
            dgvDetail.CurrentRow.Cells["GoodsName"].Value = DgvHelper.GetString(dgvGoods, "GoodsName");
            dgvDetail.CurrentRow.Cells["GoodsSpec"].Value = DgvHelper.GetString(dgvGoods, "GoodsSpec");
            dgvDetail.CurrentRow.Cells["GoodsVer"].Value = DgvHelper.GetString(dgvGoods, "GoodsVer");
            dgvDetail.CurrentRow.Cells["GoodsUnit"].Value = DgvHelper.GetString(dgvGoods, "GoodsUnit");

            // The quantity is set to 1 first, so the price and discount writes below compute
            // against one unit. That is also why SubTotal takes the price and ActualSubTotal takes
            // the discount price, e.g. price 200 and discount price 160 give 200 and 160.
            dgvDetail.CurrentRow.Cells["Num"].Value = "1";
            dgvDetail.CurrentRow.Cells["GoodsPrice"].Value = DgvHelper.GetString(dgvGoods, "GoodsPrice");
            dgvDetail.CurrentRow.Cells["SubTotal"].Value = DgvHelper.GetString(dgvGoods, "GoodsPrice");

            dgvDetail.CurrentRow.Cells["Discount"].Value = DgvHelper.GetString(dgvGoods, "Discount");
            dgvDetail.CurrentRow.Cells["DiscountPrice"].Value = DgvHelper.GetString(dgvGoods, "DiscountPrice");
            dgvDetail.CurrentRow.Cells["ActualSubTotal"].Value = DgvHelper.GetString(dgvGoods, "DiscountPrice");

            dgvDetail.CurrentRow.Cells["Enterprise"].Value = DgvHelper.GetString(dgvGoods, "Enterprise");
            dgvDetail.CurrentRow.Cells["DetailRemark"].Value = DgvHelper.GetString(dgvGoods, "DetailRemark");

            // The popup closes once a goods row has been taken.
            dgvGoods.Hide();
        }

        /// <summary>
        /// 行号
        /// </summary>
        private void dgvGoods_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DgvHelper.RowPostPaint(sender, e);
        }

        #endregion

        #region «收据明细» & 右键菜单

        //清空当前行或所有行
        private void popupMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The two menu items are told apart by caption, so these strings must match the
            // designer captions exactly.
            var caption = e.Item.Caption;
            // Clears only the selected detail row.
            if (caption == "清空选中明细") DgvHelper.CleanCurrRow(dgvDetail);
            // Clears every detail row.
            if (caption == "清空全部明细") DgvHelper.CleanAllRow(dgvDetail);
        }

        #endregion

        #region ※单据状态※

        /// <summary>
        /// 变更索引
        /// </summary>
        private void cbbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each change saves the chosen status index under Main/StatusIndex in the ini file.
            IniHelper.WriteInt("Main", "StatusIndex", cbbStatus.SelectedIndex);
        }

        /// <summary>
        /// 重启 单据编号
        /// </summary>
        private void itemReceiptNo_DoubleClick(object sender, EventArgs e)
        {
            // Only a user whose Power equals this exact string may open the receipt-number screen;
            // anyone else gets an error.
            if (CurrentUser.Power != "管理员")
            {
                MT.Error("只有管理员权限才能使用该功能");
            }
            else
            {
                // Opens a new non-modal child window inside the main MDI form on every permitted
                // double-click.
                FrmReceiptNo frm = new FrmReceiptNo();
                frm.MdiParent = FrmMain.Instance;
                frm.Show();
            }
        }

        /// <summary>
        /// 设置 开单日期
        /// </summary>
        private void itemReceiptDate_DoubleClick(object sender, EventArgs e)
        {
            // Toggles between a live clock, which is read-only and updated by the timer, and a
            // date the user can edit. The choice is saved to CanEditDate, which frmEdit_Load reads
            // back on the next start.
            timerReceiptDate.Enabled = !timerReceiptDate.Enabled;
            deReceiptDate.ReadOnly = timerReceiptDate.Enabled;
            if (timerReceiptDate.Enabled)
                itemReceiptDate.OptionsToolTip.ToolTip = "双击可更改日期";
            else
                itemReceiptDate.OptionsToolTip.ToolTip = "双击自动更新日期";
            IniHelper.WriteBoolean("Main", "CanEditDate", timerReceiptDate.Enabled);
        }

        private void timerReceiptDate_Tick(object sender, EventArgs e)
        {
            // Fires every 1000 ms while enabled and keeps the date box at the current time.
            deReceiptDate.DateTime = DateTime.Now;
        }

        #endregion

        #region ※备款/结算※

        private void txtPrepay_EditValueChanged(object sender, EventArgs e)
        {
            // Does the same balance calculation as CalcTotalMoney but reads the actual total from
            // its box. Example: actual 500 and deposit 200 give a balance of 300. Parse errors are
            // swallowed, leaving the balance unchanged.
            try
            {
                ReceiptMain.Prepay = Convert.ToDecimal("0" + txtPrepay.Text);   //订金金额

                // A zero or empty deposit sets the balance box to "0".
                if (ReceiptMain.Prepay == 0)   //订金是 0
                {
                    txtUnpay.Text = "0";
                }
                else  //订金不是 0 
                {
                    // Empty text counts as 0 because of the "0" prefix.
                    ReceiptMain.ActualTotal = Convert.ToDecimal("0" + txtActualTotal.Text);   //合计实收
                    ReceiptMain.Unpay = ReceiptMain.ActualTotal - ReceiptMain.Prepay;   //尾款金额=实收-订金
                    txtUnpay.Text = ReceiptMain.Unpay.ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtPrepay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by the deposit and balance boxes. Which key presses get through is decided by
            // CtrlHelper.TextEdit_KeyPress.
            CtrlHelper.TextEdit_KeyPress(sender, e);
        }

        /// <summary>
        /// Wired to the total, actual, deposit and balance boxes. Selecting all text on click means
        /// that typing replaces the whole value.
        /// </summary>
        private void txtPrepay_Click(object sender, EventArgs e)
        {
            (sender as TextEdit).SelectAll();
        }

        #endregion
    }
}
