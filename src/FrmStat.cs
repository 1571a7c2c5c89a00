/*
 * Totals receipts from tb_ReceiptMain, grouped by customer, status or creator, over the range
 * chosen with the quick-select and date editors. Changing the quick selection or the grouping, or
 * pressing Stat, reruns Stat. Stat rebuilds the grid columns and reloads the grouped query ordered
 * by total. The grid can be exported.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace Avatar
{
	/// <summary>
	/// 单据统计
	/// </summary>
	public class FrmStat : XtraForm
	{
		//统计方式对应的分组字段
		private static readonly string[] groupFields = { "CustomerName", "Status", "Creator" };

		public FrmStat()
		{
			InitializeComponent();
		}

		private void FrmStat_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			CtrlHelper.InitDateEditStyle(deBeginDate);
			CtrlHelper.InitDateEditStyle(deEndDate);
			// The index is set before the change handlers are attached, so Load calls Stat once
			// itself instead of through the event.
			cbbGroup.SelectedIndex = 0;
			cbbQuickSelect.SelectedIndexChanged += new EventHandler(cbbQuickSelect_SelectedIndexChanged);
			cbbGroup.SelectedIndexChanged += new EventHandler(btnStat_Click);
			ReceiptHelper.InitQuickSelect(cbbQuickSelect, deBeginDate, deEndDate);
			Stat();
			ReceiptHelper.InitTranslate(this);
		}

		/// <summary>
		/// 统计：按客户、单据状态或开单人分组合计
		/// </summary>
		private void Stat()
		{
			// The group column comes from the fixed groupFields array rather than user text, and
			// is concatenated into the SQL. Its order must match the cbbGroup items: customer,
			// status, creator.
			string field = groupFields[cbbGroup.SelectedIndex];
			List<DbParameter> parms = new List<DbParameter>();
			StringBuilder sql = new StringBuilder();
			sql.Append(" select " + field + " as GroupName, count(*) as ReceiptCount, ");
			sql.Append(" sum(Total) as Total, sum(ActualTotal) as ActualTotal, sum(Prepay) as Prepay, sum(Unpay) as Unpay ");
			sql.Append(" from tb_ReceiptMain ");
			// GetQuickWhere returns the filter clause and adds its parameters to parms, which are
			// passed to the query below.
			sql.Append(FrmList.GetQuickWhere(cbbQuickSelect, deBeginDate, deEndDate, "", parms));
			sql.Append(" group by " + field);
			sql.Append(" order by Total desc ");

			GcHelper.Setting(gcStat);
			// The caption drops the combo text's first character, so the "by customer name" item
			// becomes "customer name".
			GcHelper.AddColumn(gvStat, "GroupName", cbbGroup.Text.Substring(1), 3);
			GcHelper.AddColumn(gvStat, "ReceiptCount", "单据数量", 0);
			GcHelper.AddColumn(gvStat, "Total", "合计金额", 0);
			GcHelper.AddColumn(gvStat, "ActualTotal", "合计实收", 0);
			GcHelper.AddColumn(gvStat, "Prepay", "订金金额", 0);
			GcHelper.AddColumn(gvStat, "Unpay", "尾款金额", 0);
			gcStat.DataSource = DBHelper.GetDataTable(sql, parms.ToArray());
			gvStat.BestFitColumns();
		}

		private void cbbQuickSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			ReceiptHelper.QuickSelect_SelectedIndexChanged(cbbQuickSelect, deBeginDate, deEndDate);
			Stat();
		}

		private void btnStat_Click(object sender, EventArgs e)
		{
			Stat();
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			GcHelper.Export(gcStat, "单据统计");
		}

		#region Designer
		private void InitializeComponent()
		{
			this.layoutControl1 = new LayoutControl();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.cbbQuickSelect = new ComboBoxEdit();
			this.deBeginDate = new DateEdit();
			this.deEndDate = new DateEdit();
			this.cbbGroup = new ComboBoxEdit();
			this.btnStat = new SimpleButton();
			this.btnExport = new SimpleButton();
			this.gcStat = new GridControl();
			this.gvStat = new GridView();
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
			this.cbbGroup.Name = "cbbGroup";
			this.cbbGroup.Properties.Items.AddRange(new object[] { "按客户名称", "按单据状态", "按开单人" });
			this.cbbGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.btnStat.Name = "btnStat";
			this.btnStat.Text = "统计";
			this.btnStat.Click += new EventHandler(this.btnStat_Click);
			this.btnExport.Name = "btnExport";
			this.btnExport.Text = "导出";
			this.btnExport.Click += new EventHandler(this.btnExport_Click);
			CtrlHelper.AddFlatItem(layoutControl1, this.cbbQuickSelect, "快速筛选", 10, 10, 190);
			CtrlHelper.AddFlatItem(layoutControl1, this.deBeginDate, "开始日期", 210, 10, 200);
			CtrlHelper.AddFlatItem(layoutControl1, this.deEndDate, "结束日期", 420, 10, 200);
			CtrlHelper.AddFlatItem(layoutControl1, this.cbbGroup, "统计方式", 630, 10, 190);
			CtrlHelper.AddFlatItem(layoutControl1, this.btnStat, "统计", 10, 46, 110, 30);
			CtrlHelper.AddFlatItem(layoutControl1, this.btnExport, "导出", 130, 46, 110, 30);

			this.gcStat.Name = "gcStat";
			this.gcStat.MainView = this.gvStat;
			this.gcStat.ViewCollection.AddRange(new BaseView[] { this.gvStat });
			this.gvStat.Name = "gvStat";
			CtrlHelper.AddFlatItem(layoutControl1, this.gcStat, "单据统计", 10, 86, 940, 444);
			this.gcStat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			this.ClientSize = new Size(960, 540);
			this.Controls.Add(this.layoutControl1);
			this.Name = "FrmStat";
			this.Text = "单据统计";
			this.Load += new EventHandler(this.FrmStat_Load);
			this.ResumeLayout(false);
		}

		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private ComboBoxEdit cbbQuickSelect;
		private DateEdit deBeginDate;
		private DateEdit deEndDate;
		private ComboBoxEdit cbbGroup;
		private SimpleButton btnStat;
		private SimpleButton btnExport;
		private GridControl gcStat;
		private GridView gvStat;
		#endregion
	}
}
