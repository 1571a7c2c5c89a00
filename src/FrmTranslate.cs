/*
 * Turns the two rows of tb_Translate, read in Id order, into an editable grid with one row per
 * table column after the first. The first row supplies the read-only original name and the second
 * the custom name. Saving writes all grid rows back into the …0002 row, reloads ReceiptHelper's
 * lists and passes every open form through InitTranslate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;

namespace Avatar
{
	/// <summary>
	/// 数据字典：原始名称（…0001）与自定义名称（…0002）
	/// </summary>
	public class FrmTranslate : XtraForm
	{
		public FrmTranslate()
		{
			InitializeComponent();
		}

		private void FrmTranslate_Load(object sender, EventArgs e)
		{
			Bind();
			ReceiptHelper.InitTranslate(this);
		}

		private void Bind()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("Field");
			dt.Columns.Add("OldText");
			dt.Columns.Add("NewText");
			using (DataTable tab = DBHelper.GetDataTable(" select * from tb_Translate order by Id "))
			{
				// Needs at least two rows in tb_Translate, because Rows[1] throws when there are
				// fewer.
				for (int i = 1; i < tab.Columns.Count; i++)
					dt.Rows.Add(tab.Columns[i].ColumnName, tab.Rows[0][i], tab.Rows[1][i]);
			}
			DgvHelper.Bind(dgv, dt);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Commits the cell still being edited, so the value typed last is the one read below.
			dgv.EndEdit();
			StringBuilder sql = new StringBuilder();
			List<DbParameter> parms = new List<DbParameter>();
			sql.Append(" update tb_Translate set ");
			for (int i = 0; i < dgv.Rows.Count; i++)
			{
				// Column names come from the read-only Field cells and go into the SQL text in
				// brackets; only the values are parameters.
				sql.Append((i == 0 ? "" : ",") + "[" + DgvHelper.GetString(dgv, i, "Field") + "] = @p" + i);
				// Convert.ToString gives an empty string for a null cell, so a cleared name is
				// saved as empty.
				parms.Add(new SQLiteParameter("@p" + i, Convert.ToString(dgv.Rows[i].Cells["NewText"].Value).Trim()));
			}
			sql.Append(" where Id = '00000000-0000-0000-0000-000000000002'");
			// When the update fails, nothing below runs: the lists, the open forms and lblMsg stay
			// as they were.
			if (!DBHelper.Update(sql, parms.ToArray())) return;

			//已打开的窗体显示的是旧的自定义名称，改为新的自定义名称
			List<string> shownTextList = ReceiptHelper.newTextList;
			ReceiptHelper.GetTransplateData();
			if (shownTextList != null && shownTextList.Count == ReceiptHelper.newTextList.Count)
				ReceiptHelper.oldTextList = shownTextList;
			foreach (Form form in Application.OpenForms)
				ReceiptHelper.InitTranslate(form);
			ReceiptHelper.GetTransplateData();
			lblMsg.Text = "保存成功";
		}

		#region Designer
		private DataGridView dgv;
		private Panel panel1;
		private LabelControl lblMsg;
		private SimpleButton btnSave;

		private void InitializeComponent()
		{
			dgv = new DataGridView { Name = "dgv", Dock = DockStyle.Fill, AutoGenerateColumns = false };
			DgvHelper.AddColumn(dgv, "Field", "字段", 160);
			DgvHelper.AddColumn(dgv, "OldText", "原始名称", 240);
			DgvHelper.AddColumn(dgv, "NewText", "自定义名称", 240);
			DgvHelper.Setting(dgv, true, false);
			dgv.RowTemplate.Height = 30;
			dgv.Columns["Field"].ReadOnly = true;
			dgv.Columns["OldText"].ReadOnly = true;
			btnSave = new SimpleButton { Name = "btnSave", Text = "保存", Location = new Point(12, 8), Size = new Size(110, 32) };
			btnSave.Click += btnSave_Click;
			lblMsg = new LabelControl { Name = "lblMsg", Location = new Point(140, 16), Text = "双击“自定义名称”一列修改显示的名称，保存后立即生效" };
			lblMsg.Appearance.ForeColor = Color.Red;
			lblMsg.Appearance.Options.UseForeColor = true;
			panel1 = new Panel { Name = "panel1", Dock = DockStyle.Top, Height = 48 };
			panel1.Controls.AddRange(new Control[] { btnSave, lblMsg });
			ClientSize = new Size(760, 520);
			Controls.Add(dgv);
			Controls.Add(panel1);
			Name = "FrmTranslate";
			Text = "数据字典";
			Load += FrmTranslate_Load;
		}
		#endregion
	}
}
