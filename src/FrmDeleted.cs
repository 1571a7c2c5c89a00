/*
 * Lists the receipts marked deleted in tb_ReceiptMain, newest deletion first. It restores the
 * selected ones by clearing IsDeleted, then refreshes both its own grid and the open FrmList.
 */
using System;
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
	/// 单据回收站
	/// </summary>
	public class FrmDeleted : XtraForm
	{
		public FrmDeleted()
		{
			InitializeComponent();
		}

		private void FrmDeleted_Load(object sender, EventArgs e)
		{
			GcHelper.Setting(gcDeleted);
			string[] cols = { "ReceiptNo", "单据编号", "ReceiptDate", "开单日期", "Status", "单据状态", "CustomerName", "客户名称",
				"Total", "合计金额", "ActualTotal", "合计实收", "Creator", "开单人", "CreateDate", "建档时间", "Deleter", "删除人", "DeleteTime", "删除时间" };
			// cols holds pairs of field name and caption, so the loop steps by two. Names ending
			// in Date or Time, such as CreateDate and DeleteTime, get a date-time format.
			for (int i = 0; i < cols.Length; i += 2)
				GcHelper.AddColumn(gvDeleted, cols[i], cols[i + 1], cols[i].EndsWith("Date") || cols[i].EndsWith("Time") ? "yyyy-MM-dd HH:mm:ss" : null, 6, true);
			GcHelper.AddColumn(gvDeleted, "Id", "Id", false);
			Bind();
			ReceiptHelper.InitTranslate(this);
		}

		private void Bind()
		{
			StringBuilder sql = new StringBuilder();
			sql.Append(" select * from tb_ReceiptMain ");
			// IfNull treats a null IsDeleted as 0, so only rows set to 1 are listed.
			sql.Append(" where IfNull(IsDeleted,0) = 1 ");
			sql.Append(" order by DeleteTime desc ");
			GcHelper.Bind(gcDeleted, sql);
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			GcHelper.InitSelectButton(btnSelect, gvDeleted);
		}

		/// <summary>
		/// 恢复选中的单据
		/// </summary>
		private void btnRestore_Click(object sender, EventArgs e)
		{
			// The Ids come back already joined for the in list; an empty string means nothing is
			// selected.
			string ids = GcHelper.GetIds(gvDeleted);
			if (ids == "")
			{
				MT.Error("请先选择单据");
				return;
			}
			StringBuilder sql = new StringBuilder();
			sql.Append(" update tb_ReceiptMain set IsDeleted = 0 ");
			sql.Append(" where Id in (" + ids + ")");
			if (DBHelper.Update(sql))
			{
				Bind();
				// The null check skips the refresh when no list window exists.
				FrmList.Instance?.BindReceiptMain();
				MT.Ok("恢复成功");
			}
		}

		#region Designer
		private void InitializeComponent()
		{
			this.gcDeleted = new GridControl();
			this.gvDeleted = new GridView();
			this.panel1 = new FlowLayoutPanel();
			this.btnSelect = new SimpleButton();
			this.btnRestore = new SimpleButton();
			this.SuspendLayout();

			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Text = "全选";
			this.btnSelect.Size = new Size(110, 32);
			this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Text = "恢复选中单据";
			this.btnRestore.Size = new Size(130, 32);
			this.btnRestore.Click += new EventHandler(this.btnRestore_Click);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Height = 42;
			this.panel1.Padding = new Padding(4);
			this.panel1.Controls.AddRange(new Control[] { this.btnSelect, this.btnRestore });

			this.gcDeleted.Dock = DockStyle.Fill;
			this.gcDeleted.Name = "gcDeleted";
			this.gcDeleted.MainView = this.gvDeleted;
			this.gcDeleted.ViewCollection.AddRange(new BaseView[] { this.gvDeleted });
			this.gvDeleted.Name = "gvDeleted";
			this.gvDeleted.GridControl = this.gcDeleted;

			this.ClientSize = new Size(1000, 520);
			this.Controls.Add(this.gcDeleted);
			this.Controls.Add(this.panel1);
			this.Name = "FrmDeleted";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "单据回收站";
			this.Load += new EventHandler(this.FrmDeleted_Load);
			this.ResumeLayout(false);
		}

		private GridControl gcDeleted;
		private GridView gvDeleted;
		private FlowLayoutPanel panel1;
		private SimpleButton btnSelect;
		private SimpleButton btnRestore;
		#endregion
	}
}
