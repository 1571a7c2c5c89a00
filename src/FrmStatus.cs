/*
 * Maintains the receipt statuses in tb_Status; each has display text, an optional font colour and
 * a sort position. Clicking a row loads it into the editors and enables Modify and Delete. Add,
 * modify, delete and move each write to the table and then call Changed. Changed rebinds the grid,
 * clears the editors and reloads the status choices on the edit and list forms. The field id holds
 * the row being edited and is empty when none is selected.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace Avatar
{
	public class FrmStatus : XtraForm
	{
		/// <summary>
		/// Empty means no row is selected; btnAdd_Click passes "" as the id to exclude from the
		/// duplicate check.
		/// </summary>
		private string id = "";

		public FrmStatus()
		{
			InitializeComponent();
		}

		private void FrmStatus_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			DgvHelper.Setting(dgv);
			dgv.AutoGenerateColumns = false;
			DgvHelper.AddColumn(dgv, "Id", "Id", 100, false);
			DgvHelper.AddColumn(dgv, "Sort", "排序", 80);
			DgvHelper.AddColumn(dgv, "Content", "单据状态", 300);
			DgvHelper.AddColumn(dgv, "ForeColor", "字体颜色", 300);
			Bind();
			ReceiptHelper.InitTranslate(this);
		}

		private void Bind()
		{
			DgvHelper.Bind(dgv, new StringBuilder(" select * from tb_Status order by Sort "));
		}

		/// <summary>
		/// Requires non-empty content and colour text that ColorTranslator.FromHtml accepts, and no
		/// other row with the same content. exceptId keeps the edited row from matching itself.
		/// </summary>
		private bool GetContent(string exceptId)
		{
			string content = txtContent.Text.Trim();
			if (content.Length == 0)
			{
				lblMsg.Text = "请输入单据状态";
				txtContent.Focus();
				return false;
			}
			try
			{
				// The result is discarded; the call only validates. An empty string gives
				// Color.Empty rather than an error, so the colour is optional.
				ColorTranslator.FromHtml(txtForeColor.Text.Trim());
			}
			catch
			{
				lblMsg.Text = "字体颜色格式不正确，例如 #FF0000 或 Red";
				return false;
			}
			if (DBHelper.Exists(" select count(*) from tb_Status where Content = @Content and Id <> @Id ",
				new SQLiteParameter("@Content", content), new SQLiteParameter("@Id", exceptId)))
			{
				lblMsg.Text = "单据状态已存在: " + content;
				return false;
			}
			return true;
		}

		private int Save(string sql, string rowId, int sort = 0)
		{
			return DBHelper.ExecuteSql(sql, new SQLiteParameter("@Id", rowId), new SQLiteParameter("@Content", txtContent.Text.Trim()),
				new SQLiteParameter("@ForeColor", txtForeColor.Text.Trim()), new SQLiteParameter("@Sort", sort));
		}

		/// <summary>
		/// 刷新开单界面的单据状态及查询界面的状态筛选和右键菜单
		/// </summary>
		private void Changed(string msg)
		{
			Bind();
			CleanContent();
			lblMsg.Text = msg;
			ReceiptHelper.InitStatus(FrmEdit.Instance.cbbStatus, null);
			ReceiptHelper.InitStatus(FrmList.Instance.cbbQuickStatus, FrmList.Instance.pmList);
		}

		private void CleanContent()
		{
			id = "";
			txtContent.Text = "";
			txtForeColor.Text = "";
			btnModify.Enabled = false;
			btnDelete.Enabled = false;
			lblMsg.Text = "";
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (!GetContent("")) return;
			// The new row gets a new GUID as its id and, as Sort, whatever DBHelper.GetMaxID
			// returns for tb_Status.
			if (Save(" insert into tb_Status (Id, Content, ForeColor, Sort) values (@Id, @Content, @ForeColor, @Sort) ", GuidHelper.NewGuid(false), DBHelper.GetMaxID("Sort", "tb_Status")) > 0)
				Changed("增加成功");
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			if (!GetContent(id)) return;
			// Sort is left as it is, so a modified status keeps its position.
			if (Save(" update tb_Status set Content = @Content, ForeColor = @ForeColor where Id = @Id ", id) > 0)
				Changed("修改成功");
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Each selected row gets its own parameter, @Id0, @Id1 and so on, so two rows give "Id
			// in (@Id0,@Id1)" with the values bound separately.
			SQLiteParameter[] ids = dgv.SelectedRows.Cast<DataGridViewRow>().Select((r, i) => new SQLiteParameter("@Id" + i, r.Cells["Id"].Value)).ToArray();
			if (ids.Length == 0 || !MB.Ask($"即将删除 {ids.Length} 个单据状态，是否继续删除？")) return;
			if (DBHelper.ExecuteSql(" delete from tb_Status where Id in (" + string.Join(",", ids.Select(p => p.ParameterName)) + ")", ids) > 0)
				Changed("删除成功");
		}

		private void btnClean_Click(object sender, EventArgs e)
		{
			CleanContent();
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				if (dlg.ShowDialog() == DialogResult.OK) txtForeColor.Text = ColorTranslator.ToHtml(dlg.Color);
			}
		}

		/// <summary>
		/// Both move buttons share this handler, and the sender picks the direction. After Changed
		/// rebinds the grid, the moved row is found again by its id and made current, so repeated
		/// clicks keep moving the same status.
		/// </summary>
		private void btnMove_Click(object sender, EventArgs e)
		{
			if (dgv.CurrentRow == null) return;
			string curId = DgvHelper.GetString(dgv, "Id");
			if (sender == btnMoveUp) DBHelper.MoveUp("tb_Status", "Sort", "'" + curId + "'", DgvHelper.GetString(dgv, "Sort"));
			else DBHelper.MoveDown("tb_Status", "Sort", "'" + curId + "'", DgvHelper.GetString(dgv, "Sort"));
			// Passing "" also clears the editors, disables Modify and Delete, and blanks the
			// message.
			Changed("");
			DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["Id"].Value) == curId);
			if (row != null) dgv.CurrentCell = row.Cells["Content"];
		}

		private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (dgv.CurrentRow == null) return;
			id = DgvHelper.GetString(dgv, "Id");
			txtContent.Text = DgvHelper.GetString(dgv, "Content");
			txtForeColor.Text = DgvHelper.GetString(dgv, "ForeColor");
			btnModify.Enabled = true;
			btnDelete.Enabled = true;
		}

		/// <summary>
		/// Every cell of a row takes that row's colour; an empty ForeColor leaves the default.
		/// </summary>
		private void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			string foreColor = Convert.ToString(dgv.Rows[e.RowIndex].Cells["ForeColor"].Value);
			if (foreColor != "") e.CellStyle.ForeColor = ColorTranslator.FromHtml(foreColor);
		}

		#region Designer
		private void InitializeComponent()
		{
			this.layoutControl1 = new LayoutControl();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.layoutControlGroup2 = new LayoutControlGroup();
			this.lblMsg = new LabelControl();
			this.SuspendLayout();
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Size = new Size(900, 560);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.TextVisible = false;
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Text = "单据状态";
			this.layoutControlGroup1.Items.Add(this.layoutControlGroup2);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Appearance.ForeColor = Color.Red;
			this.txtContent = CtrlHelper.NewTextEdit("txtContent");
			this.txtForeColor = CtrlHelper.NewTextEdit("txtForeColor");
			CtrlHelper.AddItem(layoutControl1, this.txtContent, "单据状态", 0, 34, 350, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtForeColor, "字体颜色", 350, 34, 350, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.btnColor = CtrlHelper.NewButton("btnColor", "选择颜色", btnColor_Click), null, 700, 34, 110, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.lblMsg, "提示", 0, 80, 900, 25);
			CtrlHelper.AddItem(layoutControl1, this.btnAdd = CtrlHelper.NewButton("btnAdd", "增加", btnAdd_Click), null, 0, 105, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnModify = CtrlHelper.NewButton("btnModify", "修改", btnModify_Click, false), null, 110, 105, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnDelete = CtrlHelper.NewButton("btnDelete", "删除", btnDelete_Click, false), null, 220, 105, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnClean = CtrlHelper.NewButton("btnClean", "清空", btnClean_Click), null, 330, 105, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnMoveUp = CtrlHelper.NewButton("btnMoveUp", "上移", btnMove_Click), null, 440, 105, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnMoveDown = CtrlHelper.NewButton("btnMoveDown", "下移", btnMove_Click), null, 550, 105, 110, 40);
			this.dgv = new DataGridView();
			this.dgv.Name = "dgv";
			this.dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgv.CellClick += new DataGridViewCellEventHandler(this.dgv_CellClick);
			this.dgv.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgv_CellFormatting);
			CtrlHelper.AddItem(layoutControl1, this.dgv, null, 0, 150, 900, 410);
			this.ClientSize = new Size(900, 560);
			this.Controls.Add(this.layoutControl1);
			this.Name = "FrmStatus";
			this.Text = "单据状态";
			this.Load += new EventHandler(this.FrmStatus_Load);
			this.ResumeLayout(false);
		}

		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlGroup layoutControlGroup2;
		private TextEdit txtContent;
		private TextEdit txtForeColor;
		private LabelControl lblMsg;
		private SimpleButton btnAdd;
		private SimpleButton btnModify;
		private SimpleButton btnDelete;
		private SimpleButton btnClean;
		private SimpleButton btnColor;
		private SimpleButton btnMoveUp;
		private SimpleButton btnMoveDown;
		private DataGridView dgv;
		#endregion
	}
}
