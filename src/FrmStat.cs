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
			CtrlHelper.InitDateEditStyle(deBeginDate);
			CtrlHelper.InitDateEditStyle(deEndDate);
			ReceiptHelper.InitQuickSelect(cbbQuickSelect, deBeginDate, deEndDate);
			cbbGroup.SelectedIndex = 0;
			cbbQuickSelect.SelectedIndexChanged += new EventHandler(cbbQuickSelect_SelectedIndexChanged);
			cbbGroup.SelectedIndexChanged += new EventHandler(btnStat_Click);
			Stat();
			ReceiptHelper.InitTranslate(this);
		}

		/// <summary>
		/// 统计：按客户、单据状态或开单人分组合计
		/// </summary>
		private void Stat()
		{
			string field = groupFields[cbbGroup.SelectedIndex];
			List<DbParameter> parms = new List<DbParameter>();
			StringBuilder sql = new StringBuilder();
			sql.Append(" select " + field + " as GroupName, count(*) as ReceiptCount, ");
			sql.Append(" sum(Total) as Total, sum(ActualTotal) as ActualTotal, sum(Prepay) as Prepay, sum(Unpay) as Unpay ");
			sql.Append(" from tb_ReceiptMain ");
			sql.Append(FrmList.GetQuickWhere(cbbQuickSelect, deBeginDate, deEndDate, "", parms));
			sql.Append(" group by " + field);
			sql.Append(" order by Total desc ");

			GcHelper.Setting(gcStat);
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
			this.cbbQuickSelect = new ComboBoxEdit();
			this.deBeginDate = new DateEdit();
			this.deEndDate = new DateEdit();
			this.cbbGroup = new ComboBoxEdit();
			this.btnStat = new SimpleButton();
			this.btnExport = new SimpleButton();
			this.panel1 = new FlowLayoutPanel();
			this.gcStat = new GridControl();
			this.gvStat = new GridView();
			this.SuspendLayout();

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
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Height = 42;
			this.panel1.Padding = new Padding(4);
			foreach (Control c in new Control[] { this.cbbQuickSelect, this.deBeginDate, this.deEndDate, this.cbbGroup, this.btnStat, this.btnExport })
			{
				c.Size = new Size(c is SimpleButton ? 90 : 150, 30);
				this.panel1.Controls.Add(c);
			}

			this.gcStat.Dock = DockStyle.Fill;
			this.gcStat.Name = "gcStat";
			this.gcStat.MainView = this.gvStat;
			this.gcStat.ViewCollection.AddRange(new BaseView[] { this.gvStat });
			this.gvStat.Name = "gvStat";
			this.gvStat.GridControl = this.gcStat;

			this.ClientSize = new Size(1000, 520);
			this.Controls.Add(this.gcStat);
			this.Controls.Add(this.panel1);
			this.Name = "FrmStat";
			this.Text = "单据统计";
			this.Load += new EventHandler(this.FrmStat_Load);
			this.ResumeLayout(false);
		}

		private ComboBoxEdit cbbQuickSelect;
		private DateEdit deBeginDate;
		private DateEdit deEndDate;
		private ComboBoxEdit cbbGroup;
		private SimpleButton btnStat;
		private SimpleButton btnExport;
		private FlowLayoutPanel panel1;
		private GridControl gcStat;
		private GridView gvStat;
		#endregion
	}
}
