/*
 * Runs the SQL typed into the box against the application database. Statements that read fill the
 * grid with their rows; any other statement reports its affected-row count. Both report the
 * elapsed time.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;

namespace Avatar
{
	/// <summary>
	/// SQLite数据库工具：在 Data.mdb 上执行输入的 SQL 语句
	/// </summary>
	public class FrmSqliteTool : XtraForm
	{
		public FrmSqliteTool()
		{
			InitializeComponent();
		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			string sql = txtSql.Text.Trim();
			if (sql == "") return;
			// The kind of statement is chosen by its first word, case-insensitive. For example,
			// "select ..." is run as a query, while "update ..." goes to ExecuteSql.
			Stopwatch sw = Stopwatch.StartNew();
			//查询语句显示结果，其他语句显示影响的行数
			if (Regex.IsMatch(sql, @"^(select|pragma|with|explain)\b", RegexOptions.IgnoreCase))
			{
				DataSet ds = DBHelper.GetDataSet(sql);
				// A null DataSet ends the click without changing the grid or the message.
				if (ds == null) return;
				// Only the first result table is shown; no table gives an empty grid.
				DataTable dt = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
				dgv.DataSource = dt;
				lblMsg.Text = string.Format("查询到 {0} 行，用时 {1}", dt.Rows.Count, DateHelper.FormatTime(sw));
			}
			else
			{
				int rows = DBHelper.ExecuteSql(sql);
				dgv.DataSource = null;
				lblMsg.Text = string.Format("影响 {0} 行，用时 {1}", rows, DateHelper.FormatTime(sw));
			}
		}

		#region Designer
		private TextBox txtSql;
		private DataGridView dgv;
		private Panel panel1;
		private SimpleButton btnRun;
		private LabelControl lblMsg;

		private void InitializeComponent()
		{
			txtSql = new TextBox { Name = "txtSql", Dock = DockStyle.Top, Height = 140, Multiline = true, ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 11F) };
			btnRun = new SimpleButton { Name = "btnRun", Text = "执行", Location = new Point(12, 8), Size = new Size(100, 32) };
			btnRun.Click += btnRun_Click;
			lblMsg = new LabelControl { Name = "lblMsg", Location = new Point(130, 16) };
			panel1 = new Panel { Name = "panel1", Dock = DockStyle.Top, Height = 48 };
			panel1.Controls.AddRange(new Control[] { btnRun, lblMsg });
			dgv = new DataGridView { Name = "dgv", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, BackgroundColor = Color.FromArgb(207, 221, 238) };
			ClientSize = new Size(900, 600);
			Controls.Add(dgv);
			Controls.Add(panel1);
			Controls.Add(txtSql);
			Name = "FrmSqliteTool";
			Text = "SQLite数据库工具";
			Load += (s, e) => ReceiptHelper.InitTranslate(this);
		}
		#endregion
	}
}
