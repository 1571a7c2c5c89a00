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
	public class FrmGoodsImport : XtraForm
	{
		public FrmGoodsImport()
		{
			InitializeComponent();
		}

		private void FrmGoodsImport_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			GcHelper.Setting(gc);
			//Excel 第一行为标题，列名即标题
			foreach (string caption in new[] { "商品编号", "商品名称", "规格", "型号", "单位", "单价", "折扣", "折扣价", "生产企业", "备注" })
				GcHelper.AddColumn(gv, caption);
			ReceiptHelper.InitTranslate(this);
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			string fileName = GcHelper.BindFromExcel(gc);
			if (fileName.Length > 0) lblMsg.Text = $"{Path.GetFileName(fileName)}：共 {gv.RowCount} 条商品信息";
		}

		/// <summary>
		/// 逐行导入，已存在的相同商品不再导入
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
			{
				Goods.GoodsNo = GcHelper.GetString(gv, i, 0).Trim();
				Goods.GoodsName = GcHelper.GetString(gv, i, 1).Trim();
				Goods.GoodsSpec = GcHelper.GetString(gv, i, 2).Trim();
				Goods.GoodsVer = GcHelper.GetString(gv, i, 3).Trim();
				Goods.GoodsUnit = GcHelper.GetString(gv, i, 4).Trim();
				Goods.GoodsPrice = GcHelper.GetDecimal(gv, i, 5);
				Goods.Discount = GcHelper.GetDecimal(gv, i, 6);
				Goods.DiscountPrice = GcHelper.GetDecimal(gv, i, 7);
				Goods.Enterprise = GcHelper.GetString(gv, i, 8).Trim();
				Goods.DetailRemark = GcHelper.GetString(gv, i, 9).Trim();
				sql.Append(ReceiptHelper.AddGoods());
			}
			int count = DBHelper.ExecuteSql(sql);
			stopwatch.Stop();
			lblMsg.Text = $"成功导入 {count} 条商品信息，{gv.RowCount - count} 条已存在或为空未导入，用时 {DateHelper.FormatTime(stopwatch)}";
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
			this.Name = "FrmGoodsImport";
			this.Text = "批量导入商品信息";
			this.Load += new EventHandler(this.FrmGoodsImport_Load);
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
