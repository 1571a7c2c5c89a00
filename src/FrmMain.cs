/*
 * Builds the main MDI window that hosts every other form as a tab and wires each menu item to the
 * form it opens. On load it fills the status bar, runs the registration check, and starts a
 * one-shot timer. That timer then creates the list and edit forms as the first two tabs. The tabs'
 * image indexes double as markers: 0 is the list tab, and 1 or 2 is the edit tab in new or modify
 * mode. ChangeActiveTab searches for those markers to switch between the two tabs. On close, the
 * main form backs up the SQLite database and saves the current skin name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.LookAndFeel;
namespace Avatar
{
    public partial class FrmMain : XtraForm
    {
        /// <summary>
        /// Points to the most recently constructed main form, assigned before InitializeComponent
        /// so it is set even while controls are being built.
        /// </summary>
        public static FrmMain Instance;

        public FrmMain()
        {
            Instance = this;
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Replaces the designer caption with the software name followed by the version number.
            this.Text = string.Format("{0} {1}", AHelper.SOFTNAME, "3.7");
            barStcUser.Caption = "当前用户:" + CurrentUser.Username;
            barStcPower.Caption = "用户权限:" + CurrentUser.Power;
            barStcIP.Caption = "本机IP:" + SystemHelper.GetLocalIP();
            barBtnSoftPath.Caption = "程序目录:" + Application.StartupPath;
            // Runs before the timer starts, so an unregistered copy shows its modal registration
            // dialog while Load is still running.
            CheckLoveDollars();
            // A 100 ms delay lets Load finish before the default child forms are created in
            // tmrInit_Tick.
            tmrInit.Interval = 100;
            tmrInit.Enabled = true;
            xtraTabbedMdiManager1.MdiParent = this;
            xtraTabbedMdiManager1.FloatOnDrag = DefaultBoolean.True;
            ReceiptHelper.InitTranslate(this);
            // The shortcut item stays in the system menu but is never shown, so its empty handler
            // cannot be reached from the UI.
            barBtnCreateShortCut.Visibility = BarItemVisibility.Never;//创建快捷方式功能对用户无实际作用，故隐藏之
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including a close started by switching users.
            DBHelper.BackupSQLite();
            // nameof yields the literal key "SkinName", so the skin is stored under section Main,
            // key SkinName.
            IniHelper.WriteString("Main", nameof(UserLookAndFeel.Default.SkinName), UserLookAndFeel.Default.SkinName, null);
        }

        private void tmrInit_Tick(object sender, EventArgs e)
        {
            try
            {
                // The finally block disables the timer even if form creation throws, so
                // initialisation is attempted only once per load.
                InitDefaultForm();
            }
            finally
            {
                tmrInit.Enabled = false;
            }
        }

        #region
        public void InitDefaultForm()
        {
            xtraTabbedMdiManager1.MdiParent = this;
            xtraTabbedMdiManager1.ClosePageButtonShowMode = ClosePageButtonShowMode.InActiveTabPageAndTabControlHeader;
            xtraTabbedMdiManager1.Images = imgCollection;
            // Reuses an open form registered under the name frmList rather than creating a second
            // list form.
            Form frmListForm = Application.OpenForms["frmList"];
            if (frmListForm == null) frmListForm = new FrmList();
            frmListForm.MdiParent = this;
            frmListForm.Show();
            // Assumes the list form became the first tab; image 0 tags it so ChangeActiveTab can
            // find it later.
            xtraTabbedMdiManager1.Pages[0].ImageIndex = 0;
            // The list tab cannot be closed from its tab header.
            xtraTabbedMdiManager1.Pages[0].ShowCloseButton = DefaultBoolean.False;
            Form frmEditForm = Application.OpenForms["frmEdit"];
            if (frmEditForm == null) frmEditForm = new FrmEdit();
            frmEditForm.MdiParent = this;
            frmEditForm.Show();
            // The edit form is expected as the second tab, tagged with image 1 for new-receipt
            // mode.
            xtraTabbedMdiManager1.Pages[1].ImageIndex = 1;
            xtraTabbedMdiManager1.Pages[1].ShowCloseButton = DefaultBoolean.False;
        }

        /// <summary>
        /// 验证是否注册
        /// </summary>
        public void CheckLoveDollars()
        {
            // The version and build date here are fixed strings, independent of the assembly
            // version.
            barStcVersion.Caption = string.Format("版本号:{0}({1})", "3.7", "2022-07-01");
            barStcCompile.Caption = "版本类型:单机版";
            // Stores the registration result in a shared flag read elsewhere; the flag is set only
            // here, so registering later through the menu does not refresh it or the status
            // captions.
            ALLHelper.IsLoveDollars = RegMachineHelper.CheckRegResult();
            if (ALLHelper.IsLoveDollars)
            {
                barStcRegister.Caption = "注册状态:已注册";
            }
            else
            {
                barStcRegister.Caption = "注册状态:未注册";
                barStcRegister.ItemAppearance.Normal.ForeColor = Color.Red;
                // Blocks until the registration dialog is closed, and its outcome is not read
                // back.
                FrmRegMachine frmRegMachine = new FrmRegMachine();
                frmRegMachine.ShowDialog();
            }
        }

        /// <summary>
        /// Requires both default tabs to exist, as InitDefaultForm creates them. isEditTab true
        /// switches the edit tab to modify mode and brings it forward; false returns it to new mode
        /// and brings the list tab forward.
        /// </summary>
        public void ChangeActiveTab(bool isEditTab)
        {
            int indexListTab = -1, indexEditTab = -1;
            // Tabs are found by image index rather than position, because tabs opened from the
            // menus can change the order. If several pages match, the last one wins.
            for (int i = 0; i < xtraTabbedMdiManager1.Pages.Count; i++)
            {
                if (xtraTabbedMdiManager1.Pages[i].ImageIndex == 0)//查询窗体
                    indexListTab = i;
                if (xtraTabbedMdiManager1.Pages[i].ImageIndex == 1 || xtraTabbedMdiManager1.Pages[i].ImageIndex == 2)//新开，修改窗体
                    indexEditTab = i;
            }
            if (isEditTab)
            {
                xtraTabbedMdiManager1.Pages[indexEditTab].Text = "修改单据";
                xtraTabbedMdiManager1.Pages[indexEditTab].ImageIndex = 2;
                xtraTabbedMdiManager1.SelectedPage = xtraTabbedMdiManager1.Pages[indexEditTab];
                // Receipt-number settings are disabled while an existing receipt is being edited
                // and re-enabled when the form leaves edit mode.
                barBtnReceiptNo.Enabled = false;
            }
            else
            {
                xtraTabbedMdiManager1.Pages[indexEditTab].Text = "新开单据";
                xtraTabbedMdiManager1.Pages[indexEditTab].ImageIndex = 1;
                xtraTabbedMdiManager1.SelectedPage = xtraTabbedMdiManager1.Pages[indexListTab];
                barBtnReceiptNo.Enabled = true;
            }
        }
        #endregion

        #region
        private void barBtnSwitchUser_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closing with DialogResult Cancel still raises FormClosed, so the backup and skin
            // save also happen when switching users.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region 系统管理
        private void barBtnUser_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Access is decided by comparing the current user's power string to the administrator
            // label exactly.
            if (CurrentUser.Power != "管理员")
            {
                MT.Error("只有管理员才能使用该功能");
                return;
            }
            // Each click creates a new instance, so repeated clicks open duplicate tabs; the other
            // menu handlers below work the same way.
            FrmUser frmUser = new FrmUser();
            frmUser.MdiParent = this;
            frmUser.Show();
        }

        private void barBtnEditPassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmEditPassword frmEditPassword = new FrmEditPassword();
            frmEditPassword.MdiParent = this;
            frmEditPassword.Show();
        }

        private void barBtnBackupPath_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Creates the backup folder first so the folder opener always has an existing
            // directory to show.
            if (!Directory.Exists(AHelper.BACKUP_PATH)) Directory.CreateDirectory(AHelper.BACKUP_PATH);
            SystemHelper.OpenFolder(AHelper.BACKUP_PATH);
        }
        #endregion

        #region 系统设置
        private void barBtnCreateShortCut_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barBtnSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmSetting frmSetting = new FrmSetting();
            frmSetting.MdiParent = this;
            frmSetting.Show();
        }

        private void barBtnTransplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmTranslate frmTranslate = new FrmTranslate();
            frmTranslate.MdiParent = this;
            frmTranslate.Show();
        }

        private void barBtnCompany_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmCompany frmCompany = new FrmCompany();
            frmCompany.MdiParent = this;
            frmCompany.Show();
        }

        private void barBtnReceiptNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmReceiptNo frmReceiptNo = new FrmReceiptNo();
            frmReceiptNo.MdiParent = this;
            frmReceiptNo.Show();
        }

        private void barBtnReceiptStatus_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmStatus frmReceiptStatus = new FrmStatus();
            frmReceiptStatus.MdiParent = this;
            frmReceiptStatus.Show();
        }

        private void barBtnTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmTemplate frmTemplate = new FrmTemplate();
            frmTemplate.MdiParent = this;
            frmTemplate.Show();
        }
        #endregion

        #region 批量操作
        private void barBtnBatchCreate_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmBatchCreate frmBatchCreate = new FrmBatchCreate();
            frmBatchCreate.MdiParent = this;
            frmBatchCreate.Show();
        }


        private void barBtnCustomerImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmCustomerImport frmCustomerImport = new FrmCustomerImport();
            frmCustomerImport.MdiParent = this;
            frmCustomerImport.Show();
        }

        private void barBtnGoodsImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmGoodsImport frmGoodsImport = new FrmGoodsImport();
            frmGoodsImport.MdiParent = this;
            frmGoodsImport.Show();
        }

        #endregion

        #region 数据字典
        private void barBtnPaytype_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmPaytype frmPaytype = new FrmPaytype();
            frmPaytype.MdiParent = this;
            frmPaytype.Show();
        }        

        private void barBtnRemark_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmRemark frmRemark = new FrmRemark();
            frmRemark.MdiParent = this;
            frmRemark.Show();
        }

        private void barBtnCustomer_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmCustomer frmCustomer = new FrmCustomer();
            frmCustomer.MdiParent = this;
            frmCustomer.Show();
        }

        private void barBtnGoods_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmGoods frmGoods = new FrmGoods();
            frmGoods.MdiParent = this;
            frmGoods.Show();
        }
        #endregion

        private void barBtnStat_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmStat frmStat = new FrmStat();
            frmStat.MdiParent = this;
            frmStat.Show();
        }

        #region 帮助菜单
        private void barBtnSupport_ItemClick(object sender, ItemClickEventArgs e)
        {
            SystemHelper.OpenUrl("https://receipts.example/faq.aspx");
        }

        private void barBtnRegister_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmRegMachine frmRegMachine = new FrmRegMachine();
            frmRegMachine.ShowDialog();
        }

        private void barBtnHome_ItemClick(object sender, ItemClickEventArgs e)
        {
            SystemHelper.OpenUrl("https://receipts.example");
        }

        private void barBtnRecycle_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmDeleted frmDeleted = new FrmDeleted();
            // Opened as a separate top-level window instead of a tab inside the main form.
            frmDeleted.Show();//不建立为子窗口
        }

        private void barBtnBuy_ItemClick(object sender, ItemClickEventArgs e)
        {
            SystemHelper.OpenUrl("https://shop.example/item.htm?id=1");
        }

        private void barBtnWeixin_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmWeixin frmWeixin = new FrmWeixin();
            frmWeixin.ShowDialog();
        }

        private void barBtnCompute_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The calculator executable name is passed through the same helper that opens web
            // pages.
            SystemHelper.OpenUrl("calc.exe");
        }

        #endregion

        #region 底部状态栏
        private void barBtnSoftPath_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the folder the executable was started from, the same path shown in this item's
            // caption.
            SystemHelper.OpenFolder(Application.StartupPath);
        }
        #endregion


    }
}
