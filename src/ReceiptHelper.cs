/*
 * Static helpers for a WinForms receipt application built on DevExpress controls, working against
 * a database through DBHelper with hand-built SQL text. At startup, InitSetting copies rows of
 * tb_Setting into the static Setting values and GetTransplateData loads the translation pairs that
 * InitTranslate later applies to each form's captions. Other methods fill the quick-date and
 * status pickers, check trial limits and user rights, and soft-delete or restatus receipts. They
 * also build insert statements for goods, customers, students, rooms, tenants and generic
 * base-data tables. Most builders return a StringBuilder for the caller to run, and they read
 * their input from static model classes such as Goods, Room and BaseData, so the caller must fill
 * those first.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace Avatar
{
    /// <summary>
    /// Holds no instance state; every member is static and shares the translation lists and the
    /// static model classes with the rest of the program.
    /// </summary>
    public class ReceiptHelper
    {
        /// <summary>
        /// Original captions, index-aligned with newTextList: entry j here is replaced by entry j
        /// there. GetTransplateData must run before InitTranslate, which returns early while this
        /// list is null or empty.
        /// </summary>
        public static List<string> oldTextList;//语言开发原文
        /// <summary>
        /// Replacement captions; same length and order as oldTextList because both are filled in
        /// the same loop.
        /// </summary>
        public static List<string> newTextList;//语言开发翻译
        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(object value)
        {
            // Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. O'Neil
            // becomes O''Neil. A null value returns null; when concatenated into the SQL it
            // becomes an empty string, so the literal turns into ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        #region 初始化数据信息
        /// <summary>
        /// 获取系统设置值
        /// </summary>
        public static void InitSetting()
        {
            // Reads every tb_Setting row as an Item/Value pair and copies the values it recognises
            // into Setting; items with any other name are ignored.
            StringBuilder stb = new StringBuilder();
            stb.Append(" select * ");
            stb.Append(" from tb_Setting ");
            using (DataTable dt = DBHelper.GetDataTable(stb))
            {
                // With no rows, Setting keeps whatever values it already had.
                if (dt.Rows.Count == 0) return;
                string item = "";
                string value = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Both columns are read as text; the conversions below throw a FormatException
                    // if the text isn't a number or a boolean.
                    item = dt.Rows[i]["Item"].ToString();
                    value = dt.Rows[i]["Value"].ToString();
                    switch (item)
                    {
                        case "Decimals"://小数位数
                            // A negative decimal count falls back to 2; 0 is kept, so whole
                            // numbers are allowed.
                            Setting.Decimals = Convert.ToInt32(value);
                            if (Setting.Decimals < 0)
                                Setting.Decimals = 2;
                            break;
                        case "PrintCopies"://打印份数
                            // Zero or negative copies become 1, so printing always produces at
                            // least one copy.
                            Setting.PrintCopies = Convert.ToInt32(value);
                            if (Setting.PrintCopies <= 0)
                                Setting.PrintCopies = 1;
                            break;
                        case "DetailRows"://单据详情行数
                            // Zero or negative becomes 10 detail rows.
                            Setting.DetailRows = Convert.ToInt32(value);
                            if (Setting.DetailRows <= 0)
                                Setting.DetailRows = 10;
                            break;
                        case "IsShowGoodsList"://是否新增单据时显示库存列表
                            // Convert.ToBoolean accepts only "True"/"False" text,
                            // case-insensitive; values like "1" throw.
                            Setting.IsShowGoodsList = Convert.ToBoolean(value);
                            break;
                        case "IsAutoSaveGoods"://是否自动保存货物产品名称
                            Setting.IsAutoSaveGoods = Convert.ToBoolean(value);
                            break;
                        case "IsOnlyShowOwn"://是否只显示自己创建的单据
                            Setting.IsOnlyShowOwn = Convert.ToBoolean(value);
                            break;
                        case "IsCanEditIn30"://是否允许非管理员30分钟内修改自己创建的单据
                            Setting.IsCanEditIn30 = Convert.ToBoolean(value);
                            break;
                        case "IsCanDeleteIn30"://是否允许非管理员30分钟内删除自己创建的单据
                            Setting.IsCanDeleteIn30 = Convert.ToBoolean(value);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 初始化翻译文本
        /// </summary>
        public static void GetTransplateData()
        {
            // Both lists are recreated before the query, so calling this again replaces earlier
            // pairs instead of appending to them.
            oldTextList = new List<string>();
            newTextList = new List<string>();
            StringBuilder stb = new StringBuilder();
            stb.Append(" select *            ");
            stb.Append(" from   tb_Translate ");
            stb.Append(" order  by Id        ");
            using (DataTable dt = DBHelper.GetDataTable(stb))
            {
                // The table is read sideways: each column is one pair, with row 0 holding the
                // original text and row 1 the translation. The Id ordering decides which row is
                // which, and the table needs at least two rows.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    oldTextList.Add(dt.Rows[0][i].ToString());
                    newTextList.Add(dt.Rows[1][i].ToString());
                }
            }
        }
        /// <summary>
        /// 初始化各窗体中的语言信息
        /// </summary>
        /// <param name="form"></param>
        public static void InitTranslate(Form form)
        {
            // The icon is set before the early return, so every form gets the executable's icon
            // even when no translation is loaded.
            form.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);//设置右下角显示图标
            List<Control> listControl = new List<Control>();//存储所有控件
            // Without translation pairs the form keeps its designed captions.
            if (oldTextList == null || oldTextList.Count == 0) return;
            string oldText; string newText;
            // Only the main form's bar manager items are translated here; their captions aren't
            // reached by the control walk below.
            if (form.Name == "FrmMain")//设置系统菜单
            {
                for (int j = 0; j < oldTextList.Count; j++)
                {
                    oldText = oldTextList[j];
                    newText = newTextList[j];
                    // Each pair is checked against every bar item, so all items whose caption
                    // equals the old text are renamed.
                    for (int k = 0; k < FrmMain.Instance.barManager1.Items.Count; k++)
                    {
                        if (FrmMain.Instance.barManager1.Items[k].Caption == oldText)
                            FrmMain.Instance.barManager1.Items[k].Caption = newText;
                    }
                }
            }
            // Flattens the form's control tree into listControl so nested controls are handled in
            // the same loop.
            CtrlHelper.GetAllControls(form, listControl);//获取窗口上的所有控件
            for (int i = 0; i < listControl.Count; i++)
            {
                for (int j = 0; j < oldTextList.Count; j++)
                {
                    oldText = oldTextList[j];
                    newText = newTextList[j];
                    // Pairs are applied in list order on each pass. If a translation equals a
                    // later original, that later pair renames it again.
                    if (form.Text == oldText)
                        form.Text = newText;
                    if (listControl[i].Text == oldText)
                        listControl[i].Text = newText;
                    // Matches the exact runtime type name, so a control whose class has a
                    // different name (for example a subclass) takes no branch here. Its plain Text
                    // is still translated above.
                    switch (listControl[i].GetType().Name)
                    {
                        case "MenuStrip":
                            MenuStrip ms = listControl[i] as MenuStrip;
                            for (int k = 0; k < ms.Items.Count; k++)
                            {
                                if (ms.Items[k].Text == oldText)
                                    ms.Items[k].Text = newText;
                                // Only one level of drop-down items is visited; deeper submenus
                                // are not translated.
                                if (ms.Items[k] is ToolStripMenuItem)
                                {
                                    ToolStripMenuItem tsm = ms.Items[k] as ToolStripMenuItem;//下拉子菜单
                                    for (int n = 0; n < tsm.DropDownItems.Count; n++)
                                    {
                                        if (tsm.DropDownItems[n].Text == oldText)
                                            tsm.DropDownItems[n].Text = newText;
                                    }
                                }
                            }
                            break;
                        case "LookUpEdit":
                            LookUpEdit lue = listControl[i] as LookUpEdit;
                            for (int k = 0; k < lue.Properties.Columns.Count; k++)
                            {
                                LookUpColumnInfo luc = lue.Properties.Columns[k];
                                if (luc.Caption == oldText) luc.Caption = newText;
                            }
                            break;
                        case "GridLookUpEdit":
                            GridLookUpEdit glue = listControl[i] as GridLookUpEdit;
                            for (int k = 0; k < glue.Properties.View.Columns.Count; k++)
                            {
                                GridColumn gc = glue.Properties.View.Columns[k];
                                if (gc.Caption == oldText)
                                {
                                    gc.Caption = newText;
                                }
                            }
                            break;
                        // Every view in the grid's ViewCollection is visited and its columns are
                        // renamed by caption.
                        case "GridControl":
                            GridControl gridControl = listControl[i] as GridControl;
                            for (int p = 0; p < gridControl.ViewCollection.Count; p++)
                            {
                                GridView gridView = gridControl.ViewCollection[p] as GridView;
                                for (int m = 0; m < gridView.Columns.Count; m++)
                                {
                                    GridColumn gc = gridView.Columns[m];
                                    if (gc.Caption == oldText)
                                    {
                                        gc.Caption = newText;
                                        // A column whose Tag converts to true also gets its
                                        // FieldName set to the translated text, so it then binds
                                        // to a data field named after the new caption.
                                        if (Convert.ToBoolean(gc.Tag))
                                            gc.FieldName = newText;
                                    }
                                }
                            }
                            break;
                        case "DataGridView":
                            DataGridView dgv = listControl[i] as DataGridView;
                            for (int k = 0; k < dgv.ColumnCount; k++)
                            {
                                DataGridViewColumn dgvc = dgv.Columns[k];
                                if (dgvc.HeaderText == oldText)
                                    dgvc.HeaderText = newText;
                            }
                            break;
                        // Layout items are renamed through their Text, which is the caption shown
                        // beside each layout control.
                        case "LayoutControl":
                            LayoutControl lc = listControl[i] as LayoutControl;
                            for (int k = 0; k < lc.Items.Count; k++)
                            {
                                BaseLayoutItem bl = lc.Items[k];
                                if (bl.Text == oldText)
                                    bl.Text = newText;
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 初始化快速筛选
        /// </summary>
        /// <param name="cbbQuickSelect"></param>
        /// <param name="deBeginDate"></param>
        /// <param name="deEndDate"></param>
        public static void InitQuickSelect(ComboBoxEdit cbbQuickSelect, DateEdit deBeginDate, DateEdit deEndDate)
        {
            try
            {
                // Hiding the text editor makes the box pick-only, so Text always equals one of the
                // items added below.
                cbbQuickSelect.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                cbbQuickSelect.Properties.Items.Clear();
                // The item order matters: the chosen index is saved to and restored from the ini
                // file as a number, so reordering the items would restore a different choice. The
                // items mean last 100/500/1000 receipts, today, yesterday, last 7 days, last 30
                // days, this month, last month, this year and all receipts.
                cbbQuickSelect.Properties.Items.Add("最近100单");
                cbbQuickSelect.Properties.Items.Add("最近500单");
                cbbQuickSelect.Properties.Items.Add("最近1000单");
                cbbQuickSelect.Properties.Items.Add("今天");
                cbbQuickSelect.Properties.Items.Add("昨天");
                cbbQuickSelect.Properties.Items.Add("近7天");
                cbbQuickSelect.Properties.Items.Add("近30天");
                cbbQuickSelect.Properties.Items.Add("本月");
                cbbQuickSelect.Properties.Items.Add("上月");
                cbbQuickSelect.Properties.Items.Add("今年");
                cbbQuickSelect.Properties.Items.Add("全部单据");
                deBeginDate.DateTime = DateTime.Now;
                deEndDate.DateTime = DateTime.Now;
                //如果上一次使用的为此索引则设置为此索引
                cbbQuickSelect.SelectedIndex = IniHelper.GetInt("Main", "QuickSelectIndex");
                // The count-based choices and "all receipts" don't filter by date, so both date
                // pickers are disabled for them.
                if (cbbQuickSelect.Text == "全部单据" || cbbQuickSelect.Text == "最近100单"
                    || cbbQuickSelect.Text == "最近500单" || cbbQuickSelect.Text == "最近1000单")
                {
                    deBeginDate.Enabled = false;
                    deEndDate.Enabled = false;
                }
                else
                {
                    deBeginDate.Enabled = true;
                    deEndDate.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception while filling or restoring is shown through MB.Excp instead of
                // being thrown to the caller.
                MB.Excp(ex);
            }
        }
        /// <summary>
        /// 快速筛选的选项改变
        /// </summary>
        /// <param name="cbbQuickSelect"></param>
        /// <param name="deBegin"></param>
        /// <param name="deEnd"></param>
        public static void QuickSelect_SelectedIndexChanged(ComboBoxEdit cbbQuickSelect, DateEdit deBegin, DateEdit deEnd)
        {
            // The index is saved first, so the next InitQuickSelect restores the same choice even
            // when it is a count-based one.
            IniHelper.WriteInt("Main", "QuickSelectIndex", cbbQuickSelect.SelectedIndex);
            //全部单据日期不能选择
            if (cbbQuickSelect.Text == "全部单据" || cbbQuickSelect.Text == "最近100单"
                || cbbQuickSelect.Text == "最近500单" || cbbQuickSelect.Text == "最近1000单")
            {
                deBegin.Enabled = false;
                deEnd.Enabled = false;
            }
            else//其它情况可以选择日期
            {
                deBegin.Enabled = true;
                deEnd.Enabled = true;
                if (cbbQuickSelect.Text == "今天")
                {
                    // For "today" both ends are the current date and time; the date edits hold the
                    // time part as well.
                    deBegin.DateTime = DateTime.Now;
                    deEnd.DateTime = DateTime.Now;
                }
                if (cbbQuickSelect.Text == "昨天")//昨天
                {
                    deBegin.DateTime = DateTime.Now.AddDays(-1);
                    deEnd.DateTime = DateTime.Now.AddDays(-1);
                }
                else if (cbbQuickSelect.Text == "近7天")//最近7天
                {
                    // Going back 6 days gives seven days counting today: on the 10th the range is
                    // the 4th to the 10th.
                    deBegin.DateTime = DateTime.Now.AddDays(-6);
                    deEnd.DateTime = DateTime.Now;
                }
                if (cbbQuickSelect.Text == "近30天")//最近30天
                {
                    // Going back 29 days gives thirty days counting today.
                    deBegin.DateTime = DateTime.Now.AddDays(-29);
                    deEnd.DateTime = DateTime.Now;
                }
                else if (cbbQuickSelect.Text == "本月")//本月
                {
                    // First day of the current month to the day before the next month's first day:
                    // in March, 1 March to 31 March.
                    deBegin.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    deEnd.DateTime = deBegin.DateTime.AddMonths(1).AddDays(-1);
                }
                if (cbbQuickSelect.Text == "上月")//上月
                {
                    // In January this gives 1 December of the previous year to 31 December,
                    // because AddMonths moves across the year boundary.
                    deBegin.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-1);
                    deEnd.DateTime = deBegin.DateTime.AddMonths(1).AddDays(-1);
                }
                else if (cbbQuickSelect.Text == "今年")//今年
                {
                    // The whole calendar year, 1 January to 31 December.
                    deBegin.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
                    deEnd.DateTime = new DateTime(DateTime.Now.Year, 12, 31);
                }
            }
        }
        #endregion
        #region 返回单据数量
        /// <summary>
        /// 返回非已删除单据数量
        /// </summary>
        /// <returns></returns>
        public static int GetRecordCount()//返回非已删除单据数量
        {
            // Counts receipts that are not marked deleted; IfNull maps a null IsDeleted to 0, so
            // rows with no flag count as live.
            StringBuilder stb = new StringBuilder();
            stb.Append(" select count(*) as Total ");
            stb.Append(" from tb_ReceiptMain      ");
            stb.Append(" where IfNull(IsDeleted,0) <> 1 ");
            using (DataTable dt = DBHelper.GetDataTable(stb.ToString()))
            {
                // count(*) always returns exactly one row, so reading row 0 column 0 is valid even
                // for an empty table.
                return Convert.ToInt32(dt.Rows[0][0]);
            }
        }
        /// <summary>
        /// 返回已删除单据数量
        /// </summary>
        /// <returns></returns>
        public static int GetDeleteRecordCount()//返回已删除单据数量
        {
            // Counterpart of GetRecordCount: only rows whose IsDeleted is exactly 1 are counted.
            StringBuilder stb = new StringBuilder();
            stb.Append(" select count(*) as Total ");
            stb.Append(" from tb_ReceiptMain      ");
            stb.Append(" where IfNull(IsDeleted,0) = 1 ");
            using (DataTable dt = DBHelper.GetDataTable(stb.ToString()))
            {
                return Convert.ToInt32(dt.Rows[0][0]);
            }
        }
        #endregion
        #region 检查注册情况
        /// <summary>
        /// 检查注册情况，未注册只能添加10条，并且只能删除1000条
        /// </summary>
        /// <returns></returns>
        public static bool IsCanAddReceipt()
        {
            // When ALLHelper.IsLoveDollars is set, no count limit applies.
            if (ALLHelper.IsLoveDollars) return true;//已注册可以继续使用
            else if (GetRecordCount() < 10 && GetDeleteRecordCount() < 1000)
            {
                // Otherwise saving needs fewer than 10 live receipts and fewer than 1000 deleted
                // ones; both counts are queried on every call.
                return true;
            }
            else
            {
                // When refused, shows the trial message, marks the save as failed through
                // ALLHelper.IsSaveSuccess and opens a web page before returning false.
                MT.Error("未注册只能保存 10 笔单据，并且只能删除 1000 笔试用单据，超过数量无法保存新单据。\n\n试用后如果符合您的使用需求欢迎购买注册码！\n\n感谢您支持中国共享软件伟大事业，谢谢！");
                ALLHelper.IsSaveSuccess = false;
                SystemHelper.OpenUrl("https://shop.example/item.htm?id=0");
                return false;
            }
        }
        #endregion
        #region 检查权限情况
        /// <summary>
        /// 检查编辑权限情况
        /// </summary>
        /// <returns></returns>
        public static bool IsCanEditReceipt(DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
            // Users whose Power is the administrator value skip every check below.
            if (CurrentUser.Power == "管理员") return true;
            if (!Setting.IsCanEditIn30)
            {
                MT.Error("普通用户不能修改任何单据，请使用管理员帐号修改！");
                return false;
            }
            // Reads the focused row's creator into the static ReceiptMain.Creator, so this check
            // changes shared state that other code may read later.
            ReceiptMain.Creator = gv.GetRowCellValue(gv.FocusedRowHandle, "Creator").ToString();
            if (ReceiptMain.Creator != CurrentUser.Username)
            {
                MT.Error("普通用户只能修改自己创建的单据，该单据不是自己创建的。\n\n请使用创建人帐号或管理员帐号修改！");
                return false;
            }
            DateTime now = DateTime.Now;
            ReceiptMain.CreateDate = gv.GetRowCellValue(gv.FocusedRowHandle, "CreateDate").ToString();
            // 1800 seconds is 30 minutes: a receipt created at 10:00 can still be edited at 10:29
            // (1740 s) but not at 10:31 (1860 s).
            if (now.Subtract(Convert.ToDateTime(ReceiptMain.CreateDate)).TotalSeconds > 1800)
            {
                MT.Error("普通用户只能修改自己 30 分钟内创建的单据，\n\n该单据已经离创建时间超过 30 分钟，\n\n请使用管理员帐号修改！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查删除权限情况
        /// </summary>
        /// <returns></returns>
        public static bool IsCanDeleteReceipt(GridView gv)
        {
            if (CurrentUser.Power == "管理员") return true;
            if (!Setting.IsCanDeleteIn30)
            {
                MT.Error("普通用户不能删除任何单据，请使用管理员帐号删除！");
                return false;
            }
            DateTime now = DateTime.Now;
            // Every selected row must pass; the first row that fails stops the check and returns
            // false. With no rows selected the loop is skipped and true is returned.
            int[] selectIndices = gv.GetSelectedRows();
            // One "now" taken before the loop is used for all rows, so each row is measured
            // against the same moment.
            for (int i = 0; i < selectIndices.Length; i++)
            {
                ReceiptMain.Creator = gv.GetRowCellValue(selectIndices[i], "Creator").ToString();
                if (ReceiptMain.Creator != CurrentUser.Username)
                {
                    MT.Error("普通用户只能删除自己创建的单据，该单据不是自己创建的。\n\n请使用创建人帐号或管理员帐号删除！");
                    return false;
                }
                ReceiptMain.CreateDate = gv.GetRowCellValue(selectIndices[i], "CreateDate").ToString();
                if (now.Subtract(Convert.ToDateTime(ReceiptMain.CreateDate)).TotalSeconds > 1800)
                {
                    MT.Error("普通用户只能删除自己 30 分钟内创建的单据，\n\n该单据已经离创建时间超过 30 分钟，\n\n请使用管理员帐号删除！");
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region 单据状态
        /// <summary>
        /// 初始化状态
        /// </summary>
        /// <param name="cbbQuickStatus"></param>
        /// <param name="pmList"></param>
        public static void InitStatus(ComboBoxEdit cbbQuickStatus, PopupMenu pmList = null)
        {
            // Fills the status picker from tb_Status in Sort order and, when a popup menu is
            // given, adds one status-changing menu item for each status.
            StringBuilder stb = new StringBuilder();
            stb.Append(" select *       ");
            stb.Append(" from tb_Status ");
            stb.Append(" order by Sort  ");
            using (DataTable dt = DBHelper.GetDataTable(stb))
            {
                cbbQuickStatus.Properties.Items.Clear();
                // Only the list form's quick filter gets an extra "all statuses" entry at index 0,
                // so its indices are shifted by one compared with other status pickers.
                if (cbbQuickStatus.Name == "cbbQuickStatus")
                    cbbQuickStatus.Properties.Items.Add("全部状态");
                if (pmList != null)
                {
                    // Removes earlier status items and keeps only the four fixed commands, so
                    // repeated calls don't duplicate them. It walks backwards so each removal
                    // doesn't shift links not yet visited.
                    for (int i = pmList.ItemLinks.Count - 1; i >= 0; i--)
                    {
                        if (pmList.ItemLinks[i].Caption != "导出" && pmList.ItemLinks[i].Caption != "删除"
                            && pmList.ItemLinks[i].Caption != "恢复默认显示格式" && pmList.ItemLinks[i].Caption != "点击下方选项修改单据状态")
                            pmList.RemoveLink(pmList.ItemLinks[i]);
                    }
                }
                string content = "";
                string foreColor = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    content = dt.Rows[i]["Content"].ToString();
                    foreColor = dt.Rows[i]["ForeColor"].ToString();
                    // The picker item and the menu caption are the same text;
                    // barBtnChangeStatus_Click later uses that caption as the new status value.
                    cbbQuickStatus.Properties.Items.Add(content);
                    if (pmList != null)
                    {
                        BarItem barBtnChangeStatus = new BarButtonItem();
                        barBtnChangeStatus.Caption = content;
                        // An empty ForeColor keeps the default colour; any other text must be
                        // parsable by ColorTranslator.FromHtml, such as #FF0000 or Red.
                        if (foreColor != "") barBtnChangeStatus.ItemInMenuAppearance.Normal.ForeColor = ColorTranslator.FromHtml(foreColor);
                        // Every status item shares one static handler, which tells them apart only
                        // by caption.
                        barBtnChangeStatus.ItemClick += barBtnChangeStatus_Click;
                        pmList.AddItem(barBtnChangeStatus);
                    }
                }
            }
            // The two kinds of picker keep their last index under different ini keys,
            // QuickStatusIndex and StatusIndex.
            if (cbbQuickStatus.Name == "cbbQuickStatus")
                cbbQuickStatus.SelectedIndex = IniHelper.GetInt("Main", "QuickStatusIndex");
            else
                cbbQuickStatus.SelectedIndex = IniHelper.GetInt("Main", "StatusIndex");
        }
        /// <summary>
        /// 修改单据状态
        /// </summary>
        private static void barBtnChangeStatus_Click(object sender, ItemClickEventArgs e)
        {
            // Collects the ids of the rows selected in the list form's grid; the text goes
            // straight into the SQL "in (...)" below.
            ReceiptMain.Id = GcHelper.GetIds(FrmList.Instance.gvList);
            if (string.IsNullOrEmpty(ReceiptMain.Id))
            {
                MT.Error("请先选择单据");
                return;
            }
            // The clicked item's caption is the status text written to the database.
            ReceiptMain.Status = e.Item.Caption;
            StringBuilder stb = new StringBuilder();
            stb.Append(" update tb_ReceiptMain set ");
            stb.Append(" Status             ='" + SqlValue(ReceiptMain.Status) + "',");
            // StatusEditCount is increased in SQL, so each status change adds one regardless of
            // what the form currently shows.
            stb.Append(" StatusEditCount    = StatusEditCount + 1, ");
            stb.Append(" StatusLastEditor   ='" + SqlValue(CurrentUser.Username) + "',");
            stb.Append(" StatusLastEditTime ='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            // One statement updates all selected receipts together.
            stb.Append(" where Id in        ( " + ReceiptMain.Id + ");");
            if (DBHelper.Update(stb))
            {
                FrmList.Instance.BindReceiptMain();
            }
        }
        #region 删除单据
        /// <summary>
        /// 删除选中的单据
        /// </summary>
        /// <param name="gv"></param>
        public static void DeleteReceiptBySelect(GridView gv)
        {
            // With nothing selected, neither the database nor the grid is touched.
            if (gv.SelectedRowsCount == 0) return;
            ReceiptMain.Id = GcHelper.GetIds(gv);
            StringBuilder stb = new StringBuilder();
            stb.Append(" update tb_ReceiptMain set ");
            stb.Append(" IsDeleted  =1,");
            // A soft delete: the row stays in tb_ReceiptMain and is only flagged, so it still
            // counts in GetDeleteRecordCount and the trial limit.
            stb.Append(" DeleteTime ='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',");
            stb.Append(" Deleter    ='" + SqlValue(CurrentUser.Username) + "'");
            stb.Append(" where Id   in (" + ReceiptMain.Id + ");");
            DBHelper.Update(stb);
            // Removes the rows from the grid on screen after the update call; the grid is not
            // reloaded from the database.
            gv.DeleteSelectedRows();
        }
        #endregion
        #endregion
        #region 单据基础方法
        #region 编辑单据
        /// <summary>
        /// 删除单据详情数据
        /// </summary>
        /// <returns></returns>
        public static StringBuilder DeleteReceiptDetailForEdit()
        {
            // Only builds the statement; the caller runs it, usually together with the inserts for
            // the edited receipt.
            StringBuilder stb = new StringBuilder();
            stb.Append(" delete from tb_ReceiptDetail ");
            // ReceiptMain.Id is inserted without quotes, so it must already be valid SQL, such as
            // a number or a quoted literal.
            stb.Append(" where  Id =" + ReceiptMain.Id + ";");
            return stb;
        }
        #endregion
        #region
        /// <summary>
        /// 添加商品
        /// </summary>
        /// <returns></returns>
        public static StringBuilder AddGoods()
        {
            StringBuilder stb = new StringBuilder();
            // Concatenating null parts yields an empty string, so when both number and name are
            // null or empty an empty builder is returned and the caller runs nothing.
            if (string.IsNullOrEmpty(Goods.GoodsNo + Goods.GoodsName))
            {
                stb.Append("");
                return stb;
            }
            // Builds an "insert ... select ... where not exists" statement so a goods row
            // identical in all compared fields is not added twice.
            stb.Append(" insert into tb_Goods ( ");
            stb.Append(" Id,           ");
            stb.Append(" GoodsNo,      ");
            stb.Append(" GoodsName,    ");
            stb.Append(" GoodsSpec,    ");
            stb.Append(" GoodsVer,     ");
            stb.Append(" GoodsUnit,    ");
            stb.Append(" GoodsPrice,   ");
            stb.Append(" Discount,     ");
            stb.Append(" DiscountPrice,");
            stb.Append(" Enterprise,   ");
            stb.Append(" DetailRemark) ");
            stb.Append(" select        ");
            // The new id is written without quotes added here; only the text fields after it are
            // wrapped in '...'.
            stb.Append(GuidHelper.NewGuid(true) + ",'");
            stb.Append(SqlValue(Goods.GoodsNo) + "','");
            stb.Append(SqlValue(Goods.GoodsName) + "','");
            stb.Append(SqlValue(Goods.GoodsSpec) + "','");
            stb.Append(SqlValue(Goods.GoodsVer) + "','");
            stb.Append(SqlValue(Goods.GoodsUnit) + "','");
            stb.Append(Goods.GoodsPrice.ToString() + "','");
            stb.Append(Goods.Discount.ToString() + "','");
            stb.Append(Goods.DiscountPrice.ToString() + "','");
            stb.Append(SqlValue(Goods.Enterprise) + "','");
            stb.Append(SqlValue(Goods.DetailRemark) + "'");
            // GoodsNo through Enterprise are compared, but DetailRemark is not, so a row differing
            // only in remark is treated as a duplicate and not inserted.
            stb.Append(" where not exists (  ");
            stb.Append(" select 1  ");
            stb.Append(" from   tb_Goods ");
            stb.Append(" where  GoodsNo       ='" + SqlValue(Goods.GoodsNo) + "'");
            stb.Append(" and    GoodsName     ='" + SqlValue(Goods.GoodsName) + "'");
            stb.Append(" and    GoodsSpec     ='" + SqlValue(Goods.GoodsSpec) + "'");
            stb.Append(" and    GoodsVer      ='" + SqlValue(Goods.GoodsVer) + "'");
            stb.Append(" and    GoodsUnit     ='" + SqlValue(Goods.GoodsUnit) + "'");
            // The numbers are compared as their ToString text inside quotes, the same form used in
            // the insert above.
            stb.Append(" and    GoodsPrice    ='" + Goods.GoodsPrice.ToString() + "'");
            stb.Append(" and    Discount      ='" + Goods.Discount.ToString() + "'");
            stb.Append(" and    DiscountPrice ='" + Goods.DiscountPrice.ToString() + "'");
            stb.Append(" and    Enterprise    ='" + SqlValue(Goods.Enterprise) + "');");
            return stb;
        }
        /// <summary>
        /// 添加客户
        /// </summary>
        /// <returns></returns>
        public static StringBuilder AddCustomer()
        {
            StringBuilder stb = new StringBuilder();
            // Same empty check as AddGoods: without number and name, an empty builder is returned.
            if (string.IsNullOrEmpty(Customer.CustomerNo + Customer.CustomerName))
            {
                stb.Append("");
                return stb;
            }
            stb.Append(" insert into tb_Customer( ");
            stb.Append(" Id,              ");
            stb.Append(" CustomerNo,      ");
            stb.Append(" CustomerName,    ");
            stb.Append(" CustomerPhone,   ");
            stb.Append(" CustomerAddress) ");
            stb.Append(" select           ");
            stb.Append(GuidHelper.NewGuid(true) + ",'");
            stb.Append(SqlValue(Customer.CustomerNo) + "','");
            stb.Append(SqlValue(Customer.CustomerName) + "','");
            stb.Append(SqlValue(Customer.CustomerPhone) + "','");
            stb.Append(SqlValue(Customer.CustomerAddress) + "'");
            stb.Append(" where not exists (");
            stb.Append(" select 1   ");
            stb.Append(" from   tb_Customer ");
            stb.Append(" where  CustomerNo       ='" + SqlValue(Customer.CustomerNo) + "'");
            stb.Append(" and    CustomerName     ='" + SqlValue(Customer.CustomerName) + "'");
            stb.Append(" and    CustomerPhone    ='" + SqlValue(Customer.CustomerPhone) + "'");
            stb.Append(" and    CustomerAddress  ='" + SqlValue(Customer.CustomerAddress) + "');");
            return stb;
        }
        /// <summary>
        /// 添加学生
        /// </summary>
        /// <returns></returns>
        public static StringBuilder AddStudent()
        {
            // A new id is assigned before the empty check, so Student.Id changes even when no
            // statement is built.
            Student.Id = GuidHelper.NewGuid(true);
            StringBuilder stb = new StringBuilder();
            // Returns an empty builder when both grade and student name are null or empty.
            if (string.IsNullOrEmpty(Student.Grade + Student.StudentName)) return stb;
            stb.Append(" insert into tb_Student( ");
            stb.Append(" Id,             ");
            stb.Append(" Grade,          ");
            stb.Append(" StudentName,    ");
            stb.Append(" StudentPhone,   ");
            stb.Append(" StudentAddress, ");
            stb.Append(" NewOld         )");
            stb.Append(" select          ");
            stb.Append(Student.Id + ",'");
            stb.Append(SqlValue(Student.Grade) + "','");
            stb.Append(SqlValue(Student.StudentName) + "','");
            stb.Append(SqlValue(Student.StudentPhone) + "','");
            stb.Append(SqlValue(Student.StudentAddress) + "','");
            stb.Append(SqlValue(Student.NewOld) + "'");
            stb.Append(" where not exists (");
            stb.Append(" select 1   ");
            stb.Append(" from   tb_Student ");
            stb.Append(" where  Grade          ='" + SqlValue(Student.Grade) + "'");
            stb.Append(" and    StudentName    ='" + SqlValue(Student.StudentName) + "'");
            stb.Append(" and    StudentPhone   ='" + SqlValue(Student.StudentPhone) + "'");
            stb.Append(" and    StudentAddress ='" + SqlValue(Student.StudentAddress) + "'");
            stb.Append(" and    NewOld         ='" + SqlValue(Student.NewOld) + "');");
            return stb;
        }
        /// <summary>
        /// Builds an insert for tb_Room from the static Room values, skipped by the database when
        /// an identical room row exists. Unlike the builders above it has no empty-input check.
        /// </summary>
        public static StringBuilder AddRoom()
        {
            StringBuilder stb = new StringBuilder();
            // All four columns are compared in the not-exists clause, so rooms with the same
            // number but a different price become separate rows.
            stb.Append(" insert into tb_Room ( ");
            stb.Append(" Id,     ");
            stb.Append(" RoomNo, ");
            stb.Append(" Unit,   ");
            stb.Append(" Price,  ");
            stb.Append(" Deposit)");
            stb.Append(" select  ");
            stb.Append(GuidHelper.NewGuid(true) + ",'");
            stb.Append(SqlValue(Room.RoomNo) + "','");
            stb.Append(SqlValue(Room.Unit) + "','");
            stb.Append(Room.Price.ToString() + "','");
            stb.Append(Room.Deposit.ToString() + "'");
            stb.Append(" where not exists (");
            stb.Append(" select 1   ");
            stb.Append(" from   tb_Room ");
            stb.Append(" where  RoomNo  ='" + SqlValue(Room.RoomNo) + "'");
            stb.Append(" and    Unit    ='" + SqlValue(Room.Unit) + "'");
            stb.Append(" and    Price   ='" + Room.Price.ToString() + "'");
            stb.Append(" and    Deposit ='" + Room.Deposit.ToString() + "');");
            return stb;
        }
        /// <summary>
        /// 添加或编辑住户信息
        /// </summary>
        /// <returns></returns>
        public static StringBuilder AddTenant()
        {
            StringBuilder stb = new StringBuilder();
            // Builds a tenant insert that links the tenant to Room.RoomNo, so Room must be filled
            // for the same room before this is called.
            stb.Append(" insert into tb_Tenant ( ");
            stb.Append(" Id,           ");
            stb.Append(" RoomNo,       ");
            stb.Append(" TenantName,   ");
            stb.Append(" TenantIdcard, ");
            stb.Append(" TenantPhone,  ");
            stb.Append(" TenantAddress,");
            stb.Append(" CheckIn,      ");
            stb.Append(" CheckOut     )");
            stb.Append(" select        ");
            stb.Append(GuidHelper.NewGuid(true) + ",'");
            // The room number comes from Room, not Tenant, both in the values and in the duplicate
            // check.
            stb.Append(SqlValue(Room.RoomNo) + "','");
            stb.Append(SqlValue(Tenant.TenantName) + "','");
            stb.Append(SqlValue(Tenant.TenantIdcard) + "','");
            stb.Append(SqlValue(Tenant.TenantPhone) + "','");
            stb.Append(SqlValue(Tenant.TenantAddress) + "','");
            stb.Append(SqlValue(Tenant.CheckIn) + "','");
            stb.Append(SqlValue(Tenant.CheckOut) + "'");
            stb.Append(" where not exists (");
            stb.Append(" select 1   ");
            stb.Append(" from   tb_Tenant ");
            stb.Append(" where  RoomNo        ='" + SqlValue(Room.RoomNo) + "'");
            stb.Append(" and    TenantName    ='" + SqlValue(Tenant.TenantName) + "'");
            stb.Append(" and    TenantIdcard  ='" + SqlValue(Tenant.TenantIdcard) + "'");
            stb.Append(" and    TenantPhone   ='" + SqlValue(Tenant.TenantPhone) + "'");
            stb.Append(" and    TenantAddress ='" + SqlValue(Tenant.TenantAddress) + "'");
            stb.Append(" and    CheckIn       ='" + SqlValue(Tenant.CheckIn) + "'");
            stb.Append(" and    CheckOut      ='" + SqlValue(Tenant.CheckOut) + "');");
            return stb;
        }
        #endregion
        #region 保存系统设置值
        /// <summary>
        /// 保存系统设置值
        /// </summary>
        /// <param name="item"></param>
        /// <param name="newValue"></param>
        public static void SaveSetting(string item, object newValue)
        {
            // Saves one setting as an Item/Value pair by first making sure a row for the item
            // exists and then updating its Value.
            StringBuilder stb = new StringBuilder();
            stb.Append(" select count(*)            ");
            stb.Append(" from  tb_Setting           ");
            stb.Append(" where Item = '" + SqlValue(item) + "'");
            // A new item is inserted with only its name; the update below then sets its value, so
            // both new and existing items end with the same statement.
            if (!DBHelper.Exists(stb))
            {
                stb.Clear();
                stb.Append(" insert into tb_Setting(Item) ");
                stb.Append(" values ('" + SqlValue(item) + "')");
                DBHelper.Insert(stb);
            }
            // Clears the builder so the update isn't appended to the earlier SQL.
            stb.Clear();
            stb.Append(" update tb_Setting  ");
            // newValue is stored as its ToString text; null becomes '' because SqlValue returns
            // null and concatenation turns it into an empty string.
            stb.Append(" set    Value ='" + SqlValue(newValue) + "'");
            stb.Append(" where  Item  ='" + SqlValue(item) + "'");
            DBHelper.Update(stb);
        }
        #endregion
        #endregion
        #region 基础数据方法
        /// <summary>
        /// 初始化列
        /// </summary>
        /// <param name="dgv"></param>
        public static void InitBaseColumn(DataGridView dgv)
        {
            // Rebuilds the grid with two fixed columns, a hidden Id and a read-only Content, for
            // use with BindBase.
            dgv.Columns.Clear();
            dgv.AllowUserToAddRows = false;
            // With auto-generation off, only the two columns defined here appear, whatever other
            // columns the bound table has.
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToOrderColumns = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The hidden Id column still keeps each row's id for the edit and delete handlers.
            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
            dgvc.Name = "Id";
            dgvc.DataPropertyName = "Id";
            dgvc.Visible = false;
            dgv.Columns.Add(dgvc);
            dgvc = new DataGridViewTextBoxColumn();
            dgvc.Name = "Content";
            dgvc.DataPropertyName = "Content";
            dgvc.HeaderText = "内容";
            dgvc.Width = 500;
            dgvc.ReadOnly = true;
            dgvc.Frozen = false;
            dgv.Columns.Add(dgvc);
        }
        /// <summary>
        /// 绑定基础数据
        /// </summary>
        /// <param name="dgv"></param>
        public static void BindBase(DataGridView dgv)
        {
            StringBuilder stb = new StringBuilder();
            stb.Append(" select *      ");
            stb.Append(" from  " + BaseData.TableName);
            // Selects every column of the table named in BaseData.TableName, so that must be set
            // before binding.
            DgvHelper.Bind(dgv, stb);
        }
        #region 基础数据处理
        /// <summary>
        /// 获取基础数据信息
        /// </summary>
        /// <param name="txtContent"></param>
        /// <returns></returns>
        public static bool GetBaseContent(TextEdit txtContent)
        {
            // Stores the trimmed text in BaseData.Content; empty or whitespace-only input moves
            // focus back to the box and returns false so the caller can stop.
            BaseData.Content = txtContent.Text.Trim();
            if (BaseData.Content.Length == 0)
            {
                txtContent.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 清空基础数据输入的信息
        /// </summary>
        /// <param name="txtContent"></param>
        public static void CleanBaseContent(TextEdit txtContent)
        {
            // Clearing BaseData.Id makes a later EditBase return false until a row is picked
            // again.
            BaseData.Id = "";
            txtContent.Text = "";
            txtContent.Focus();
        }
        #endregion
        #region 基础数据操作
        /// <summary>
        /// 判断基础数据是否已经存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        public static bool ExistsBaseName(string tableName, string fieldName, string fieldValue)
        {
            // Passes straight through to DBHelper.Exists with the caller's table and field.
            return DBHelper.Exists(tableName, fieldName, fieldValue);
        }
        /// <summary>
        /// 判断基础数据是否已经存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        public static bool ExistsBaseName(string tableName, string fieldValue)
        {
            // Overload that always checks the column named Name.
            return DBHelper.Exists(tableName, "Name", fieldValue);
        }
        /// <summary>
        /// 新增基础数据
        /// </summary>
        public static StringBuilder AddBase()
        {
            // Returns an insert for the table named in BaseData.TableName; the database skips it
            // when that Content value already exists.
            StringBuilder stb = new StringBuilder();
            stb.Append(" insert into " + BaseData.TableName);
            stb.Append("(Id,      ");
            stb.Append(" Content )");
            stb.Append(" select   ");
            stb.Append(GuidHelper.NewGuid(true) + ",'");
            stb.Append(SqlValue(BaseData.Content) + "'");
            // The duplicate check compares Content only, so the same text can't be added twice to
            // one table.
            stb.Append(" where not exists ( ");
            stb.Append(" select 1 ");
            stb.Append(" from " + BaseData.TableName);
            stb.Append(" where Content ='" + SqlValue(BaseData.Content) + "');");
            return stb;
        }
        /// <summary>
        /// 编辑基础数据
        /// </summary>
        public static bool EditBase()
        {
            // Returns false without touching the database when no row is selected, e.g. after
            // CleanBaseContent.
            if (BaseData.Id == null || BaseData.Id.Length == 0) return false;
            StringBuilder stb = new StringBuilder();
            stb.Append(" update " + BaseData.TableName);
            stb.Append(" set Content ='" + SqlValue(BaseData.Content) + "'");
            // Here the id is quoted, unlike DeleteBase, where it is placed bare inside "in (...)".
            stb.Append(" where Id    ='" + SqlValue(BaseData.Id) + "'");
            return DBHelper.Update(stb);
        }
        /// <summary>
        /// 删除基础选中的数据
        /// </summary>
        public static bool DeleteBase()
        {
            StringBuilder stb = new StringBuilder();
            stb.Append(" delete from " + BaseData.TableName);
            // BaseData.Id is placed inside "in (...)" as it stands, so several ids must already be
            // comma-separated SQL values.
            stb.Append(" where Id in (" + BaseData.Id + ")");
            // The delete statement is run through DBHelper.Insert, and its result is returned as
            // the success flag.
            return DBHelper.Insert(stb);
        }
        #endregion
        #endregion
        /// <summary>
        /// 刷新基础数据信息
        /// </summary>
        /// <param name="tableName"></param>
        public static void RefreshBase(string tableName = null)
        {
            string realTableName;
            // Without an argument the current BaseData.TableName is refreshed.
            if (tableName == null) realTableName = BaseData.TableName;
            else realTableName = tableName;
            // Derives the picker name from the table name: "tb_Unit" becomes "cbbUnit".
            string ctrlName = string.Format("cbb{0}", realTableName.Replace("tb_", ""));
            // Searches the list form's whole control tree, so nested pickers with that name are
            // found too.
            Control[] ctrls = FrmList.Instance.Controls.Find(ctrlName, true);
            for (int i = 0; i < ctrls.Length; i++)
            {
                if (ctrls[i] is ComboBoxEdit)
                    CBoxEditHelper.InitComboBoxEdit(ctrls[i] as ComboBoxEdit, realTableName, false);
                if (ctrls[i] is CheckedComboBoxEdit)
                    CBoxEditHelper.InitCheckedComboBoxEdit(ctrls[i] as CheckedComboBoxEdit, realTableName, "Content", false);
            }
            // On the edit form the remarks picker has a different name, so "cbbRemark" is mapped
            // to "cbbMainRemark"; all other names are used unchanged.
            Control[] ctrlsEdit = FrmEdit.Instance.Controls.Find(ctrlName == "cbbRemark" ? "cbbMainRemark" : ctrlName, true);
            for (int i = 0; i < ctrlsEdit.Length; i++)
            {
                if (ctrlsEdit[i] is ComboBoxEdit)
                    CBoxEditHelper.InitComboBoxEdit(ctrlsEdit[i] as ComboBoxEdit, realTableName, false);
                if (ctrlsEdit[i] is CheckedComboBoxEdit)
                    CBoxEditHelper.InitCheckedComboBoxEdit(ctrlsEdit[i] as CheckedComboBoxEdit, realTableName, "Content", false);
            }
        }
    }
}
