/*
 * Maintains the goods table: a grid lists tb_Goods by number, clicking a row loads its values into
 * the edit boxes, and add, modify and delete write back through DBHelper. Input travels through
 * the static Goods fields, which GetContent fills and Save reads, so GetContent must succeed
 * before Save runs. Changing the price or discount box recomputes the discount price. While a
 * FrmBatchCreate window is open, selected goods can be copied into its empty detail rows.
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
	public class FrmGoods : XtraForm
	{
		/// <summary>
		/// Id of the row loaded into the boxes; it is empty when none is loaded, as after
		/// CleanContent.
		/// </summary>
		private string id = "";

		public FrmGoods()
		{
			InitializeComponent();
		}

		private void FrmGoods_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			DgvHelper.InitColumn(dgvGoods, true, true);
			DgvHelper.AddColumn(dgvGoods, "Id", "Id", 100, false);
			//从批量开单打开时，可将选中的商品加入批量开单
			btnSelect.Visible = FrmBatchCreate.Instance != null && !FrmBatchCreate.Instance.IsDisposed;
			Bind();
			ReceiptHelper.InitTranslate(this);
		}

		private void Bind()
		{
			DgvHelper.Bind(dgvGoods, new StringBuilder(" select * from tb_Goods order by GoodsNo "));
		}

		/// <summary>
		/// Empty or unparseable text yields 0, since TryParse sets the out value to zero on
		/// failure; parsing follows the current culture.
		/// </summary>
		private static decimal ToDecimal(TextEdit txt)
		{
			decimal.TryParse(txt.Text.Trim(), out decimal value);
			return value;
		}

		/// <summary>
		/// exceptId is the row being modified, so that row's own number does not count as a clash.
		/// Adding passes an empty id, so any existing row with the same number blocks the insert.
		/// Numbers that fail to parse are stored as 0.
		/// </summary>
		private bool GetContent(string exceptId)
		{
			Goods.GoodsNo = txtGoodsNo.Text.Trim();
			Goods.GoodsName = txtGoodsName.Text.Trim();
			Goods.GoodsSpec = txtGoodsSpec.Text.Trim();
			Goods.GoodsVer = txtGoodsVer.Text.Trim();
			Goods.GoodsUnit = txtGoodsUnit.Text.Trim();
			Goods.GoodsPrice = ToDecimal(txtGoodsPrice);
			Goods.Discount = ToDecimal(txtDiscount);
			Goods.DiscountPrice = ToDecimal(txtDiscountPrice);
			Goods.Enterprise = txtEnterprise.Text.Trim();
			Goods.DetailRemark = txtDetailRemark.Text.Trim();
			if (Goods.GoodsNo.Length == 0)
			{
				lblMsg.Text = "请输入商品编号";
				txtGoodsNo.Focus();
				return false;
			}
			if (DBHelper.Exists(" select count(*) from tb_Goods where GoodsNo = @No and Id <> @Id ",
				new SQLiteParameter("@No", Goods.GoodsNo), new SQLiteParameter("@Id", exceptId)))
			{
				lblMsg.Text = "商品编号已存在: " + Goods.GoodsNo;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Binds rowId and every Goods field to the named parameters used by both the insert and
		/// the update.
		/// </summary>
		private int Save(string sql, string rowId)
		{
			return DBHelper.ExecuteSql(sql, new SQLiteParameter("@Id", rowId), new SQLiteParameter("@No", Goods.GoodsNo),
				new SQLiteParameter("@Name", Goods.GoodsName), new SQLiteParameter("@Spec", Goods.GoodsSpec),
				new SQLiteParameter("@Ver", Goods.GoodsVer), new SQLiteParameter("@Unit", Goods.GoodsUnit),
				new SQLiteParameter("@Price", Goods.GoodsPrice), new SQLiteParameter("@Discount", Goods.Discount),
				new SQLiteParameter("@DiscountPrice", Goods.DiscountPrice), new SQLiteParameter("@Enterprise", Goods.Enterprise),
				new SQLiteParameter("@Remark", Goods.DetailRemark));
		}

		/// <summary>
		/// The message is set after CleanContent because CleanContent blanks lblMsg.
		/// </summary>
		private void Changed(string msg)
		{
			Bind();
			CleanContent();
			lblMsg.Text = msg;
		}

		private void CleanContent()
		{
			id = "";
			// The discount price box comes after price and discount in this list. Clearing those
			// two makes their change handler write '0' into it, and that value is then blanked as
			// well.
			foreach (TextEdit txt in new[] { txtGoodsNo, txtGoodsName, txtGoodsSpec, txtGoodsVer, txtGoodsUnit, txtGoodsPrice, txtDiscount, txtDiscountPrice, txtEnterprise, txtDetailRemark })
				txt.Text = "";
			btnModify.Enabled = false;
			btnDelete.Enabled = false;
			lblMsg.Text = "";
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (!GetContent("")) return;
			if (Save(" insert into tb_Goods (Id, GoodsNo, GoodsName, GoodsSpec, GoodsVer, GoodsUnit, GoodsPrice, Discount, DiscountPrice, Enterprise, DetailRemark) " +
				" values (@Id, @No, @Name, @Spec, @Ver, @Unit, @Price, @Discount, @DiscountPrice, @Enterprise, @Remark) ", GuidHelper.NewGuid(false)) > 0)
				Changed("增加成功");
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			if (!GetContent(id)) return;
			if (Save(" update tb_Goods set GoodsNo = @No, GoodsName = @Name, GoodsSpec = @Spec, GoodsVer = @Ver, GoodsUnit = @Unit, GoodsPrice = @Price, " +
				" Discount = @Discount, DiscountPrice = @DiscountPrice, Enterprise = @Enterprise, DetailRemark = @Remark where Id = @Id ", id) > 0)
				Changed("修改成功");
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Builds one parameter per selected row, @Id0, @Id1 and so on, for the in clause; two
			// rows give 'Id in (@Id0,@Id1)'.
			SQLiteParameter[] ids = dgvGoods.SelectedRows.Cast<DataGridViewRow>().Select((r, i) => new SQLiteParameter("@Id" + i, r.Cells["Id"].Value)).ToArray();
			if (ids.Length == 0 || !MB.Ask($"即将删除 {ids.Length} 个商品，是否继续删除？")) return;
			if (DBHelper.ExecuteSql(" delete from tb_Goods where Id in (" + string.Join(",", ids.Select(p => p.ParameterName)) + ")", ids) > 0)
				Changed("删除成功");
		}

		private void btnClean_Click(object sender, EventArgs e)
		{
			CleanContent();
		}

		//折扣价 = 单价 × 折扣 / 10
		private void txtPrice_EditValueChanged(object sender, EventArgs e)
		{
			// Discount is on a scale of ten, so price 200 with discount 8.5 gives 200 × 8.5 / 10 =
			// 170. An empty box counts as 0, so the result stays 0 until both boxes are filled.
			txtDiscountPrice.Text = (ToDecimal(txtGoodsPrice) * ToDecimal(txtDiscount) / 10m).ToString();
		}

		/// <summary>
		/// 将选中的商品依次填入批量开单的空明细行，同批量开单中的商品弹出列表
		/// </summary>
		private void btnSelect_Click(object sender, EventArgs e)
		{
			DataGridView dgvDetail = FrmBatchCreate.Instance.dgvDetail;
			int row = 0;
			// Sorting by Index fills the detail rows in grid order. For each item, the scan below
			// skips rows whose number plus name is non-empty and never moves back, so with rows 0
			// and 1 filled, the first item lands in row 2.
			foreach (DataGridViewRow r in dgvGoods.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index))
			{
				while (row < dgvDetail.RowCount && (DgvHelper.GetString(dgvDetail, row, "GoodsNo") + DgvHelper.GetString(dgvDetail, row, "GoodsName")).Length > 0) row++;
				// When the scan reaches the end, a new detail row is appended.
				if (row == dgvDetail.RowCount) dgvDetail.Rows.Add();
				DataGridViewCellCollection cells = dgvDetail.Rows[row].Cells;
				cells["GoodsNo"].Value = r.Cells["GoodsNo"].Value;
				cells["GoodsName"].Value = r.Cells["GoodsName"].Value;
				cells["GoodsSpec"].Value = r.Cells["GoodsSpec"].Value;
				cells["GoodsVer"].Value = r.Cells["GoodsVer"].Value;
				cells["GoodsUnit"].Value = r.Cells["GoodsUnit"].Value;
				// Quantity starts at 1, so the subtotal equals the unit price and the actual
				// subtotal equals the discount price. Convert.ToString turns a null or DBNull cell
				// into an empty string.
				cells["Num"].Value = "1";
				cells["GoodsPrice"].Value = Convert.ToString(r.Cells["GoodsPrice"].Value);
				cells["SubTotal"].Value = Convert.ToString(r.Cells["GoodsPrice"].Value);
				cells["Discount"].Value = Convert.ToString(r.Cells["Discount"].Value);
				cells["DiscountPrice"].Value = Convert.ToString(r.Cells["DiscountPrice"].Value);
				cells["ActualSubTotal"].Value = Convert.ToString(r.Cells["DiscountPrice"].Value);
				cells["Enterprise"].Value = r.Cells["Enterprise"].Value;
				cells["DetailRemark"].Value = r.Cells["DetailRemark"].Value;
			}
			lblMsg.Text = $"已将 {dgvGoods.SelectedRows.Count} 个商品加入批量开单";
		}

		private void dgvGoods_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (dgvGoods.CurrentRow == null) return;
			// Storing id here is what lets modify target the clicked record. Loading the price and
			// discount boxes fires the discount price recompute, but the stored discount price is
			// written afterwards and wins.
			id = DgvHelper.GetString(dgvGoods, "Id");
			txtGoodsNo.Text = DgvHelper.GetString(dgvGoods, "GoodsNo");
			txtGoodsName.Text = DgvHelper.GetString(dgvGoods, "GoodsName");
			txtGoodsSpec.Text = DgvHelper.GetString(dgvGoods, "GoodsSpec");
			txtGoodsVer.Text = DgvHelper.GetString(dgvGoods, "GoodsVer");
			txtGoodsUnit.Text = DgvHelper.GetString(dgvGoods, "GoodsUnit");
			txtGoodsPrice.Text = DgvHelper.GetString(dgvGoods, "GoodsPrice");
			txtDiscount.Text = DgvHelper.GetString(dgvGoods, "Discount");
			txtDiscountPrice.Text = DgvHelper.GetString(dgvGoods, "DiscountPrice");
			txtEnterprise.Text = DgvHelper.GetString(dgvGoods, "Enterprise");
			txtDetailRemark.Text = DgvHelper.GetString(dgvGoods, "DetailRemark");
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
			this.layoutControlGroup2.Text = "商品信息";
			this.layoutControlGroup1.Items.Add(this.layoutControlGroup2);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Appearance.ForeColor = Color.Red;
			this.txtGoodsNo = CtrlHelper.NewTextEdit("txtGoodsNo");
			this.txtGoodsName = CtrlHelper.NewTextEdit("txtGoodsName");
			this.txtGoodsSpec = CtrlHelper.NewTextEdit("txtGoodsSpec");
			this.txtGoodsVer = CtrlHelper.NewTextEdit("txtGoodsVer");
			this.txtGoodsUnit = CtrlHelper.NewTextEdit("txtGoodsUnit");
			this.txtGoodsPrice = CtrlHelper.NewTextEdit("txtGoodsPrice");
			this.txtDiscount = CtrlHelper.NewTextEdit("txtDiscount");
			this.txtDiscountPrice = CtrlHelper.NewTextEdit("txtDiscountPrice");
			this.txtEnterprise = CtrlHelper.NewTextEdit("txtEnterprise");
			this.txtDetailRemark = CtrlHelper.NewTextEdit("txtDetailRemark");
			foreach (TextEdit txt in new[] { this.txtGoodsPrice, this.txtDiscount, this.txtDiscountPrice })
				txt.KeyPress += new KeyPressEventHandler(CtrlHelper.TextEdit_KeyPress);
			this.txtGoodsPrice.EditValueChanged += new EventHandler(this.txtPrice_EditValueChanged);
			this.txtDiscount.EditValueChanged += new EventHandler(this.txtPrice_EditValueChanged);
			CtrlHelper.AddItem(layoutControl1, this.txtGoodsNo, "商品编号", 0, 34, 250, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtGoodsName, "商品名称", 250, 34, 250, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtGoodsSpec, "规格", 500, 34, 250, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtGoodsVer, "型号", 750, 34, 250, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtGoodsUnit, "单位", 0, 70, 250, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtGoodsPrice, "单价", 250, 70, 250, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtDiscount, "折扣", 500, 70, 250, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtDiscountPrice, "折扣价", 750, 70, 250, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtEnterprise, "生产企业", 0, 106, 500, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.txtDetailRemark, "备注", 500, 106, 500, 36, this.layoutControlGroup2);
			CtrlHelper.AddItem(layoutControl1, this.lblMsg, "提示", 0, 152, 1000, 25);
			CtrlHelper.AddItem(layoutControl1, this.btnAdd = CtrlHelper.NewButton("btnAdd", "增加", btnAdd_Click), null, 0, 177, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnModify = CtrlHelper.NewButton("btnModify", "修改", btnModify_Click, false), null, 110, 177, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnDelete = CtrlHelper.NewButton("btnDelete", "删除", btnDelete_Click, false), null, 220, 177, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnClean = CtrlHelper.NewButton("btnClean", "清空", btnClean_Click), null, 330, 177, 110, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnSelect = CtrlHelper.NewButton("btnSelect", "加入批量开单", btnSelect_Click), null, 440, 177, 150, 40);
			this.dgvGoods = new DataGridView();
			this.dgvGoods.Name = "dgvGoods";
			this.dgvGoods.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvGoods.CellClick += new DataGridViewCellEventHandler(this.dgvGoods_CellClick);
			CtrlHelper.AddItem(layoutControl1, this.dgvGoods, null, 0, 222, 1000, 338);
			this.ClientSize = new Size(1000, 560);
			this.Controls.Add(this.layoutControl1);
			this.Name = "FrmGoods";
			this.Text = "商品信息";
			this.Load += new EventHandler(this.FrmGoods_Load);
			this.ResumeLayout(false);
		}

		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlGroup layoutControlGroup2;
		private TextEdit txtGoodsNo;
		private TextEdit txtGoodsName;
		private TextEdit txtGoodsSpec;
		private TextEdit txtGoodsVer;
		private TextEdit txtGoodsUnit;
		private TextEdit txtGoodsPrice;
		private TextEdit txtDiscount;
		private TextEdit txtDiscountPrice;
		private TextEdit txtEnterprise;
		private TextEdit txtDetailRemark;
		private LabelControl lblMsg;
		private SimpleButton btnAdd;
		private SimpleButton btnModify;
		private SimpleButton btnDelete;
		private SimpleButton btnClean;
		private SimpleButton btnSelect;
		private DataGridView dgvGoods;
		#endregion
	}
}
