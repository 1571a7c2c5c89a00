/*
 * Edits a one-column lookup table of Id and Content. The public constructor targets tb_Paytype,
 * and the protected one lets a subclass pass another table and caption. All reads and writes go
 * through static BaseData and ReceiptHelper, so the form sets BaseData.TableName, and Id where
 * needed, right before each call. Clicking a grid row loads its Id and Content and enables modify
 * and delete. After a successful add, modify or delete, the grid is rebound, the input is cleared,
 * the message is shown and ReceiptHelper.RefreshBase is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace Avatar
{
	/// <summary>
	/// 基础数据（Id + Content）编辑界面：收款方式；FrmRemark 以 tb_Remark 共用
	/// </summary>
	public class FrmPaytype : XtraForm
	{
		private readonly string tableName;
		/// <summary>
		/// Holds the Id of the last clicked row. It is empty after clearing.
		/// </summary>
		private string id = "";

		public FrmPaytype() : this("tb_Paytype", "收款方式")
		{
		}

		protected FrmPaytype(string tableName, string caption)
		{
			this.tableName = tableName;
			InitializeComponent();
			// The caption is applied to both the window title and the input group, replacing the
			// designer's default text.
			Text = caption;
			layoutControlGroup2.Text = caption;
		}

		private void FrmPaytype_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			// The table must be set before InitBaseColumn and BindBase, which read it from
			// BaseData.
			BaseData.TableName = tableName;
			ReceiptHelper.InitBaseColumn(dgv);
			ReceiptHelper.BindBase(dgv);
			ReceiptHelper.InitTranslate(this);
		}

		//BaseData 为静态，多个基础数据窗口同时打开时，每次操作前指定本窗口的表
		private bool GetContent()
		{
			BaseData.TableName = tableName;
			BaseData.Id = id;
			// When GetBaseContent returns false, the calling add or modify stops without touching
			// the database.
			return ReceiptHelper.GetBaseContent(txtContent);
		}

		private void CleanContent()
		{
			ReceiptHelper.CleanBaseContent(txtContent);
			id = "";
			// Modify and delete stay disabled until a row is clicked again.
			btnModify.Enabled = false;
			btnDelete.Enabled = false;
			lblMsg.Text = "";
		}

		private void Changed(string msg)
		{
			ReceiptHelper.BindBase(dgv);
			CleanContent();
			lblMsg.Text = msg;
			ReceiptHelper.RefreshBase();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (!GetContent()) return;
			// A false result from Insert is reported as the content already existing.
			if (DBHelper.Insert(ReceiptHelper.AddBase())) Changed("增加成功");
			else lblMsg.Text = "已存在: " + BaseData.Content;
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			if (!GetContent()) return;
			if (ReceiptHelper.EditBase()) Changed("修改成功");
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Nothing happens when no row is selected or the user declines the confirmation
			// showing the count.
			if (dgv.SelectedRows.Count == 0 || !MB.Ask($"即将删除 {dgv.SelectedRows.Count} 条数据，是否继续删除？")) return;
			BaseData.TableName = tableName;
			// Deletion covers all selected rows' Ids through DgvHelper.GetIds, not the single
			// clicked id.
			BaseData.Id = DgvHelper.GetIds(dgv);
			if (ReceiptHelper.DeleteBase()) Changed("删除成功");
		}

		private void btnClean_Click(object sender, EventArgs e)
		{
			CleanContent();
		}

		private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Without a current row the click is ignored, so the stored id and the buttons keep
			// their state.
			if (dgv.CurrentRow == null) return;
			id = DgvHelper.GetString(dgv, "Id");
			txtContent.Text = DgvHelper.GetString(dgv, "Content");
			btnModify.Enabled = true;
			btnDelete.Enabled = true;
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
			this.layoutControl1.Size = new Size(800, 560);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.TextVisible = false;
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Text = "收款方式";
			this.layoutControlGroup1.Items.Add(this.layoutControlGroup2);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Appearance.ForeColor = Color.Red;
			this.txtContent = CtrlHelper.NewTextEdit("txtContent");
			CtrlHelper.AddItem(layoutControl1, this.txtContent, "内容", 0, 34, 800, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.lblMsg, "提示", 0, 80, 800, 25);
			CtrlHelper.AddItem(layoutControl1, this.btnAdd = CtrlHelper.NewButton("btnAdd", "增加", btnAdd_Click), null, 0, 105, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnModify = CtrlHelper.NewButton("btnModify", "修改", btnModify_Click, false), null, 110, 105, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnDelete = CtrlHelper.NewButton("btnDelete", "删除", btnDelete_Click, false), null, 220, 105, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnClean = CtrlHelper.NewButton("btnClean", "清空", btnClean_Click), null, 330, 105, 110, 40);
			this.dgv = new DataGridView();
			this.dgv.Name = "dgv";
			this.dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgv.CellClick += new DataGridViewCellEventHandler(this.dgv_CellClick);
			CtrlHelper.AddItem(layoutControl1, this.dgv, null, 0, 150, 800, 410);
			this.ClientSize = new Size(800, 560);
			this.Controls.Add(this.layoutControl1);
			this.Name = "FrmPaytype";
			this.Text = "收款方式";
			this.Load += new EventHandler(this.FrmPaytype_Load);
			this.ResumeLayout(false);
		}

		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlGroup layoutControlGroup2;
		private TextEdit txtContent;
		private LabelControl lblMsg;
		private SimpleButton btnAdd;
		private SimpleButton btnModify;
		private SimpleButton btnDelete;
		private SimpleButton btnClean;
		private DataGridView dgv;
		#endregion
	}
}
