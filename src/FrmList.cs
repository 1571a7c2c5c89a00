/*
 * Shows receipts as a master-detail grid, with tb_ReceiptMain rows that expand into their
 * tb_ReceiptDetail lines. Load defines the columns, restores the saved layout, wires the two
 * filter combos and initialises them before the first bind. Every filter change or query click
 * rebuilds the shared where clause and rebinds both levels. Edit, preview and print pass the
 * focused or selected Id(s) through the static ReceiptMain.Id. Edit then hands off to
 * FrmEdit.Instance, while preview and print hand off to ReportHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace Avatar
{
	/// <summary>
	/// 开单记录
	/// </summary>
	public class FrmList : XtraForm
	{
		/// <summary>
		/// Assigned in the constructor, so it refers to the most recently constructed list form.
		/// </summary>
		public static FrmList Instance = null;

		public FrmList()
		{
			FrmList.Instance = this;
			InitializeComponent();
		}

		#region FrmList_Load
		private void FrmList_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			CtrlHelper.InitDateEditStyle(deBeginDate);
			CtrlHelper.InitDateEditStyle(deEndDate);

			GcHelper.Setting(gcList);
			string[] main = { "ReceiptNo", "单据编号", "ReceiptDate", "开单日期", "Status", "单据状态", "CustomerNo", "客户编号",
				"CustomerName", "客户名称", "CustomerPhone", "客户电话", "CustomerAddress", "客户地址", "Paytype", "收款方式",
				"Total", "合计金额", "ActualTotal", "合计实收", "Prepay", "订金金额", "Unpay", "尾款金额", "MainRemark", "收据备注",
				"Approve", "核准", "Accountant", "会计", "Cashier", "出纳", "Creator", "开单人", "CreateDate", "建档时间",
				"PrintCount", "打印次数", "PrintLastTime", "最后打印时间" };
			// The array holds field/caption pairs, so i steps by two. Names ending in Date or Time
			// get a date-time format. The last numeric argument is 3 for ReceiptNo (i = 0) and 0
			// for i = 16 to 22. Those indices are Total, ActualTotal, Prepay and Unpay. Every
			// other column gets 6.
			for (int i = 0; i < main.Length; i += 2)
				GcHelper.AddColumn(gvList, main[i], main[i + 1], main[i].EndsWith("Date") || main[i].EndsWith("Time") ? "yyyy-MM-dd HH:mm:ss" : null,
					i == 0 ? 3 : (i >= 16 && i <= 22 ? 0 : 6), true);
			GcHelper.AddColumn(gvList, "Id", "Id", false);
			string[] detail = { "GoodsNo", "商品编号", "GoodsName", "商品名称", "GoodsSpec", "规格", "GoodsVer", "型号", "GoodsUnit", "单位",
				"Num", "数量", "GoodsPrice", "单价", "SubTotal", "合计金额", "Discount", "折扣", "DiscountPrice", "折扣价",
				"ActualSubTotal", "合计实收", "Enterprise", "生产企业", "DetailRemark", "备注" };
			for (int i = 0; i < detail.Length; i += 2)
				GcHelper.AddColumn(gvDetail, detail[i], detail[i + 1]);
			GcHelper.RestoreLayout(gcList);

			//上次的筛选由下拉框事件设置日期
			cbbQuickSelect.SelectedIndexChanged += new EventHandler(cbbQuickSelect_SelectedIndexChanged);
			cbbQuickStatus.SelectedIndexChanged += new EventHandler(cbbQuickStatus_SelectedIndexChanged);
			ReceiptHelper.InitQuickSelect(cbbQuickSelect, deBeginDate, deEndDate);
			ReceiptHelper.InitStatus(cbbQuickStatus, pmList);
			// This bind also covers the case where initialisation leaves a combo's index
			// unchanged, because then no SelectedIndexChanged event fires.
			BindReceiptMain();
			ReceiptHelper.InitTranslate(this);
		}

		private void FrmList_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saving on close pairs with RestoreLayout in Load, so column changes persist between
			// sessions.
			GcHelper.SaveLayout(gcList);
		}
		#endregion

		#region BindReceiptMain
		/// <summary>
		/// 快速筛选条件：未删除的单据，最近 N 单或开单日期在所选范围内
		/// </summary>
		public static string GetQuickWhere(ComboBoxEdit cbbQuickSelect, DateEdit deBeginDate, DateEdit deEndDate, string where, List<DbParameter> parms)
		{
			where = " where IfNull(IsDeleted,0) <> 1 " + where;
			// The caller's "where" holds only " and ..." fragments. Prefixing the not-deleted test
			// gives them a clause to attach to. IfNull counts a null IsDeleted as not deleted.
			string quick = cbbQuickSelect.Text;
			if (quick.StartsWith("最近"))
			{
				// "最近N单" is parsed by dropping the two-character prefix and trailing 单. For
				// example, "最近100单" gives "100", so @Top = 100. Convert.ToInt32 throws if what
				// remains is not an integer.
				parms.Add(new SQLiteParameter("@Top", Convert.ToInt32(quick.Substring(2).TrimEnd('单'))));
				// The limit sits inside an Id subquery, so the result is still a plain where
				// clause that both queries in BindReceiptMain can reuse. Status and creator
				// filters apply before the newest-N cut.
				return " where Id in (select Id from tb_ReceiptMain " + where + " order by CreateDate desc limit @Top)";
			}
			// "全部单据" or an empty selection adds no date parameters, leaving only the deletion and
			// caller filters.
			if (quick == "" || quick == "全部单据")
				return where;
			parms.Add(new SQLiteParameter("@BeginDate", deBeginDate.DateTime.ToString("yyyy-MM-dd")));
			parms.Add(new SQLiteParameter("@EndDate", deEndDate.DateTime.ToString("yyyy-MM-dd")));
			// Both dates are formatted as yyyy-MM-dd and compared with date(ReceiptDate), so both
			// ends of the range are inclusive.
			return where + " and date(ReceiptDate) between @BeginDate and @EndDate";
		}

		/// <summary>
		/// 刷新列表
		/// </summary>
		public void BindReceiptMain()
		{
			List<DbParameter> parms = new List<DbParameter>();
			string where = "";
			// Index 0 means no status filter. Any other selection matches Status exactly against
			// the combo text.
			if (cbbQuickStatus.SelectedIndex > 0)
			{
				where += " and Status = @Status";
				parms.Add(new SQLiteParameter("@Status", cbbQuickStatus.Text));
			}
			// Restricts the list to the user's own receipts when the setting is on, except for
			// users whose Power is "管理员".
			if (Setting.IsOnlyShowOwn && CurrentUser.Power != "管理员")
			{
				where += " and Creator = @Creator";
				parms.Add(new SQLiteParameter("@Creator", CurrentUser.Username));
			}
			where = GetQuickWhere(cbbQuickSelect, deBeginDate, deEndDate, where, parms);

			StringBuilder sqlMaster = new StringBuilder();
			sqlMaster.Append(" select * from tb_ReceiptMain ");
			sqlMaster.Append(where);
			sqlMaster.Append(" order by CreateDate desc ");
			StringBuilder sqlDetail = new StringBuilder();
			sqlDetail.Append(" select * from tb_ReceiptDetail ");
			// Details reuse the master's where inside an Id subquery, so they cover exactly the
			// listed receipts, including under the newest-N limit. [Index] is bracketed because
			// Index is an SQL keyword.
			sqlDetail.Append(" where Id in (select Id from tb_ReceiptMain " + where + ")");
			sqlDetail.Append(" order by [Index] ");
			GcHelper.Bind(gcList, sqlMaster, sqlDetail, parms.ToArray());
		}
		#endregion

		#region 筛选
		private void cbbQuickSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			ReceiptHelper.QuickSelect_SelectedIndexChanged(cbbQuickSelect, deBeginDate, deEndDate);
			BindReceiptMain();
		}

		private void cbbQuickStatus_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The status choice is stored under Main/QuickStatusIndex before rebinding.
			IniHelper.WriteInt("Main", "QuickStatusIndex", cbbQuickStatus.SelectedIndex);
			BindReceiptMain();
		}

		private void btnQuery_Click(object sender, EventArgs e)
		{
			BindReceiptMain();
		}
		#endregion

		#region 修改、预览、打印
		private void btnEdit_Click(object sender, EventArgs e)
		{
			// A negative handle means no data row is focused. The same check guards the grid's
			// double-click, which is wired to this handler.
			if (gvList.FocusedRowHandle < 0)
			{
				MT.Error("请先单击选择单据");
				return;
			}
			if (!ReceiptHelper.IsCanEditReceipt(gvList))
				return;
			// The single focused Id goes into both ReceiptMain.Id and the edit button's Tag.
			// FrmEdit then enters edit mode before displaying the receipt.
			ReceiptMain.Id = GcHelper.GetId(gvList);
			FrmEdit.Instance.btnEdit.Tag = ReceiptMain.Id;
			FrmEdit.Instance.BeginEdit();
			FrmEdit.Instance.ShowReceipt();
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			// Preview and print differ only in IsPreview. Both act on all selected rows' Ids.
			ReceiptMain.Id = GcHelper.GetIds(gvList);
			ALLHelper.IsPreview = true;
			ReportHelper.PrintReport();
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			ReceiptMain.Id = GcHelper.GetIds(gvList);
			ALLHelper.IsPreview = false;
			ReportHelper.PrintReport();
		}

		private void btnExpand_Click(object sender, EventArgs e)
		{
			GcHelper.ExpandedAllRows(gvList);
		}

		private void btnCollapse_Click(object sender, EventArgs e)
		{
			GcHelper.CollapseAllRows(gvList);
		}
		#endregion

		#region 右键菜单
		private void gvList_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				pmList.ShowPopup(Control.MousePosition);
		}

		private void barBtnExport_ItemClick(object sender, ItemClickEventArgs e)
		{
			GcHelper.Export(gcList, "开单记录");
		}

		private void barBtnDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The checks run in order: selection exists, permission via IsCanDeleteReceipt,
			// confirmation showing the count, and only then deletion.
			if (gvList.SelectedRowsCount == 0)
			{
				MT.Error("请先选择单据");
				return;
			}
			if (!ReceiptHelper.IsCanDeleteReceipt(gvList))
				return;
			if (!MB.Ask($"即将删除 {gvList.SelectedRowsCount} 张单据（可在【单据回收站】恢复），是否继续删除？"))
				return;
			ReceiptHelper.DeleteReceiptBySelect(gvList);
		}

		private void barBtnDeleteLayout_ItemClick(object sender, ItemClickEventArgs e)
		{
			GcHelper.DeleteLayout(gcList);
		}
		#endregion

		#region Designer
		/// <summary>
		/// Creates one popup-menu entry wired to its click handler.
		/// </summary>
		private BarButtonItem NewBarButton(string name, string caption, ItemClickEventHandler click)
		{
			BarButtonItem item = new BarButtonItem();
			item.Name = name;
			item.Caption = caption;
			item.ItemClick += click;
			return item;
		}

		private void InitializeComponent()
		{
			this.layoutControl1 = new LayoutControl();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.cbbQuickSelect = new ComboBoxEdit();
			this.deBeginDate = new DateEdit();
			this.deEndDate = new DateEdit();
			this.cbbQuickStatus = new ComboBoxEdit();
			this.gcList = new GridControl();
			this.gvList = new GridView();
			this.gvDetail = new GridView();
			this.barManager1 = new BarManager();
			this.pmList = new PopupMenu();
			this.SuspendLayout();

			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Size = new Size(960, 540);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.TextVisible = false;

			this.cbbQuickSelect.Name = "cbbQuickSelect";
			this.deBeginDate.Name = "deBeginDate";
			this.deEndDate.Name = "deEndDate";
			this.cbbQuickStatus.Name = "cbbQuickStatus";
			this.cbbQuickStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			CtrlHelper.AddFlatItem(layoutControl1, this.cbbQuickSelect, "快速筛选", 10, 10, 190);
			CtrlHelper.AddFlatItem(layoutControl1, this.deBeginDate, "开始日期", 210, 10, 200);
			CtrlHelper.AddFlatItem(layoutControl1, this.deEndDate, "结束日期", 420, 10, 200);
			CtrlHelper.AddFlatItem(layoutControl1, this.cbbQuickStatus, "单据状态", 630, 10, 190);
			CtrlHelper.AddFlatItem(layoutControl1, CtrlHelper.NewButton("btnQuery", "查询", btnQuery_Click), "查询", 830, 8, 100, 30);
			CtrlHelper.AddFlatItem(layoutControl1, CtrlHelper.NewButton("btnEdit", "修改单据", btnEdit_Click), "修改单据", 10, 46, 110, 30);
			CtrlHelper.AddFlatItem(layoutControl1, CtrlHelper.NewButton("btnPreview", "预览", btnPreview_Click), "预览", 130, 46, 110, 30);
			CtrlHelper.AddFlatItem(layoutControl1, CtrlHelper.NewButton("btnPrint", "打印", btnPrint_Click), "打印", 250, 46, 110, 30);
			CtrlHelper.AddFlatItem(layoutControl1, CtrlHelper.NewButton("btnExpand", "展开明细", btnExpand_Click), "展开明细", 370, 46, 110, 30);
			CtrlHelper.AddFlatItem(layoutControl1, CtrlHelper.NewButton("btnCollapse", "折叠明细", btnCollapse_Click), "折叠明细", 490, 46, 110, 30);

			this.gcList.Name = "gcList";
			this.gcList.MainView = this.gvList;
			this.gcList.ViewCollection.AddRange(new BaseView[] { this.gvList, this.gvDetail });
			this.gcList.LevelTree.Nodes.Add(new GridLevelNode { RelationName = "单据明细", LevelTemplate = this.gvDetail });
			this.gvList.Name = "gvList";
			this.gvList.DoubleClick += new EventHandler(this.btnEdit_Click);
			this.gvList.MouseUp += new MouseEventHandler(this.gvList_MouseUp);
			this.gvDetail.Name = "gvDetail";
			CtrlHelper.AddFlatItem(layoutControl1, this.gcList, "开单记录", 10, 86, 940, 444);
			this.gcList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			this.barManager1.Form = this;
			this.pmList.Manager = this.barManager1;
			this.pmList.Name = "pmList";
			BarItem header = new BarHeaderItem();
			header.Caption = "点击下方选项修改单据状态";
			this.pmList.AddItems(new BarItem[] {
				NewBarButton("barBtnExport", "导出", barBtnExport_ItemClick),
				NewBarButton("barBtnDelete", "删除", barBtnDelete_ItemClick),
				NewBarButton("barBtnDeleteLayout", "恢复默认显示格式", barBtnDeleteLayout_ItemClick),
				header });

			this.ClientSize = new Size(960, 540);
			this.Controls.Add(this.layoutControl1);
			this.Name = "frmList";
			this.Text = "开单记录";
			this.Load += new EventHandler(this.FrmList_Load);
			this.FormClosing += new FormClosingEventHandler(this.FrmList_FormClosing);
			this.ResumeLayout(false);
		}

		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private ComboBoxEdit cbbQuickSelect;
		private DateEdit deBeginDate;
		private DateEdit deEndDate;
		public ComboBoxEdit cbbQuickStatus;
		private GridControl gcList;
		public GridView gvList;
		private GridView gvDetail;
		private BarManager barManager1;
		/// <summary>
		/// Load passes this menu to ReceiptHelper.InitStatus together with the status combo. Its
		/// last item is a header captioned for status options.
		/// </summary>
		public PopupMenu pmList;
		#endregion
	}
}
