namespace Avatar
{
    partial class FrmBatchCreate
    {
        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBatchCreate));
            this.pmTemplate = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barHeaderItem = new DevExpress.XtraBars.BarHeaderItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnCleanSelected = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCleanAll = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCopy = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnAddRow10 = new DevExpress.XtraBars.BarButtonItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnBatchSelectGoods = new DevExpress.XtraEditors.SimpleButton();
            this.btnBatchSelectCustomer = new DevExpress.XtraEditors.SimpleButton();
            this.btnOperation = new DevExpress.XtraEditors.DropDownButton();
            this.btnAdd_Print = new DevExpress.XtraEditors.DropDownButton();
            this.btnAdd_Preview = new DevExpress.XtraEditors.DropDownButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dgvPaytype = new System.Windows.Forms.DataGridView();
            this.Paytype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvUser = new System.Windows.Forms.DataGridView();
            this.Username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCustomer = new System.Windows.Forms.DataGridView();
            this.dgvMain = new System.Windows.Forms.DataGridView();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dgvGoods = new System.Windows.Forms.DataGridView();
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.pmHead = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pmColumn = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barBtnAddRow50 = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnAddRow100 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.pmTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaytype)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmHead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // pmTemplate
            // 
            this.pmTemplate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItem)});
            this.pmTemplate.Manager = this.barManager1;
            this.pmTemplate.MenuCaption = "选择模板";
            this.pmTemplate.Name = "pmTemplate";
            this.pmTemplate.ShowCaption = true;
            // 
            // barHeaderItem
            // 
            this.barHeaderItem.Caption = "快捷操作";
            this.barHeaderItem.Id = 5;
            this.barHeaderItem.Name = "barHeaderItem";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnCleanSelected,
            this.barBtnCleanAll,
            this.barBtnCopy,
            this.barBtnAddRow10,
            this.barHeaderItem,
            this.barBtnAddRow50,
            this.barBtnAddRow100});
            this.barManager1.MaxItemId = 8;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(10, 10);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1219, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(10, 641);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1219, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(10, 10);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 631);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1229, 10);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 631);
            // 
            // barBtnCleanSelected
            // 
            this.barBtnCleanSelected.Caption = "清空选中行内容";
            this.barBtnCleanSelected.Id = 0;
            this.barBtnCleanSelected.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtnCleanSelected.ImageOptions.Image")));
            this.barBtnCleanSelected.Name = "barBtnCleanSelected";
            // 
            // barBtnCleanAll
            // 
            this.barBtnCleanAll.Caption = "清空全部行内容";
            this.barBtnCleanAll.Id = 1;
            this.barBtnCleanAll.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtnCleanAll.ImageOptions.Image")));
            this.barBtnCleanAll.Name = "barBtnCleanAll";
            // 
            // barBtnCopy
            // 
            this.barBtnCopy.Caption = "复制到下方单元格";
            this.barBtnCopy.Id = 2;
            this.barBtnCopy.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtnCopy.ImageOptions.Image")));
            this.barBtnCopy.Name = "barBtnCopy";
            // 
            // barBtnAddRow10
            // 
            this.barBtnAddRow10.Caption = "增加10行空行";
            this.barBtnAddRow10.Id = 3;
            this.barBtnAddRow10.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtnAddRow.ImageOptions.Image")));
            this.barBtnAddRow10.Name = "barBtnAddRow10";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AutoScroll = false;
            this.layoutControl1.AutoSize = true;
            this.layoutControl1.Controls.Add(this.btnBatchSelectGoods);
            this.layoutControl1.Controls.Add(this.btnBatchSelectCustomer);
            this.layoutControl1.Controls.Add(this.btnOperation);
            this.layoutControl1.Controls.Add(this.btnAdd_Print);
            this.layoutControl1.Controls.Add(this.btnAdd_Preview);
            this.layoutControl1.Controls.Add(this.btnAdd);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(10, 10);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(526, 565, 812, 488);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1219, 57);
            this.layoutControl1.TabIndex = 31;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // btnBatchSelectGoods
            // 
            this.btnBatchSelectGoods.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchSelectGoods.ImageOptions.Image")));
            this.btnBatchSelectGoods.Location = new System.Drawing.Point(205, 2);
            this.btnBatchSelectGoods.MaximumSize = new System.Drawing.Size(0, 44);
            this.btnBatchSelectGoods.MinimumSize = new System.Drawing.Size(0, 44);
            this.btnBatchSelectGoods.Name = "btnBatchSelectGoods";
            this.btnBatchSelectGoods.Size = new System.Drawing.Size(200, 44);
            this.btnBatchSelectGoods.StyleController = this.layoutControl1;
            this.btnBatchSelectGoods.TabIndex = 6;
            this.btnBatchSelectGoods.Text = "批量选择商品信息";
            this.btnBatchSelectGoods.Click += new System.EventHandler(this.btnBatchSelectGoods_Click);
            // 
            // btnBatchSelectCustomer
            // 
            this.btnBatchSelectCustomer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchSelectCustomer.ImageOptions.Image")));
            this.btnBatchSelectCustomer.Location = new System.Drawing.Point(2, 2);
            this.btnBatchSelectCustomer.MaximumSize = new System.Drawing.Size(0, 44);
            this.btnBatchSelectCustomer.MinimumSize = new System.Drawing.Size(0, 44);
            this.btnBatchSelectCustomer.Name = "btnBatchSelectCustomer";
            this.btnBatchSelectCustomer.Size = new System.Drawing.Size(199, 44);
            this.btnBatchSelectCustomer.StyleController = this.layoutControl1;
            this.btnBatchSelectCustomer.TabIndex = 0;
            this.btnBatchSelectCustomer.Text = "批量选择客户信息";
            this.btnBatchSelectCustomer.Click += new System.EventHandler(this.btnBatchSelectCustomer_Click);
            // 
            // btnOperation
            // 
            this.btnOperation.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOperation.ImageOptions.Image")));
            this.btnOperation.Location = new System.Drawing.Point(409, 2);
            this.btnOperation.MaximumSize = new System.Drawing.Size(0, 44);
            this.btnOperation.MenuManager = this.barManager1;
            this.btnOperation.MinimumSize = new System.Drawing.Size(0, 44);
            this.btnOperation.Name = "btnOperation";
            this.btnOperation.Size = new System.Drawing.Size(199, 44);
            this.btnOperation.StyleController = this.layoutControl1;
            this.btnOperation.TabIndex = 2;
            this.btnOperation.Text = "快捷操作";
            this.btnOperation.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.btnOperation_ShowDropDownControl);
            this.btnOperation.Click += new System.EventHandler(this.btnOperation_Click);
            // 
            // btnAdd_Print
            // 
            this.btnAdd_Print.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnAdd_Print.Appearance.Options.UseFont = true;
            this.btnAdd_Print.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd_Print.ImageOptions.Image")));
            this.btnAdd_Print.Location = new System.Drawing.Point(1018, 2);
            this.btnAdd_Print.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdd_Print.MaximumSize = new System.Drawing.Size(0, 44);
            this.btnAdd_Print.MinimumSize = new System.Drawing.Size(0, 44);
            this.btnAdd_Print.Name = "btnAdd_Print";
            this.btnAdd_Print.Padding = new System.Windows.Forms.Padding(2);
            this.btnAdd_Print.Size = new System.Drawing.Size(199, 44);
            this.btnAdd_Print.StyleController = this.layoutControl1;
            this.btnAdd_Print.TabIndex = 5;
            this.btnAdd_Print.Text = "开单并打印";
            this.btnAdd_Print.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.btnAdd_Print_ShowDropDownControl);
            this.btnAdd_Print.Click += new System.EventHandler(this.btnAdd_Print_Click);
            // 
            // btnAdd_Preview
            // 
            this.btnAdd_Preview.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnAdd_Preview.Appearance.Options.UseFont = true;
            this.btnAdd_Preview.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd_Preview.ImageOptions.Image")));
            this.btnAdd_Preview.Location = new System.Drawing.Point(815, 2);
            this.btnAdd_Preview.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdd_Preview.MaximumSize = new System.Drawing.Size(0, 44);
            this.btnAdd_Preview.MinimumSize = new System.Drawing.Size(0, 44);
            this.btnAdd_Preview.Name = "btnAdd_Preview";
            this.btnAdd_Preview.Padding = new System.Windows.Forms.Padding(2);
            this.btnAdd_Preview.Size = new System.Drawing.Size(199, 44);
            this.btnAdd_Preview.StyleController = this.layoutControl1;
            this.btnAdd_Preview.TabIndex = 4;
            this.btnAdd_Preview.Text = "开单并预览";
            this.btnAdd_Preview.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.btnAdd_Preview_ShowDropDownControl);
            this.btnAdd_Preview.Click += new System.EventHandler(this.btnAdd_Preview_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.ImageOptions.Image")));
            this.btnAdd.Location = new System.Drawing.Point(612, 2);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdd.MaximumSize = new System.Drawing.Size(0, 44);
            this.btnAdd.MinimumSize = new System.Drawing.Size(0, 44);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.btnAdd.Size = new System.Drawing.Size(199, 44);
            this.btnAdd.StyleController = this.layoutControl1;
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "开单";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem2,
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1219, 57);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnAdd_Preview;
            this.layoutControlItem4.Location = new System.Drawing.Point(813, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(203, 57);
            this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 11);
            this.layoutControlItem4.Text = "开单并预览";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnAdd_Print;
            this.layoutControlItem2.Location = new System.Drawing.Point(1016, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(203, 57);
            this.layoutControlItem2.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 11);
            this.layoutControlItem2.Text = "开单并打印";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnAdd;
            this.layoutControlItem1.Location = new System.Drawing.Point(610, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(203, 57);
            this.layoutControlItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 11);
            this.layoutControlItem1.Text = "开单";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnOperation;
            this.layoutControlItem3.Location = new System.Drawing.Point(407, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(203, 57);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.btnBatchSelectCustomer;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(203, 57);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.btnBatchSelectGoods;
            this.layoutControlItem6.Location = new System.Drawing.Point(203, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(204, 57);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(10, 67);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupControl1);
            this.splitContainer1.Panel1MinSize = 100;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupControl2);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new System.Drawing.Size(1219, 574);
            this.splitContainer1.SplitterDistance = 324;
            this.splitContainer1.SplitterWidth = 11;
            this.splitContainer1.TabIndex = 32;
            // 
            // groupControl1
            // 
            this.groupControl1.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("groupControl1.CaptionImageOptions.Image")));
            this.groupControl1.Controls.Add(this.dgvPaytype);
            this.groupControl1.Controls.Add(this.dgvUser);
            this.groupControl1.Controls.Add(this.dgvCustomer);
            this.groupControl1.Controls.Add(this.dgvMain);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1219, 324);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "单据信息";
            // 
            // dgvPaytype
            // 
            this.dgvPaytype.AllowUserToAddRows = false;
            this.dgvPaytype.AllowUserToDeleteRows = false;
            this.dgvPaytype.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaytype.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Paytype});
            this.dgvPaytype.Location = new System.Drawing.Point(309, 49);
            this.dgvPaytype.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvPaytype.Name = "dgvPaytype";
            this.dgvPaytype.ReadOnly = true;
            this.dgvPaytype.RowHeadersWidth = 60;
            this.dgvPaytype.RowTemplate.Height = 27;
            this.dgvPaytype.Size = new System.Drawing.Size(300, 316);
            this.dgvPaytype.TabIndex = 35;
            this.dgvPaytype.Visible = false;
            this.dgvPaytype.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaytype_CellClick);
            this.dgvPaytype.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvPaytype_ColumnDisplayIndexChanged);
            this.dgvPaytype.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvPaytype_ColumnWidthChanged);
            this.dgvPaytype.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvPaytype_RowPostPaint);
            // 
            // Paytype
            // 
            this.Paytype.DataPropertyName = "Content";
            this.Paytype.HeaderText = "收款方式";
            this.Paytype.MinimumWidth = 6;
            this.Paytype.Name = "Paytype";
            this.Paytype.ReadOnly = true;
            this.Paytype.Width = 200;
            // 
            // dgvUser
            // 
            this.dgvUser.AllowUserToAddRows = false;
            this.dgvUser.AllowUserToDeleteRows = false;
            this.dgvUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Username});
            this.dgvUser.Location = new System.Drawing.Point(615, 49);
            this.dgvUser.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvUser.Name = "dgvUser";
            this.dgvUser.ReadOnly = true;
            this.dgvUser.RowHeadersWidth = 60;
            this.dgvUser.RowTemplate.Height = 27;
            this.dgvUser.Size = new System.Drawing.Size(300, 316);
            this.dgvUser.TabIndex = 34;
            this.dgvUser.Visible = false;
            this.dgvUser.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUser_CellClick);
            this.dgvUser.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvUser_ColumnDisplayIndexChanged);
            this.dgvUser.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvUser_ColumnWidthChanged);
            this.dgvUser.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvUser_RowPostPaint);
            // 
            // Username
            // 
            this.Username.DataPropertyName = "Username";
            this.Username.HeaderText = "用户管理";
            this.Username.MinimumWidth = 6;
            this.Username.Name = "Username";
            this.Username.ReadOnly = true;
            this.Username.Width = 200;
            // 
            // dgvCustomer
            // 
            this.dgvCustomer.AllowUserToAddRows = false;
            this.dgvCustomer.AllowUserToDeleteRows = false;
            this.dgvCustomer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomer.Location = new System.Drawing.Point(3, 49);
            this.dgvCustomer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvCustomer.Name = "dgvCustomer";
            this.dgvCustomer.ReadOnly = true;
            this.dgvCustomer.RowHeadersWidth = 60;
            this.dgvCustomer.RowTemplate.Height = 27;
            this.dgvCustomer.Size = new System.Drawing.Size(300, 316);
            this.dgvCustomer.TabIndex = 28;
            this.dgvCustomer.Visible = false;
            // 
            // dgvMain
            // 
            this.dgvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMain.Location = new System.Drawing.Point(2, 37);
            this.dgvMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.RowHeadersWidth = 60;
            this.dgvMain.RowTemplate.Height = 27;
            this.dgvMain.Size = new System.Drawing.Size(1215, 285);
            this.dgvMain.TabIndex = 1;
            // 
            // groupControl2
            // 
            this.groupControl2.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("groupControl2.CaptionImageOptions.Image")));
            this.groupControl2.Controls.Add(this.dgvGoods);
            this.groupControl2.Controls.Add(this.dgvDetail);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(1219, 239);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "单据明细";
            // 
            // dgvGoods
            // 
            this.dgvGoods.AllowUserToAddRows = false;
            this.dgvGoods.AllowUserToDeleteRows = false;
            this.dgvGoods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoods.Location = new System.Drawing.Point(0, 43);
            this.dgvGoods.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvGoods.Name = "dgvGoods";
            this.dgvGoods.ReadOnly = true;
            this.dgvGoods.RowHeadersWidth = 60;
            this.dgvGoods.RowTemplate.Height = 27;
            this.dgvGoods.Size = new System.Drawing.Size(1095, 188);
            this.dgvGoods.TabIndex = 30;
            this.dgvGoods.Visible = false;
            // 
            // dgvDetail
            // 
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.Location = new System.Drawing.Point(2, 37);
            this.dgvDetail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.RowHeadersWidth = 60;
            this.dgvDetail.RowTemplate.Height = 27;
            this.dgvDetail.Size = new System.Drawing.Size(1215, 200);
            this.dgvDetail.TabIndex = 1;
            this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
            this.dgvDetail.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellValueChanged);
            this.dgvDetail.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvDetail_ColumnDisplayIndexChanged);
            this.dgvDetail.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvDetail_ColumnWidthChanged);
            this.dgvDetail.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvDetail_EditingControlShowing);
            this.dgvDetail.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvDetail_RowPostPaint);
            // 
            // pmHead
            // 
            this.pmHead.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItem)});
            this.pmHead.Manager = this.barManager1;
            this.pmHead.Name = "pmHead";
            // 
            // pmColumn
            // 
            this.pmColumn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCleanSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCleanAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAddRow10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAddRow50),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAddRow100)});
            this.pmColumn.Manager = this.barManager1;
            this.pmColumn.Name = "pmColumn";
            // 
            // barBtnAddRow50
            // 
            this.barBtnAddRow50.Caption = "增加50行空行";
            this.barBtnAddRow50.Id = 6;
            this.barBtnAddRow50.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
            this.barBtnAddRow50.Name = "barBtnAddRow50";
            // 
            // barBtnAddRow100
            // 
            this.barBtnAddRow100.Caption = "增加100行空行";
            this.barBtnAddRow100.Id = 7;
            this.barBtnAddRow100.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barBtnAddRow100.Name = "barBtnAddRow100";
            // 
            // FrmBatchCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1239, 651);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmBatchCreate";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "批量开单";
            this.Load += new System.EventHandler(this.FrmBatchCreate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pmTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaytype)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmHead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmColumn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraBars.PopupMenu pmTemplate;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.DropDownButton btnAdd_Print;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.DropDownButton btnAdd_Preview;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.DataGridView dgvPaytype;
        private System.Windows.Forms.DataGridView dgvUser;
        private System.Windows.Forms.DataGridView dgvCustomer;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.DataGridView dgvGoods;
        private System.Windows.Forms.DataGridViewTextBoxColumn Paytype;
        private System.Windows.Forms.DataGridViewTextBoxColumn Username;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu pmHead;
        private DevExpress.XtraBars.PopupMenu pmColumn;
        private DevExpress.XtraBars.BarButtonItem barBtnCleanSelected;
        private DevExpress.XtraBars.BarButtonItem barBtnCleanAll;
        private DevExpress.XtraBars.BarButtonItem barBtnCopy;
        private DevExpress.XtraBars.BarButtonItem barBtnAddRow10;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItem;
        private DevExpress.XtraEditors.DropDownButton btnOperation;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        public System.Windows.Forms.DataGridView dgvMain;
        private DevExpress.XtraEditors.SimpleButton btnBatchSelectCustomer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.SimpleButton btnBatchSelectGoods;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        public System.Windows.Forms.DataGridView dgvDetail;
        private DevExpress.XtraBars.BarButtonItem barBtnAddRow50;
        private DevExpress.XtraBars.BarButtonItem barBtnAddRow100;
    }
}
