/*
 * Maintains the customer table: a grid lists tb_Customer by number, clicking a row copies it into
 * the edit boxes, and add, modify and delete write back through DBHelper. Input travels through
 * the static Customer fields, which GetContent fills and Save reads, so GetContent must succeed
 * before Save runs. After any change the grid is rebound, the boxes are cleared and
 * FrmEdit.Instance reloads its customer data. While a FrmBatchCreate window is open, selected
 * customers can also be copied into its empty rows.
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
	public class FrmCustomer : XtraForm
	{
		/// <summary>
		/// Id of the row loaded into the boxes; it is empty when none is loaded, as after
		/// CleanContent.
		/// </summary>
		private string id = "";

		public FrmCustomer()
		{
			InitializeComponent();
		}

		private void FrmCustomer_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			DgvHelper.InitColumn(dgvCustomer, true, true);
			// This is the Id column that delete and row clicks read by name.
			DgvHelper.AddColumn(dgvCustomer, "Id", "Id", 100, false);
			//从批量开单打开时，可将选中的客户加入批量开单
			btnSelect.Visible = FrmBatchCreate.Instance != null && !FrmBatchCreate.Instance.IsDisposed;
			Bind();
			ReceiptHelper.InitTranslate(this);
		}

		private void Bind()
		{
			DgvHelper.Bind(dgvCustomer, new StringBuilder(" select * from tb_Customer order by CustomerNo "));
		}

		/// <summary>
		/// exceptId is the row being modified, so that row's own number does not count as a clash.
		/// Adding passes an empty id, so any existing row with the same number blocks the insert.
		/// </summary>
		private bool GetContent(string exceptId)
		{
			Customer.CustomerNo = txtCustomerNo.Text.Trim();
			Customer.CustomerName = txtCustomerName.Text.Trim();
			Customer.CustomerPhone = txtCustomerPhone.Text.Trim();
			Customer.CustomerAddress = txtCustomerAddress.Text.Trim();
			if (Customer.CustomerNo.Length == 0)
			{
				lblMsg.Text = "请输入客户编号";
				txtCustomerNo.Focus();
				return false;
			}
			if (DBHelper.Exists(" select count(*) from tb_Customer where CustomerNo = @No and Id <> @Id ",
				new SQLiteParameter("@No", Customer.CustomerNo), new SQLiteParameter("@Id", exceptId)))
			{
				lblMsg.Text = "客户编号已存在: " + Customer.CustomerNo;
				return false;
			}
			return true;
		}

		private int Save(string sql, string rowId)
		{
			return DBHelper.ExecuteSql(sql, new SQLiteParameter("@Id", rowId), new SQLiteParameter("@No", Customer.CustomerNo),
				new SQLiteParameter("@Name", Customer.CustomerName), new SQLiteParameter("@Phone", Customer.CustomerPhone),
				new SQLiteParameter("@Address", Customer.CustomerAddress));
		}

		/// <summary>
		/// The message is set after CleanContent because CleanContent blanks lblMsg; setting it
		/// first would lose it.
		/// </summary>
		private void Changed(string msg)
		{
			Bind();
			CleanContent();
			lblMsg.Text = msg;
			FrmEdit.Instance.InitCustomerData();
		}

		private void CleanContent()
		{
			id = "";
			txtCustomerNo.Text = "";
			txtCustomerName.Text = "";
			txtCustomerPhone.Text = "";
			txtCustomerAddress.Text = "";
			btnModify.Enabled = false;
			btnDelete.Enabled = false;
			lblMsg.Text = "";
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (!GetContent("")) return;
			if (Save(" insert into tb_Customer (Id, CustomerNo, CustomerName, CustomerPhone, CustomerAddress) values (@Id, @No, @Name, @Phone, @Address) ", GuidHelper.NewGuid(false)) > 0)
				Changed("增加成功");
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			if (!GetContent(id)) return;
			if (Save(" update tb_Customer set CustomerNo = @No, CustomerName = @Name, CustomerPhone = @Phone, CustomerAddress = @Address where Id = @Id ", id) > 0)
				Changed("修改成功");
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Builds one parameter per selected row, named @Id0, @Id1 and so on; three rows make
			// the clause 'Id in (@Id0,@Id1,@Id2)'.
			SQLiteParameter[] ids = dgvCustomer.SelectedRows.Cast<DataGridViewRow>().Select((r, i) => new SQLiteParameter("@Id" + i, r.Cells["Id"].Value)).ToArray();
			if (ids.Length == 0 || !MB.Ask($"即将删除 {ids.Length} 个客户，是否继续删除？")) return;
			if (DBHelper.ExecuteSql(" delete from tb_Customer where Id in (" + string.Join(",", ids.Select(p => p.ParameterName)) + ")", ids) > 0)
				Changed("删除成功");
		}

		private void btnClean_Click(object sender, EventArgs e)
		{
			CleanContent();
		}

		/// <summary>
		/// 将选中的客户依次填入批量开单的空行，同批量开单中的客户弹出列表
		/// </summary>
		private void btnSelect_Click(object sender, EventArgs e)
		{
			DataGridView dgvMain = FrmBatchCreate.Instance.dgvMain;
			int row = 0;
			// Sorting by Index fills the batch rows in grid order. For each customer, the scan
			// below skips rows whose number plus name is non-empty and never moves back, so with
			// rows 0 and 2 filled, two customers go to rows 1 and 3.
			foreach (DataGridViewRow r in dgvCustomer.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index))
			{
				while (row < dgvMain.RowCount && (DgvHelper.GetString(dgvMain, row, "CustomerNo") + DgvHelper.GetString(dgvMain, row, "CustomerName")).Length > 0) row++;
				// When the scan reaches the end, a new row is appended.
				if (row == dgvMain.RowCount) dgvMain.Rows.Add();
				dgvMain.Rows[row].Cells["CustomerNo"].Value = r.Cells["CustomerNo"].Value;
				dgvMain.Rows[row].Cells["CustomerName"].Value = r.Cells["CustomerName"].Value;
				dgvMain.Rows[row].Cells["CustomerPhone"].Value = r.Cells["CustomerPhone"].Value;
				dgvMain.Rows[row].Cells["CustomerAddress"].Value = r.Cells["CustomerAddress"].Value;
			}
			lblMsg.Text = $"已将 {dgvCustomer.SelectedRows.Count} 个客户加入批量开单";
		}

		private void dgvCustomer_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (dgvCustomer.CurrentRow == null) return;
			// Storing id here is what lets modify target the clicked record.
			id = DgvHelper.GetString(dgvCustomer, "Id");
			txtCustomerNo.Text = DgvHelper.GetString(dgvCustomer, "CustomerNo");
			txtCustomerName.Text = DgvHelper.GetString(dgvCustomer, "CustomerName");
			txtCustomerPhone.Text = DgvHelper.GetString(dgvCustomer, "CustomerPhone");
			txtCustomerAddress.Text = DgvHelper.GetString(dgvCustomer, "CustomerAddress");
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
			this.layoutControl1.Size = new Size(1000, 560);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.TextVisible = false;
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Text = "客户信息";
			this.layoutControlGroup1.Items.Add(this.layoutControlGroup2);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Appearance.ForeColor = Color.Red;
			this.txtCustomerNo = CtrlHelper.NewTextEdit("txtCustomerNo");
			this.txtCustomerName = CtrlHelper.NewTextEdit("txtCustomerName");
			this.txtCustomerPhone = CtrlHelper.NewTextEdit("txtCustomerPhone");
			this.txtCustomerAddress = CtrlHelper.NewTextEdit("txtCustomerAddress");
			CtrlHelper.AddItem(layoutControl1, this.txtCustomerNo, "客户编号", 0, 34, 333, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtCustomerName, "客户名称", 333, 34, 333, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtCustomerPhone, "客户电话", 666, 34, 333, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtCustomerAddress, "客户地址", 0, 70, 1000, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.lblMsg, "提示", 0, 116, 1000, 25);
			CtrlHelper.AddItem(layoutControl1, this.btnAdd = CtrlHelper.NewButton("btnAdd", "增加", btnAdd_Click), null, 0, 141, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnModify = CtrlHelper.NewButton("btnModify", "修改", btnModify_Click, false), null, 110, 141, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnDelete = CtrlHelper.NewButton("btnDelete", "删除", btnDelete_Click, false), null, 220, 141, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnClean = CtrlHelper.NewButton("btnClean", "清空", btnClean_Click), null, 330, 141, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnSelect = CtrlHelper.NewButton("btnSelect", "加入批量开单", btnSelect_Click), null, 440, 141, 150, 40);
			this.dgvCustomer = new DataGridView();
			this.dgvCustomer.Name = "dgvCustomer";
			this.dgvCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvCustomer.CellClick += new DataGridViewCellEventHandler(this.dgvCustomer_CellClick);
			CtrlHelper.AddItem(layoutControl1, this.dgvCustomer, null, 0, 186, 1000, 374);
			this.ClientSize = new Size(1000, 560);
			this.Controls.Add(this.layoutControl1);
			this.Name = "FrmCustomer";
			this.Text = "客户信息";
			this.Load += new EventHandler(this.FrmCustomer_Load);
			this.ResumeLayout(false);
		}

		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlGroup layoutControlGroup2;
		private TextEdit txtCustomerNo;
		private TextEdit txtCustomerName;
		private TextEdit txtCustomerPhone;
		private TextEdit txtCustomerAddress;
		private LabelControl lblMsg;
		private SimpleButton btnAdd;
		private SimpleButton btnModify;
		private SimpleButton btnDelete;
		private SimpleButton btnClean;
		private SimpleButton btnSelect;
		private DataGridView dgvCustomer;
		#endregion
	}
}
