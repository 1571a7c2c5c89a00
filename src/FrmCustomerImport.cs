/*
 * Imports rows from an Excel sheet shown in a grid, builds one SQL batch from a per-row delegate
 * and runs it in a single call. The public constructor sets up customers: four columns, and a row
 * builder that fills the Customer fields and asks ReceiptHelper.AddCustomer for that row's
 * statement. The protected constructor lets a derived form supply another kind. Grid columns are
 * added in caption order and the builder reads cells by position, so the two must agree.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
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
	/// 批量导入客户信息；FrmGoodsImport 以商品的列和插入语句共用
	/// </summary>
	public class FrmCustomerImport : XtraForm
	{
		private readonly string kind;
		private readonly string[] captions;
		//第 i 行的插入语句（已存在的相同记录不再插入）
		private readonly Func<GridView, int, StringBuilder> addRow;
		//导入后刷新（客户：开单界面的客户下拉）
		private readonly Action imported;

		public FrmCustomerImport() : this("客户", new[] { "客户编号", "客户名称", "客户电话", "客户地址" }, (gv, i) =>
		{
			Customer.CustomerNo = GcHelper.GetString(gv, i, 0).Trim();
			Customer.CustomerName = GcHelper.GetString(gv, i, 1).Trim();
			Customer.CustomerPhone = GcHelper.GetString(gv, i, 2).Trim();
			Customer.CustomerAddress = GcHelper.GetString(gv, i, 3).Trim();
			return ReceiptHelper.AddCustomer();
		})
		{
			imported = () => FrmEdit.Instance.InitCustomerData();
		}

		protected FrmCustomerImport(string kind, string[] captions, Func<GridView, int, StringBuilder> addRow)
		{
			this.kind = kind;
			this.captions = captions;
			this.addRow = addRow;
			InitializeComponent();
			Text = "批量导入" + kind + "信息";
		}

		private void FrmCustomerImport_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			GcHelper.Setting(gc);
			//Excel 第一行为标题，列名即标题
			foreach (string caption in captions)
				GcHelper.AddColumn(gv, caption);
			ReceiptHelper.InitTranslate(this);
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			string fileName = GcHelper.BindFromExcel(gc);
			if (fileName.Length > 0) lblMsg.Text = $"{Path.GetFileName(fileName)}：共 {gv.RowCount} 条{kind}信息";
		}

		/// <summary>
		/// 逐行导入，已存在的相同记录不再导入
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			if (gv.RowCount == 0)
			{
				lblMsg.Text = "请先选择要导入的Excel文件";
				return;
			}
			Stopwatch stopwatch = Stopwatch.StartNew();
			StringBuilder sql = new StringBuilder();
			for (int i = 0; i < gv.RowCount; i++)
				sql.Append(addRow(gv, i));
			// count is the number of rows the whole batch affected. The message treats the
			// remaining grid rows as skipped, so 10 rows with 7 inserted reports 3 not imported.
			int count = DBHelper.ExecuteSql(sql);
			stopwatch.Stop();
			// imported is null for kinds that set no refresh, so it is invoked only when present.
			imported?.Invoke();
			lblMsg.Text = $"成功导入 {count} 条{kind}信息，{gv.RowCount - count} 条已存在或为空未导入，用时 {DateHelper.FormatTime(stopwatch)}";
			MT.Ok(lblMsg.Text);
		}

		#region Designer
		private void InitializeComponent()
		{
			this.layoutControl1 = new LayoutControl();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.lblMsg = new LabelControl();
			this.SuspendLayout();
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Size = new Size(1000, 560);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.TextVisible = false;
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Appearance.ForeColor = Color.Red;
			CtrlHelper.AddItem(layoutControl1, this.btnOpen = CtrlHelper.NewButton("btnOpen", "选择Excel文件", btnOpen_Click), null, 0, 0, 150, 40);
			CtrlHelper.AddItem(layoutControl1, this.btnImport = CtrlHelper.NewButton("btnImport", "开始导入", btnImport_Click), null, 150, 0, 150, 40);
			CtrlHelper.AddItem(layoutControl1, this.lblMsg, "提示", 0, 40, 1000, 25);
			this.gc = new GridControl();
			this.gv = new GridView();
			this.gc.Name = "gc";
			this.gc.MainView = this.gv;
			this.gc.ViewCollection.AddRange(new BaseView[] { this.gv });
			this.gc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gv.Name = "gv";
			this.gv.GridControl = this.gc;
			CtrlHelper.AddItem(layoutControl1, this.gc, null, 0, 65, 1000, 495);
			this.ClientSize = new Size(1000, 560);
			this.Controls.Add(this.layoutControl1);
			this.Name = GetType().Name;
			this.Load += new EventHandler(this.FrmCustomerImport_Load);
			this.ResumeLayout(false);
		}

		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private LabelControl lblMsg;
		private SimpleButton btnOpen;
		private SimpleButton btnImport;
		private GridControl gc;
		private GridView gv;
		#endregion
	}
}
