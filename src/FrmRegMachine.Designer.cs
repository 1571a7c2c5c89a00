namespace Avatar {
    partial class FrmRegMachine {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegMachine));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblCopyMachineID = new System.Windows.Forms.Label();
            this.picSuccess = new System.Windows.Forms.PictureBox();
            this.picWrong = new System.Windows.Forms.PictureBox();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.btnReg = new DevExpress.XtraEditors.SimpleButton();
            this.txtMachine = new DevExpress.XtraEditors.TextEdit();
            this.txtUserLicense = new DevExpress.XtraEditors.TextEdit();
            this.lblRemainingTrialDays = new DevExpress.XtraEditors.LabelControl();
            this.lblRemainingCaption = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblDifferent = new DevExpress.XtraEditors.LabelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnEncrypt = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnHardware = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSqliteTool = new DevExpress.XtraBars.BarButtonItem();
            this.pmDeveloper = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gcBuy = new DevExpress.XtraEditors.GroupControl();
            this.picTaobao = new System.Windows.Forms.PictureBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.gcReg = new DevExpress.XtraEditors.GroupControl();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.gcNotice = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.picSuccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWrong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDeveloper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBuy)).BeginInit();
            this.gcBuy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTaobao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcReg)).BeginInit();
            this.gcReg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcNotice)).BeginInit();
            this.gcNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(243, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "机器码:";
            // 
            // lblLicense
            // 
            this.lblLicense.AutoSize = true;
            this.lblLicense.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLicense.Location = new System.Drawing.Point(243, 84);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(83, 20);
            this.lblLicense.TabIndex = 3;
            this.lblLicense.Text = "注册码:";
            this.lblLicense.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblLicense_MouseUp);
            // 
            // lblCopyMachineID
            // 
            this.lblCopyMachineID.AutoSize = true;
            this.lblCopyMachineID.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCopyMachineID.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCopyMachineID.Location = new System.Drawing.Point(653, 47);
            this.lblCopyMachineID.Name = "lblCopyMachineID";
            this.lblCopyMachineID.Size = new System.Drawing.Size(44, 17);
            this.lblCopyMachineID.TabIndex = 5;
            this.lblCopyMachineID.Text = "复制";
            this.lblCopyMachineID.Click += new System.EventHandler(this.lblCopyMachineID_Click);
            // 
            // picSuccess
            // 
            this.picSuccess.Image = ((System.Drawing.Image)(resources.GetObject("picSuccess.Image")));
            this.picSuccess.Location = new System.Drawing.Point(656, 81);
            this.picSuccess.Name = "picSuccess";
            this.picSuccess.Size = new System.Drawing.Size(28, 28);
            this.picSuccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSuccess.TabIndex = 13;
            this.picSuccess.TabStop = false;
            // 
            // picWrong
            // 
            this.picWrong.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWrong.Image = ((System.Drawing.Image)(resources.GetObject("picWrong.Image")));
            this.picWrong.Location = new System.Drawing.Point(656, 81);
            this.picWrong.Name = "picWrong";
            this.picWrong.Size = new System.Drawing.Size(28, 28);
            this.picWrong.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWrong.TabIndex = 12;
            this.picWrong.TabStop = false;
            this.picWrong.Click += new System.EventHandler(this.picWrong_Click);
            // 
            // btnExit
            // 
            this.btnExit.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnExit.Appearance.Options.UseFont = true;
            this.btnExit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.ImageOptions.Image")));
            this.btnExit.Location = new System.Drawing.Point(460, 198);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(193, 45);
            this.btnExit.TabIndex = 10;
            this.btnExit.Text = "关闭界面";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnReg
            // 
            this.btnReg.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnReg.Appearance.Options.UseFont = true;
            this.btnReg.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnReg.ImageOptions.Image")));
            this.btnReg.Location = new System.Drawing.Point(243, 198);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(193, 45);
            this.btnReg.TabIndex = 9;
            this.btnReg.Text = "注册软件";
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // txtMachine
            // 
            this.txtMachine.EditValue = "XXXXXXXX-XXXXXXXX";
            this.txtMachine.Location = new System.Drawing.Point(349, 41);
            this.txtMachine.Name = "txtMachine";
            this.txtMachine.Properties.Appearance.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.txtMachine.Properties.Appearance.Options.UseFont = true;
            this.txtMachine.Properties.ReadOnly = true;
            this.txtMachine.Size = new System.Drawing.Size(304, 28);
            this.txtMachine.TabIndex = 28;
            this.txtMachine.Click += new System.EventHandler(this.lblCopyMachineID_Click);
            // 
            // txtUserLicense
            // 
            this.txtUserLicense.EditValue = "XXXX-XXXX-XXXX-XXXX";
            this.txtUserLicense.Location = new System.Drawing.Point(349, 81);
            this.txtUserLicense.Name = "txtUserLicense";
            this.txtUserLicense.Properties.Appearance.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.txtUserLicense.Properties.Appearance.Options.UseFont = true;
            this.txtUserLicense.Size = new System.Drawing.Size(304, 28);
            this.txtUserLicense.TabIndex = 29;
            this.txtUserLicense.TextChanged += new System.EventHandler(this.txtUserLicense_TextChanged);
            this.txtUserLicense.Click += new System.EventHandler(this.txtUserLicense_Click);
            // 
            // lblRemainingTrialDays
            // 
            this.lblRemainingTrialDays.Appearance.Font = new System.Drawing.Font("新宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblRemainingTrialDays.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblRemainingTrialDays.Appearance.Options.UseFont = true;
            this.lblRemainingTrialDays.Appearance.Options.UseForeColor = true;
            this.lblRemainingTrialDays.Location = new System.Drawing.Point(389, 163);
            this.lblRemainingTrialDays.Name = "lblRemainingTrialDays";
            this.lblRemainingTrialDays.Size = new System.Drawing.Size(12, 22);
            this.lblRemainingTrialDays.TabIndex = 30;
            this.lblRemainingTrialDays.Text = "7";
            // 
            // lblRemainingCaption
            // 
            this.lblRemainingCaption.Appearance.Font = new System.Drawing.Font("新宋体", 12F);
            this.lblRemainingCaption.Appearance.Options.UseFont = true;
            this.lblRemainingCaption.Location = new System.Drawing.Point(243, 164);
            this.lblRemainingCaption.Name = "lblRemainingCaption";
            this.lblRemainingCaption.Size = new System.Drawing.Size(140, 20);
            this.lblRemainingCaption.TabIndex = 31;
            this.lblRemainingCaption.Text = "剩余试用天数：";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblDifferent
            // 
            this.lblDifferent.Appearance.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblDifferent.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblDifferent.Appearance.Options.UseFont = true;
            this.lblDifferent.Appearance.Options.UseForeColor = true;
            this.lblDifferent.Location = new System.Drawing.Point(243, 124);
            this.lblDifferent.Name = "lblDifferent";
            this.lblDifferent.Size = new System.Drawing.Size(379, 20);
            this.lblDifferent.TabIndex = 32;
            this.lblDifferent.Text = "未注册限制：倒计时30分后停止自动截屏";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnEncrypt,
            this.barBtnHardware,
            this.barBtnSqliteTool});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(753, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 624);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(753, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 624);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(753, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 624);
            // 
            // barBtnEncrypt
            // 
            this.barBtnEncrypt.Caption = "+++加密数据库+++";
            this.barBtnEncrypt.Id = 0;
            this.barBtnEncrypt.Name = "barBtnEncrypt";
            this.barBtnEncrypt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnEncrypt_ItemClick);
            // 
            // barBtnHardware
            // 
            this.barBtnHardware.Caption = "硬件信息";
            this.barBtnHardware.Id = 1;
            this.barBtnHardware.Name = "barBtnHardware";
            this.barBtnHardware.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnHardware_ItemClick);
            // 
            // barBtnSqliteTool
            // 
            this.barBtnSqliteTool.Caption = "SQLite";
            this.barBtnSqliteTool.Id = 2;
            this.barBtnSqliteTool.Name = "barBtnSqliteTool";
            this.barBtnSqliteTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSqliteTool_ItemClick);
            // 
            // pmDeveloper
            // 
            this.pmDeveloper.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEncrypt),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnHardware),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSqliteTool)});
            this.pmDeveloper.Manager = this.barManager1;
            this.pmDeveloper.Name = "pmDeveloper";
            // 
            // gcBuy
            // 
            this.gcBuy.Controls.Add(this.picTaobao);
            this.gcBuy.Controls.Add(this.labelControl2);
            this.gcBuy.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcBuy.Location = new System.Drawing.Point(0, 0);
            this.gcBuy.Name = "gcBuy";
            this.gcBuy.Size = new System.Drawing.Size(753, 86);
            this.gcBuy.TabIndex = 42;
            this.gcBuy.Text = "一、购买方式";
            // 
            // picTaobao
            // 
            this.picTaobao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picTaobao.Image = ((System.Drawing.Image)(resources.GetObject("picTaobao.Image")));
            this.picTaobao.Location = new System.Drawing.Point(12, 29);
            this.picTaobao.Name = "picTaobao";
            this.picTaobao.Size = new System.Drawing.Size(156, 41);
            this.picTaobao.TabIndex = 5;
            this.picTaobao.TabStop = false;
            this.picTaobao.Click += new System.EventHandler(this.picTaobao_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl2.Location = new System.Drawing.Point(249, 32);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(476, 42);
            superToolTip2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem2.Text = "前往<color=red>淘宝店</color>购买，人工发送注册码，急用者请前往<color=red>软行天下</color>购买";
            superToolTip2.Items.Add(toolTipItem2);
            this.labelControl2.SuperTip = superToolTip2;
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "注册码以人工客服方式发送，订单付款后复制机器码发给客服，\r\n客服收到机器码后计算注册码回复给您，淘宝交易安全可靠！";
            this.labelControl2.Click += new System.EventHandler(this.picTaobao_Click);
            // 
            // gcReg
            // 
            this.gcReg.Controls.Add(this.label4);
            this.gcReg.Controls.Add(this.label3);
            this.gcReg.Controls.Add(this.pictureBox1);
            this.gcReg.Controls.Add(this.lblLicense);
            this.gcReg.Controls.Add(this.label1);
            this.gcReg.Controls.Add(this.txtMachine);
            this.gcReg.Controls.Add(this.lblCopyMachineID);
            this.gcReg.Controls.Add(this.txtUserLicense);
            this.gcReg.Controls.Add(this.btnReg);
            this.gcReg.Controls.Add(this.lblDifferent);
            this.gcReg.Controls.Add(this.lblRemainingCaption);
            this.gcReg.Controls.Add(this.btnExit);
            this.gcReg.Controls.Add(this.lblRemainingTrialDays);
            this.gcReg.Controls.Add(this.picWrong);
            this.gcReg.Controls.Add(this.picSuccess);
            this.gcReg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gcReg.Location = new System.Drawing.Point(0, 357);
            this.gcReg.Name = "gcReg";
            this.gcReg.Size = new System.Drawing.Size(753, 267);
            this.gcReg.TabIndex = 43;
            this.gcReg.Text = "三、激活软件";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(203, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 288);
            this.label4.TabIndex = 37;
            this.label4.Text = "|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(9, 69);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(174, 174);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(65, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 17);
            this.label1.TabIndex = 34;
            this.label1.Text = "公众号";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(2, 26);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Padding = new System.Windows.Forms.Padding(10);
            this.labelControl3.Size = new System.Drawing.Size(749, 209);
            this.labelControl3.TabIndex = 26;
            this.labelControl3.Text = resources.GetString("labelControl3.Text");
            // 
            // gcNotice
            // 
            this.gcNotice.Controls.Add(this.labelControl3);
            this.gcNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcNotice.Location = new System.Drawing.Point(0, 86);
            this.gcNotice.Name = "gcNotice";
            this.gcNotice.Size = new System.Drawing.Size(753, 271);
            this.gcNotice.TabIndex = 44;
            this.gcNotice.Text = "二、购买协议";
            // 
            // FrmRegMachine
            // 
            this.ClientSize = new System.Drawing.Size(753, 624);
            this.ControlBox = false;
            this.Controls.Add(this.gcNotice);
            this.Controls.Add(this.gcReg);
            this.Controls.Add(this.gcBuy);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegMachine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "注册软件";
            this.Load += new System.EventHandler(this.FrmRegMachine_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRegMachine_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picSuccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWrong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDeveloper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBuy)).EndInit();
            this.gcBuy.ResumeLayout(false);
            this.gcBuy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTaobao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcReg)).EndInit();
            this.gcReg.ResumeLayout(false);
            this.gcReg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcNotice)).EndInit();
            this.gcNotice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.Label lblCopyMachineID;
	
		private DevExpress.XtraEditors.SimpleButton btnReg;
		private DevExpress.XtraEditors.SimpleButton btnExit; 
		private System.Windows.Forms.PictureBox picWrong;
		private System.Windows.Forms.PictureBox picSuccess;
		private DevExpress.XtraEditors.TextEdit txtMachine;
		private DevExpress.XtraEditors.TextEdit txtUserLicense;
		private DevExpress.XtraEditors.LabelControl lblRemainingTrialDays;
		private DevExpress.XtraEditors.LabelControl lblRemainingCaption;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraEditors.LabelControl lblDifferent;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barBtnEncrypt;
		private DevExpress.XtraBars.BarButtonItem barBtnHardware;
		private DevExpress.XtraBars.BarButtonItem barBtnSqliteTool;
		private DevExpress.XtraBars.PopupMenu pmDeveloper;
        private DevExpress.XtraEditors.GroupControl gcNotice;
        private DevExpress.XtraEditors.GroupControl gcReg; 
        private DevExpress.XtraEditors.GroupControl gcBuy;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.PictureBox picTaobao;
        private System.Windows.Forms.Label label4;
    }
}
