/*
 * Manages print templates stored as FastReport report text in tb_Template. Templates can be
 * created from an empty report, copied, renamed, deleted, marked as default, or opened in the
 * FastReport designer with sample data. Each successful change calls RefreshTemplate, which
 * rebinds the grid, reselects the affected row, and rebuilds the template menus of any open edit
 * or batch-create form. The title box supplies the name for add, copy and rename; the grid's
 * current row is the target of the other actions.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Text;
using DevExpress.XtraEditors;
using FastReport;
using System.Windows.Forms;
using System.Drawing;

namespace Avatar
{
	/// <summary>
	/// 模板管理
	/// </summary>
	public class FrmTemplate : XtraForm
	{
		public FrmTemplate()
		{
			InitializeComponent();
		}

		private void FrmTemplate_Load(object sender, EventArgs e)
		{
			Bind();
			ReceiptHelper.InitTranslate(this);
		}

		private void Bind()
		{
			DgvHelper.Bind(dgv, new StringBuilder(" select * from tb_Template order by Title "));
		}

		/// <summary>
		/// 刷新开单、批量开单界面的模板菜单；id 的模板仍为当前行（删除后不选中任何模板）
		/// </summary>
		private void RefreshTemplate(string id = "")
		{
			Bind();
			// With the default "" no row matches, so the current cell and the title box are
			// cleared, as a delete needs.
			DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["Id"].Value) == id);
			dgv.CurrentCell = row == null ? null : row.Cells["Title"];
			txtTitle.Text = row == null ? "" : DgvHelper.GetString(dgv, "Title");
			if (FrmEdit.Instance != null && !FrmEdit.Instance.IsDisposed) FrmEdit.Instance.InitPopupTemplate();
			if (FrmBatchCreate.Instance != null && !FrmBatchCreate.Instance.IsDisposed) FrmBatchCreate.Instance.InitPopupTemplate();
		}

		/// <summary>
		/// 输入的模板名称不能为空或重复
		/// </summary>
		private bool CheckTitle()
		{
			// A title is rejected when blank or already used by any template, the selected one
			// included, so renaming to the current title also fails.
			if (txtTitle.Text.Trim() == "")
				lblMsg.Text = "请输入模板名称";
			else if (DBHelper.Exists("tb_Template", "Title", txtTitle.Text.Trim()))
				lblMsg.Text = "模板名称已存在: " + txtTitle.Text.Trim();
			else
				return true;
			return false;
		}

		/// <summary>
		/// 选中的模板
		/// </summary>
		private bool CheckSelected()
		{
			// Only checks that a current row exists; delete then acts on every selected row.
			if (dgv.CurrentRow != null) return true;
			lblMsg.Text = "请先单击选择模板";
			return false;
		}

		private void AddTemplate(string content)
		{
			// The id is made here so RefreshTemplate can reselect the new row after the insert.
			string id = GuidHelper.NewGuid(false);
			StringBuilder sql = new StringBuilder();
			sql.Append(" insert into tb_Template (Id, Title, Content, IsDefault) ");
			// New templates start as not default; IsDefault holds the text 'True' or 'False'.
			sql.Append(" values (@Id, @Title, @Content, 'False') ");
			if (DBHelper.Insert(sql, new SQLiteParameter("@Id", id), new SQLiteParameter("@Title", txtTitle.Text.Trim()), new SQLiteParameter("@Content", content)))
			{
				lblMsg.Text = "增加成功";
				RefreshTemplate(id);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// An empty FastReport report, saved to a string, is the starting content.
			if (CheckTitle()) AddTemplate(new Report().SaveToString());
		}

		private void btnCopy_Click(object sender, EventArgs e)
		{
			// The copy gets the selected template's content under the title typed in the box.
			if (CheckSelected() && CheckTitle()) AddTemplate(GetContent());
		}

		private void btnRename_Click(object sender, EventArgs e)
		{
			if (!CheckSelected() || !CheckTitle()) return;
			if (DBHelper.Update(new StringBuilder(" update tb_Template set Title = @Title where Id = @Id "), new SQLiteParameter("@Title", txtTitle.Text.Trim()), new SQLiteParameter("@Id", DgvHelper.GetString(dgv, "Id"))))
			{
				lblMsg.Text = "重命名成功";
				RefreshTemplate(DgvHelper.GetString(dgv, "Id"));
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (!CheckSelected() || !MB.Ask($"即将删除 {dgv.SelectedRows.Count} 个模板，是否继续删除？")) return;
			// The in-list comes from DgvHelper.GetIds over the grid.
			if (DBHelper.Delete(new StringBuilder(" delete from tb_Template where Id in (" + DgvHelper.GetIds(dgv) + ")")))
			{
				lblMsg.Text = "删除成功";
				RefreshTemplate();
			}
		}

		private void btnDefault_Click(object sender, EventArgs e)
		{
			if (!CheckSelected()) return;
			StringBuilder sql = new StringBuilder();
			// The two statements run in one call: all rows are cleared first and then only the
			// chosen one is set, so at most one row ends up 'True'.
			sql.Append(" update tb_Template set IsDefault = 'False';");
			sql.Append(" update tb_Template set IsDefault = 'True' where Id = @Id ");
			if (DBHelper.Update(sql, new SQLiteParameter("@Id", DgvHelper.GetString(dgv, "Id"))))
			{
				lblMsg.Text = "已设为默认模板";
				RefreshTemplate(DgvHelper.GetString(dgv, "Id"));
			}
		}

		private string GetContent()
		{
			// Returns "" when no row has the current id.
			using (DataTable dt = DBHelper.GetDataTable(" select Content from tb_Template where Id = @Id ", new SQLiteParameter("@Id", DgvHelper.GetString(dgv, "Id"))))
				return dt.Rows.Count == 0 ? "" : dt.Rows[0]["Content"].ToString();
		}

		/// <summary>
		/// 设计模板：数据源与打印相同（Com、Tran、Master、Detail），以最近的一张单据为样例
		/// </summary>
		private void btnDesign_Click(object sender, EventArgs e)
		{
			if (!CheckSelected()) return;
			Report report = new Report();
			report.LoadFromString(GetContent());

			// Four tables are registered in this order as Com, Tran, Master and Detail. Master is
			// the newest receipt by CreateDate and Detail holds that receipt's lines ordered by
			// [index]. An empty tb_ReceiptMain leaves both sample tables empty.
			ArrayList sqlArr = new ArrayList();
			sqlArr.Add(" select * from tb_Company ");
			sqlArr.Add(" select * from tb_Translate where Id = '00000000-0000-0000-0000-000000000002'");
			sqlArr.Add(" select * from tb_ReceiptMain order by CreateDate desc limit 1 ");
			sqlArr.Add(" select * from tb_ReceiptDetail where Id in (select Id from tb_ReceiptMain order by CreateDate desc limit 1) order by [index] ");
			using (DataSet ds = DBHelper.GetDataSet(sqlArr, new string[] { "Com", "Tran", "Master", "Detail" }))
			{
				report.RegisterData(ds, true);
				// When Design returns false, the template row is not updated.
				if (!report.Design()) return;
			}
			StringBuilder sql = new StringBuilder(" update tb_Template set Content = @Content where Id = @Id ");
			// The report is written to whichever row is current once the designer closes.
			if (DBHelper.Update(sql, new SQLiteParameter("@Content", report.SaveToString()), new SQLiteParameter("@Id", DgvHelper.GetString(dgv, "Id"))))
				lblMsg.Text = "模板已保存";
		}

		private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			txtTitle.Text = DgvHelper.GetString(dgv, "Title");
		}

		#region Designer
		private DataGridView dgv;
		private Panel panel1;
		private TextEdit txtTitle;
		private LabelControl lblTitle, lblMsg;
		private SimpleButton btnAdd, btnCopy, btnRename, btnDelete, btnDefault, btnDesign;

		/// <summary>
		/// Each button is 100 by 32 and sits in the top panel's second row at y 44, with x chosen
		/// by the caller.
		/// </summary>
		private SimpleButton Button(string name, string text, int x, EventHandler click)
		{
			SimpleButton btn = new SimpleButton { Name = name, Text = text, Location = new Point(x, 44), Size = new Size(100, 32) };
			btn.Click += click;
			panel1.Controls.Add(btn);
			return btn;
		}

		private void InitializeComponent()
		{
			dgv = new DataGridView { Name = "dgv", Dock = DockStyle.Fill, AutoGenerateColumns = false };
			DgvHelper.AddColumn(dgv, "Id", "Id", 100, false);
			DgvHelper.AddColumn(dgv, "Title", "模板名称", 300);
			DgvHelper.AddColumn(dgv, "IsDefault", "默认模板", 120);
			DgvHelper.Setting(dgv);
			dgv.RowTemplate.Height = 30;
			dgv.CellClick += dgv_CellClick;
			panel1 = new Panel { Name = "panel1", Dock = DockStyle.Top, Height = 86 };
			lblTitle = new LabelControl { Name = "lblTitle", Text = "模板名称", Location = new Point(12, 14) };
			txtTitle = new TextEdit { Name = "txtTitle", Location = new Point(90, 10), Size = new Size(300, 24) };
			lblMsg = new LabelControl { Name = "lblMsg", Location = new Point(410, 14) };
			lblMsg.Appearance.ForeColor = Color.Red;
			lblMsg.Appearance.Options.UseForeColor = true;
			panel1.Controls.AddRange(new Control[] { lblTitle, txtTitle, lblMsg });
			btnAdd = Button("btnAdd", "增加", 12, btnAdd_Click);
			btnCopy = Button("btnCopy", "复制", 122, btnCopy_Click);
			btnRename = Button("btnRename", "重命名", 232, btnRename_Click);
			btnDelete = Button("btnDelete", "删除", 342, btnDelete_Click);
			btnDefault = Button("btnDefault", "设为默认", 452, btnDefault_Click);
			btnDesign = Button("btnDesign", "设计模板", 562, btnDesign_Click);
			ClientSize = new Size(760, 480);
			Controls.Add(dgv);
			Controls.Add(panel1);
			Name = "FrmTemplate";
			Text = "模板管理";
			Load += FrmTemplate_Load;
		}
		#endregion
	}
}
