namespace Avatar
{
    partial class FrmEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEdit));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.txtUnpay = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnCleanSelected = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCleanAll = new DevExpress.XtraBars.BarButtonItem();
            this.txtPrepay = new DevExpress.XtraEditors.TextEdit();
            this.cbbCustomerNo = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtCustomerAddress = new DevExpress.XtraEditors.TextEdit();
            this.txtCustomerPhone = new DevExpress.XtraEditors.TextEdit();
            this.txtCustomerName = new DevExpress.XtraEditors.TextEdit();
            this.txtActualTotal = new DevExpress.XtraEditors.TextEdit();
            this.txtTotal = new DevExpress.XtraEditors.TextEdit();
            this.btnEdit = new DevExpress.XtraEditors.DropDownButton();
            this.cbbPaytype = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbbMainRemark = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbbCashier = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbbAccountant = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbbApprove = new DevExpress.XtraEditors.ComboBoxEdit();
            this.deReceiptDate = new DevExpress.XtraEditors.DateEdit();
            this.cbbStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnAdd_Print = new DevExpress.XtraEditors.DropDownButton();
            this.btnAdd_Preview = new DevExpress.XtraEditors.DropDownButton();
            this.btnClean = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lblReceiptNo = new System.Windows.Forms.Label();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemCashier = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemMainRemark = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemAccountant = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemApprove = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemReceiptDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemReceiptNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemPaytype = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.timerReceiptDate = new System.Windows.Forms.Timer();
            this.pmTemplate = new DevExpress.XtraBars.PopupMenu();
            this.pmHead = new DevExpress.XtraBars.PopupMenu();
            this.pmDetail = new DevExpress.XtraBars.PopupMenu();
            this.dgvGoods = new System.Windows.Forms.DataGridView();
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.label1 = new System.Windows.Forms.Label();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnpay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrepay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbCustomerNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActualTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPaytype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbMainRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbCashier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbAccountant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbApprove.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deReceiptDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deReceiptDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCashier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemMainRemark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAccountant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemApprove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemReceiptDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemReceiptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemPaytype)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmHead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AutoSize = true;
            this.layoutControl1.Controls.Add(this.label1);
            this.layoutControl1.Controls.Add(this.txtUnpay);
            this.layoutControl1.Controls.Add(this.txtPrepay);
            this.layoutControl1.Controls.Add(this.cbbCustomerNo);
            this.layoutControl1.Controls.Add(this.txtCustomerAddress);
            this.layoutControl1.Controls.Add(this.txtCustomerPhone);
            this.layoutControl1.Controls.Add(this.txtCustomerName);
            this.layoutControl1.Controls.Add(this.txtActualTotal);
            this.layoutControl1.Controls.Add(this.txtTotal);
            this.layoutControl1.Controls.Add(this.btnEdit);
            this.layoutControl1.Controls.Add(this.cbbPaytype);
            this.layoutControl1.Controls.Add(this.cbbMainRemark);
            this.layoutControl1.Controls.Add(this.cbbCashier);
            this.layoutControl1.Controls.Add(this.cbbAccountant);
            this.layoutControl1.Controls.Add(this.cbbApprove);
            this.layoutControl1.Controls.Add(this.deReceiptDate);
            this.layoutControl1.Controls.Add(this.cbbStatus);
            this.layoutControl1.Controls.Add(this.btnAdd_Print);
            this.layoutControl1.Controls.Add(this.btnAdd_Preview);
            this.layoutControl1.Controls.Add(this.btnClean);
            this.layoutControl1.Controls.Add(this.btnAdd);
            this.layoutControl1.Controls.Add(this.lblReceiptNo);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(10, 10);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(283, 349, 1022, 500);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1002, 322);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // txtUnpay
            // 
            this.txtUnpay.EditValue = "0";
            this.txtUnpay.Location = new System.Drawing.Point(863, 239);
            this.txtUnpay.MaximumSize = new System.Drawing.Size(0, 26);
            this.txtUnpay.MenuManager = this.barManager1;
            this.txtUnpay.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtUnpay.Name = "txtUnpay";
            this.txtUnpay.Properties.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.txtUnpay.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtUnpay.Properties.Appearance.Options.UseBackColor = true;
            this.txtUnpay.Properties.Appearance.Options.UseFont = true;
            this.txtUnpay.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUnpay.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtUnpay.Size = new System.Drawing.Size(123, 26);
            this.txtUnpay.StyleController = this.layoutControl1;
            this.txtUnpay.TabIndex = 60;
            this.txtUnpay.Click += new System.EventHandler(this.txtPrepay_Click);
            this.txtUnpay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrepay_KeyPress);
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
            this.barBtnCleanAll});
            this.barManager1.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(10, 10);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1002, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(10, 818);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1002, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(10, 10);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 808);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1012, 10);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 808);
            // 
            // barBtnCleanSelected
            // 
            this.barBtnCleanSelected.Caption = "清空选中明细";
            this.barBtnCleanSelected.Id = 5;
            this.barBtnCleanSelected.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtnCleanSelected.ImageOptions.Image")));
            this.barBtnCleanSelected.Name = "barBtnCleanSelected";
            // 
            // barBtnCleanAll
            // 
            this.barBtnCleanAll.Caption = "清空全部明细";
            this.barBtnCleanAll.Id = 6;
            this.barBtnCleanAll.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtnCleanAll.ImageOptions.Image")));
            this.barBtnCleanAll.Name = "barBtnCleanAll";
            // 
            // txtPrepay
            // 
            this.txtPrepay.EditValue = "0";
            this.txtPrepay.Location = new System.Drawing.Point(863, 201);
            this.txtPrepay.MaximumSize = new System.Drawing.Size(0, 26);
            this.txtPrepay.MenuManager = this.barManager1;
            this.txtPrepay.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtPrepay.Name = "txtPrepay";
            this.txtPrepay.Properties.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.txtPrepay.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtPrepay.Properties.Appearance.Options.UseBackColor = true;
            this.txtPrepay.Properties.Appearance.Options.UseFont = true;
            this.txtPrepay.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrepay.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPrepay.Size = new System.Drawing.Size(123, 26);
            this.txtPrepay.StyleController = this.layoutControl1;
            this.txtPrepay.TabIndex = 59;
            this.txtPrepay.EditValueChanged += new System.EventHandler(this.txtPrepay_EditValueChanged);
            this.txtPrepay.Click += new System.EventHandler(this.txtPrepay_Click);
            this.txtPrepay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrepay_KeyPress);
            // 
            // cbbCustomerNo
            // 
            this.cbbCustomerNo.Location = new System.Drawing.Point(81, 127);
            this.cbbCustomerNo.MaximumSize = new System.Drawing.Size(0, 26);
            this.cbbCustomerNo.MenuManager = this.barManager1;
            this.cbbCustomerNo.MinimumSize = new System.Drawing.Size(0, 26);
            this.cbbCustomerNo.Name = "cbbCustomerNo";
            this.cbbCustomerNo.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cbbCustomerNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbCustomerNo.Properties.NullText = "";
            this.cbbCustomerNo.Properties.PopupView = this.gridLookUpEdit1View;
            this.cbbCustomerNo.Size = new System.Drawing.Size(158, 26);
            this.cbbCustomerNo.StyleController = this.layoutControl1;
            this.cbbCustomerNo.TabIndex = 58;
            this.cbbCustomerNo.EditValueChanged += new System.EventHandler(this.glueCustomerNo_EditValueChanged);
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // txtCustomerAddress
            // 
            this.txtCustomerAddress.Location = new System.Drawing.Point(81, 241);
            this.txtCustomerAddress.MaximumSize = new System.Drawing.Size(0, 26);
            this.txtCustomerAddress.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtCustomerAddress.Name = "txtCustomerAddress";
            this.txtCustomerAddress.Size = new System.Drawing.Size(158, 26);
            this.txtCustomerAddress.StyleController = this.layoutControl1;
            this.txtCustomerAddress.TabIndex = 55;
            // 
            // txtCustomerPhone
            // 
            this.txtCustomerPhone.Location = new System.Drawing.Point(81, 203);
            this.txtCustomerPhone.MaximumSize = new System.Drawing.Size(0, 26);
            this.txtCustomerPhone.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtCustomerPhone.Name = "txtCustomerPhone";
            this.txtCustomerPhone.Size = new System.Drawing.Size(158, 26);
            this.txtCustomerPhone.StyleController = this.layoutControl1;
            this.txtCustomerPhone.TabIndex = 28;
            // 
            // txtCustomerName
            // 
            this.txtCustomerName.Location = new System.Drawing.Point(81, 165);
            this.txtCustomerName.MaximumSize = new System.Drawing.Size(0, 26);
            this.txtCustomerName.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.Size = new System.Drawing.Size(158, 26);
            this.txtCustomerName.StyleController = this.layoutControl1;
            this.txtCustomerName.TabIndex = 54;
            // 
            // txtActualTotal
            // 
            this.txtActualTotal.EditValue = "0";
            this.txtActualTotal.Location = new System.Drawing.Point(863, 163);
            this.txtActualTotal.MaximumSize = new System.Drawing.Size(0, 26);
            this.txtActualTotal.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtActualTotal.Name = "txtActualTotal";
            this.txtActualTotal.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.txtActualTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtActualTotal.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtActualTotal.Properties.Appearance.Options.UseBackColor = true;
            this.txtActualTotal.Properties.Appearance.Options.UseFont = true;
            this.txtActualTotal.Properties.Appearance.Options.UseForeColor = true;
            this.txtActualTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtActualTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtActualTotal.Size = new System.Drawing.Size(123, 26);
            this.txtActualTotal.StyleController = this.layoutControl1;
            this.txtActualTotal.TabIndex = 53;
            this.txtActualTotal.Click += new System.EventHandler(this.txtPrepay_Click);
            // 
            // txtTotal
            // 
            this.txtTotal.EditValue = "0";
            this.txtTotal.Location = new System.Drawing.Point(863, 125);
            this.txtTotal.MaximumSize = new System.Drawing.Size(0, 26);
            this.txtTotal.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.txtTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtTotal.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtTotal.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotal.Properties.Appearance.Options.UseFont = true;
            this.txtTotal.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Size = new System.Drawing.Size(123, 26);
            this.txtTotal.StyleController = this.layoutControl1;
            this.txtTotal.TabIndex = 52;
            this.txtTotal.Click += new System.EventHandler(this.txtPrepay_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnEdit.Appearance.Options.UseFont = true;
            this.btnEdit.Enabled = false;
            this.btnEdit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.ImageOptions.Image")));
            this.btnEdit.Location = new System.Drawing.Point(198, 4);
            this.btnEdit.MaximumSize = new System.Drawing.Size(0, 60);
            this.btnEdit.MenuManager = this.barManager1;
            this.btnEdit.MinimumSize = new System.Drawing.Size(0, 60);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(188, 60);
            this.btnEdit.StyleController = this.layoutControl1;
            this.btnEdit.TabIndex = 42;
            this.btnEdit.Text = "修改";
            this.btnEdit.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.btnEdit_ShowDropDownControl);
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // cbbPaytype
            // 
            this.cbbPaytype.Location = new System.Drawing.Point(603, 237);
            this.cbbPaytype.MaximumSize = new System.Drawing.Size(0, 26);
            this.cbbPaytype.MinimumSize = new System.Drawing.Size(0, 26);
            this.cbbPaytype.Name = "cbbPaytype";
            this.cbbPaytype.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbbPaytype.Properties.Appearance.Options.UseForeColor = true;
            this.cbbPaytype.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbPaytype.Size = new System.Drawing.Size(157, 26);
            this.cbbPaytype.StyleController = this.layoutControl1;
            this.cbbPaytype.TabIndex = 39;
            // 
            // cbbMainRemark
            // 
            this.cbbMainRemark.Location = new System.Drawing.Point(344, 241);
            this.cbbMainRemark.MaximumSize = new System.Drawing.Size(0, 26);
            this.cbbMainRemark.MinimumSize = new System.Drawing.Size(0, 26);
            this.cbbMainRemark.Name = "cbbMainRemark";
            this.cbbMainRemark.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbbMainRemark.Properties.Appearance.Options.UseForeColor = true;
            this.cbbMainRemark.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbMainRemark.Size = new System.Drawing.Size(154, 26);
            this.cbbMainRemark.StyleController = this.layoutControl1;
            this.cbbMainRemark.TabIndex = 38;
            // 
            // cbbCashier
            // 
            this.cbbCashier.Location = new System.Drawing.Point(344, 203);
            this.cbbCashier.MaximumSize = new System.Drawing.Size(0, 26);
            this.cbbCashier.MinimumSize = new System.Drawing.Size(0, 26);
            this.cbbCashier.Name = "cbbCashier";
            this.cbbCashier.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbbCashier.Properties.Appearance.Options.UseForeColor = true;
            this.cbbCashier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbCashier.Size = new System.Drawing.Size(154, 26);
            this.cbbCashier.StyleController = this.layoutControl1;
            this.cbbCashier.TabIndex = 36;
            // 
            // cbbAccountant
            // 
            this.cbbAccountant.Location = new System.Drawing.Point(344, 165);
            this.cbbAccountant.MaximumSize = new System.Drawing.Size(0, 26);
            this.cbbAccountant.MinimumSize = new System.Drawing.Size(0, 26);
            this.cbbAccountant.Name = "cbbAccountant";
            this.cbbAccountant.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbbAccountant.Properties.Appearance.Options.UseForeColor = true;
            this.cbbAccountant.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbAccountant.Size = new System.Drawing.Size(154, 26);
            this.cbbAccountant.StyleController = this.layoutControl1;
            this.cbbAccountant.TabIndex = 35;
            // 
            // cbbApprove
            // 
            this.cbbApprove.Location = new System.Drawing.Point(344, 127);
            this.cbbApprove.MaximumSize = new System.Drawing.Size(0, 26);
            this.cbbApprove.MinimumSize = new System.Drawing.Size(0, 26);
            this.cbbApprove.Name = "cbbApprove";
            this.cbbApprove.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbbApprove.Properties.Appearance.Options.UseForeColor = true;
            this.cbbApprove.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbApprove.Size = new System.Drawing.Size(154, 26);
            this.cbbApprove.StyleController = this.layoutControl1;
            this.cbbApprove.TabIndex = 34;
            // 
            // deReceiptDate
            // 
            this.deReceiptDate.EditValue = null;
            this.deReceiptDate.Location = new System.Drawing.Point(603, 199);
            this.deReceiptDate.MaximumSize = new System.Drawing.Size(0, 26);
            this.deReceiptDate.MinimumSize = new System.Drawing.Size(0, 26);
            this.deReceiptDate.Name = "deReceiptDate";
            this.deReceiptDate.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.deReceiptDate.Properties.Appearance.Options.UseForeColor = true;
            this.deReceiptDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deReceiptDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deReceiptDate.Size = new System.Drawing.Size(157, 26);
            this.deReceiptDate.StyleController = this.layoutControl1;
            this.deReceiptDate.TabIndex = 30;
            // 
            // cbbStatus
            // 
            this.cbbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbStatus.Location = new System.Drawing.Point(603, 161);
            this.cbbStatus.MaximumSize = new System.Drawing.Size(0, 26);
            this.cbbStatus.MinimumSize = new System.Drawing.Size(0, 26);
            this.cbbStatus.Name = "cbbStatus";
            this.cbbStatus.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbbStatus.Properties.Appearance.Options.UseForeColor = true;
            this.cbbStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbStatus.Size = new System.Drawing.Size(157, 26);
            this.cbbStatus.StyleController = this.layoutControl1;
            this.cbbStatus.TabIndex = 20;
            this.cbbStatus.SelectedIndexChanged += new System.EventHandler(this.cbbStatus_SelectedIndexChanged);
            // 
            // btnAdd_Print
            // 
            this.btnAdd_Print.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnAdd_Print.Appearance.Options.UseFont = true;
            this.btnAdd_Print.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd_Print.ImageOptions.Image")));
            this.btnAdd_Print.Location = new System.Drawing.Point(785, 4);
            this.btnAdd_Print.MaximumSize = new System.Drawing.Size(0, 60);
            this.btnAdd_Print.MenuManager = this.barManager1;
            this.btnAdd_Print.MinimumSize = new System.Drawing.Size(0, 60);
            this.btnAdd_Print.Name = "btnAdd_Print";
            this.btnAdd_Print.Size = new System.Drawing.Size(215, 60);
            this.btnAdd_Print.StyleController = this.layoutControl1;
            this.btnAdd_Print.TabIndex = 19;
            this.btnAdd_Print.Text = "开单并打印";
            this.btnAdd_Print.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.btnAdd_Print_ShowDropDownControl);
            this.btnAdd_Print.Click += new System.EventHandler(this.btnAdd_Print_Click);
            // 
            // btnAdd_Preview
            // 
            this.btnAdd_Preview.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnAdd_Preview.Appearance.Options.UseFont = true;
            this.btnAdd_Preview.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd_Preview.ImageOptions.Image")));
            this.btnAdd_Preview.Location = new System.Drawing.Point(588, 4);
            this.btnAdd_Preview.MaximumSize = new System.Drawing.Size(0, 60);
            this.btnAdd_Preview.MenuManager = this.barManager1;
            this.btnAdd_Preview.MinimumSize = new System.Drawing.Size(0, 60);
            this.btnAdd_Preview.Name = "btnAdd_Preview";
            this.btnAdd_Preview.Size = new System.Drawing.Size(189, 60);
            this.btnAdd_Preview.StyleController = this.layoutControl1;
            this.btnAdd_Preview.TabIndex = 18;
            this.btnAdd_Preview.Text = "开单并预览";
            this.btnAdd_Preview.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.btnAdd_Preview_ShowDropDownControl);
            this.btnAdd_Preview.Click += new System.EventHandler(this.btnAdd_Preview_Click);
            // 
            // btnClean
            // 
            this.btnClean.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnClean.Appearance.Options.UseFont = true;
            this.btnClean.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnClean.ImageOptions.Image")));
            this.btnClean.Location = new System.Drawing.Point(2, 4);
            this.btnClean.MaximumSize = new System.Drawing.Size(0, 60);
            this.btnClean.MinimumSize = new System.Drawing.Size(0, 60);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(188, 60);
            this.btnClean.StyleController = this.layoutControl1;
            this.btnClean.TabIndex = 16;
            this.btnClean.Text = "清空";
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.ImageOptions.Image")));
            this.btnAdd.Location = new System.Drawing.Point(394, 4);
            this.btnAdd.MaximumSize = new System.Drawing.Size(0, 60);
            this.btnAdd.MinimumSize = new System.Drawing.Size(0, 60);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(186, 60);
            this.btnAdd.StyleController = this.layoutControl1;
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "开单";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblReceiptNo
            // 
            this.lblReceiptNo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReceiptNo.ForeColor = System.Drawing.Color.Red;
            this.lblReceiptNo.Location = new System.Drawing.Point(601, 125);
            this.lblReceiptNo.MaximumSize = new System.Drawing.Size(0, 26);
            this.lblReceiptNo.MinimumSize = new System.Drawing.Size(0, 26);
            this.lblReceiptNo.Name = "lblReceiptNo";
            this.lblReceiptNo.Size = new System.Drawing.Size(161, 26);
            this.lblReceiptNo.TabIndex = 40;
            this.lblReceiptNo.Text = "000001";
            this.lblReceiptNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3,
            this.layoutControlGroup5,
            this.layoutControlGroup4,
            this.layoutControlItem8,
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem14});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1002, 322);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlGroup2.CaptionImageOptions.Image")));
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem7,
            this.layoutControlItem9,
            this.layoutControlItem6});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 68);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(260, 225);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 5, 5, 10);
            this.layoutControlGroup2.Text = "客户信息";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.txtCustomerName;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(233, 38);
            this.layoutControlItem5.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlItem5.Text = "客户名称";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.txtCustomerPhone;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 76);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(233, 38);
            this.layoutControlItem7.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlItem7.Text = "客户电话";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.txtCustomerAddress;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 114);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(233, 38);
            this.layoutControlItem9.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlItem9.Text = "客户地址";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cbbCustomerNo;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(233, 38);
            this.layoutControlItem6.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlItem6.Text = "客户编号";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlGroup3.CaptionImageOptions.Image")));
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemCashier,
            this.itemMainRemark,
            this.itemAccountant,
            this.itemApprove});
            this.layoutControlGroup3.Location = new System.Drawing.Point(260, 68);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(259, 225);
            this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 10);
            this.layoutControlGroup3.Text = "员工信息";
            // 
            // itemCashier
            // 
            this.itemCashier.Control = this.cbbCashier;
            this.itemCashier.Location = new System.Drawing.Point(0, 76);
            this.itemCashier.Name = "itemCashier";
            this.itemCashier.Size = new System.Drawing.Size(229, 38);
            this.itemCashier.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.itemCashier.Text = "出纳";
            this.itemCashier.TextSize = new System.Drawing.Size(60, 18);
            // 
            // itemMainRemark
            // 
            this.itemMainRemark.Control = this.cbbMainRemark;
            this.itemMainRemark.Location = new System.Drawing.Point(0, 114);
            this.itemMainRemark.Name = "itemMainRemark";
            this.itemMainRemark.Size = new System.Drawing.Size(229, 38);
            this.itemMainRemark.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.itemMainRemark.Text = "收据备注";
            this.itemMainRemark.TextSize = new System.Drawing.Size(60, 18);
            // 
            // itemAccountant
            // 
            this.itemAccountant.Control = this.cbbAccountant;
            this.itemAccountant.Location = new System.Drawing.Point(0, 38);
            this.itemAccountant.Name = "itemAccountant";
            this.itemAccountant.Size = new System.Drawing.Size(229, 38);
            this.itemAccountant.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.itemAccountant.Text = "会计";
            this.itemAccountant.TextSize = new System.Drawing.Size(60, 18);
            // 
            // itemApprove
            // 
            this.itemApprove.Control = this.cbbApprove;
            this.itemApprove.Location = new System.Drawing.Point(0, 0);
            this.itemApprove.Name = "itemApprove";
            this.itemApprove.Size = new System.Drawing.Size(229, 38);
            this.itemApprove.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.itemApprove.Text = "核准";
            this.itemApprove.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlGroup5.CaptionImageOptions.Image")));
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem1,
            this.layoutControlItem12,
            this.layoutControlItem13});
            this.layoutControlGroup5.Location = new System.Drawing.Point(781, 68);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(221, 225);
            this.layoutControlGroup5.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 2, 5, 10);
            this.layoutControlGroup5.Text = "金额计算";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.txtTotal;
            this.layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(194, 38);
            this.layoutControlItem3.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem3.Text = "合计金额";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txtActualTotal;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(194, 38);
            this.layoutControlItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem1.Text = "合计实收";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.txtPrepay;
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 76);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(194, 38);
            this.layoutControlItem12.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem12.Text = "订金金额";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.txtUnpay;
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 114);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(194, 38);
            this.layoutControlItem13.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem13.Text = "尾款金额";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlGroup4.CaptionImageOptions.Image")));
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemReceiptDate,
            this.itemReceiptNo,
            this.itemStatus,
            this.itemPaytype});
            this.layoutControlGroup4.Location = new System.Drawing.Point(519, 68);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(262, 225);
            this.layoutControlGroup4.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 10);
            this.layoutControlGroup4.Text = "单据信息";
            // 
            // itemReceiptDate
            // 
            this.itemReceiptDate.Control = this.deReceiptDate;
            this.itemReceiptDate.Location = new System.Drawing.Point(0, 72);
            this.itemReceiptDate.Name = "itemReceiptDate";
            this.itemReceiptDate.Size = new System.Drawing.Size(232, 38);
            this.itemReceiptDate.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.itemReceiptDate.Text = "开单日期";
            this.itemReceiptDate.TextSize = new System.Drawing.Size(60, 18);
            this.itemReceiptDate.DoubleClick += new System.EventHandler(this.itemReceiptDate_DoubleClick);
            // 
            // itemReceiptNo
            // 
            this.itemReceiptNo.Control = this.lblReceiptNo;
            this.itemReceiptNo.CustomizationFormText = "单据编号";
            this.itemReceiptNo.Location = new System.Drawing.Point(0, 0);
            this.itemReceiptNo.Name = "itemReceiptNo";
            this.itemReceiptNo.Size = new System.Drawing.Size(232, 34);
            this.itemReceiptNo.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.itemReceiptNo.Text = "单据编号";
            this.itemReceiptNo.TextSize = new System.Drawing.Size(60, 18);
            this.itemReceiptNo.DoubleClick += new System.EventHandler(this.itemReceiptNo_DoubleClick);
            // 
            // itemStatus
            // 
            this.itemStatus.Control = this.cbbStatus;
            this.itemStatus.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.itemStatus.Location = new System.Drawing.Point(0, 34);
            this.itemStatus.Name = "itemStatus";
            this.itemStatus.Size = new System.Drawing.Size(232, 38);
            this.itemStatus.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.itemStatus.Text = "单据状态";
            this.itemStatus.TextSize = new System.Drawing.Size(60, 18);
            // 
            // itemPaytype
            // 
            this.itemPaytype.Control = this.cbbPaytype;
            this.itemPaytype.Location = new System.Drawing.Point(0, 110);
            this.itemPaytype.Name = "itemPaytype";
            this.itemPaytype.Size = new System.Drawing.Size(232, 42);
            this.itemPaytype.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.itemPaytype.Text = "收款方式";
            this.itemPaytype.TextSize = new System.Drawing.Size(60, 18);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.btnClean;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(194, 68);
            this.layoutControlItem8.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.layoutControlItem8.Text = "清空输入";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnEdit;
            this.layoutControlItem2.Location = new System.Drawing.Point(194, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(196, 68);
            this.layoutControlItem2.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem2.Text = "修改";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnAdd;
            this.layoutControlItem4.Location = new System.Drawing.Point(390, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(194, 68);
            this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem4.Text = "保存单据";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.btnAdd_Preview;
            this.layoutControlItem10.Location = new System.Drawing.Point(584, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(197, 68);
            this.layoutControlItem10.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem10.Text = "开单并预览";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.btnAdd_Print;
            this.layoutControlItem11.Location = new System.Drawing.Point(781, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(221, 68);
            this.layoutControlItem11.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 0, 2, 2);
            this.layoutControlItem11.Text = "开单并打印";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // timerReceiptDate
            // 
            this.timerReceiptDate.Interval = 1000;
            this.timerReceiptDate.Tick += new System.EventHandler(this.timerReceiptDate_Tick);
            // 
            // pmTemplate
            // 
            this.pmTemplate.Manager = this.barManager1;
            this.pmTemplate.MenuCaption = "选择模板";
            this.pmTemplate.Name = "pmTemplate";
            this.pmTemplate.ShowCaption = true;
            // 
            // pmHead
            // 
            this.pmHead.Manager = this.barManager1;
            this.pmHead.Name = "pmHead";
            // 
            // pmDetail
            // 
            this.pmDetail.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCleanSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCleanAll)});
            this.pmDetail.Manager = this.barManager1;
            this.pmDetail.Name = "pmDetail";
            // 
            // dgvGoods
            // 
            this.dgvGoods.AllowUserToAddRows = false;
            this.dgvGoods.AllowUserToDeleteRows = false;
            this.dgvGoods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoods.Location = new System.Drawing.Point(5, 78);
            this.dgvGoods.Name = "dgvGoods";
            this.dgvGoods.ReadOnly = true;
            this.dgvGoods.RowHeadersWidth = 60;
            this.dgvGoods.RowTemplate.Height = 40;
            this.dgvGoods.Size = new System.Drawing.Size(900, 248);
            this.dgvGoods.TabIndex = 33;
            this.dgvGoods.Visible = false;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.Location = new System.Drawing.Point(2, 37);
            this.dgvDetail.Margin = new System.Windows.Forms.Padding(0);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.RowHeadersWidth = 60;
            this.dgvDetail.RowTemplate.Height = 40;
            this.dgvDetail.Size = new System.Drawing.Size(998, 447);
            this.dgvDetail.TabIndex = 43;
            // 
            // groupControl1
            // 
            this.groupControl1.CaptionImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("groupControl1.CaptionImageOptions.Image")));
            this.groupControl1.Controls.Add(this.dgvGoods);
            this.groupControl1.Controls.Add(this.dgvDetail);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(10, 332);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1002, 486);
            this.groupControl1.TabIndex = 43;
            this.groupControl1.Text = "收据明细";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 295);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(998, 25);
            this.label1.TabIndex = 61;
            this.label1.Text = "label1";
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.label1;
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 293);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(1002, 29);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // FrmEdit
            // 
            this.ClientSize = new System.Drawing.Size(1022, 828);
            this.ControlBox = false;
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmEdit";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "新开单据";
            this.Load += new System.EventHandler(this.frmEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUnpay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrepay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbCustomerNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActualTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPaytype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbMainRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbCashier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbAccountant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbApprove.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deReceiptDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deReceiptDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCashier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemMainRemark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAccountant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemApprove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemReceiptDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemReceiptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemPaytype)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmHead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton btnClean;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.DropDownButton btnAdd_Print;
        private DevExpress.XtraEditors.DropDownButton btnAdd_Preview;
        private DevExpress.XtraLayout.LayoutControlItem itemStatus;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraEditors.DateEdit deReceiptDate;
        private DevExpress.XtraLayout.LayoutControlItem itemReceiptDate;
        private DevExpress.XtraEditors.ComboBoxEdit cbbMainRemark;
        private DevExpress.XtraEditors.ComboBoxEdit cbbCashier;
        private DevExpress.XtraEditors.ComboBoxEdit cbbAccountant;
        private DevExpress.XtraEditors.ComboBoxEdit cbbApprove;
        private DevExpress.XtraLayout.LayoutControlItem itemApprove;
        private DevExpress.XtraLayout.LayoutControlItem itemAccountant;
        private DevExpress.XtraLayout.LayoutControlItem itemCashier;
        private DevExpress.XtraLayout.LayoutControlItem itemMainRemark;
        private System.Windows.Forms.Timer timerReceiptDate;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbbPaytype;
        private DevExpress.XtraLayout.LayoutControlItem itemPaytype;
        private DevExpress.XtraBars.PopupMenu pmTemplate;
        public DevExpress.XtraEditors.TextEdit txtTotal;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        public DevExpress.XtraEditors.TextEdit txtActualTotal;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        public DevExpress.XtraEditors.DropDownButton btnEdit;
        private DevExpress.XtraEditors.TextEdit txtCustomerName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.TextEdit txtCustomerPhone;
        private DevExpress.XtraEditors.TextEdit txtCustomerAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem itemReceiptNo;
        public System.Windows.Forms.Label lblReceiptNo;
        public DevExpress.XtraEditors.ComboBoxEdit cbbStatus;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu pmHead;
        private DevExpress.XtraBars.PopupMenu pmDetail;
        private DevExpress.XtraBars.BarButtonItem barBtnCleanSelected;
        private DevExpress.XtraBars.BarButtonItem barBtnCleanAll;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraEditors.GridLookUpEdit cbbCustomerNo;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.DataGridView dgvGoods;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.TextEdit txtUnpay;
        private DevExpress.XtraEditors.TextEdit txtPrepay;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        public System.Windows.Forms.DataGridView dgvDetail;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
    }
}
