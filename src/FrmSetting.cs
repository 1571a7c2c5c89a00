/*
 * Shows and saves general settings. Five of them live in the static Setting class and are
 * persisted one by one through ReceiptHelper.SaveSetting. The two batch-creation row counts live
 * in the ini file under section "Main". Load reads both sources into the editors. Save validates
 * every field before writing anything.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Drawing;

namespace Avatar
{
	/// <summary>
	/// 系统设置
	/// </summary>
	public class FrmSetting : XtraForm
	{
		public FrmSetting()
		{
			InitializeComponent();
		}

		private void FrmSetting_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			txtDecimals.Text = Setting.Decimals.ToString();
			txtPrintCopies.Text = Setting.PrintCopies.ToString();
			txtDetailRows.Text = Setting.DetailRows.ToString();
			chkIsShowGoodsList.Checked = Setting.IsShowGoodsList;
			chkIsAutoSaveGoods.Checked = Setting.IsAutoSaveGoods;
			txtMainRows.Text = IniHelper.GetInt("Main", "MainRows", 20).ToString();
			txtBatchDetailRows.Text = IniHelper.GetInt("Main", "DetailRows", 20).ToString();
			ReceiptHelper.InitTranslate(this);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			int decimals, printCopies, detailRows, mainRows, batchDetailRows;
			// The whole chain short-circuits, so any failure shows the message and changes no
			// setting. Decimals must be 0 to 3 (4 is rejected); every other value must be at least
			// 1.
			if (!int.TryParse(txtDecimals.Text.Trim(), out decimals) || decimals < 0 || decimals > 3
				|| !int.TryParse(txtPrintCopies.Text.Trim(), out printCopies) || printCopies <= 0
				|| !int.TryParse(txtDetailRows.Text.Trim(), out detailRows) || detailRows <= 0
				|| !int.TryParse(txtMainRows.Text.Trim(), out mainRows) || mainRows <= 0
				|| !int.TryParse(txtBatchDetailRows.Text.Trim(), out batchDetailRows) || batchDetailRows <= 0)
			{
				lblMsg.Text = "请输入正确的数字（小数位数为 0 到 3，其他大于 0）";
				return;
			}
			// The in-memory Setting values change first, and each one is then written separately.
			Setting.Decimals = decimals;
			Setting.PrintCopies = printCopies;
			Setting.DetailRows = detailRows;
			Setting.IsShowGoodsList = chkIsShowGoodsList.Checked;
			Setting.IsAutoSaveGoods = chkIsAutoSaveGoods.Checked;
			ReceiptHelper.SaveSetting("Decimals", Setting.Decimals);
			ReceiptHelper.SaveSetting("PrintCopies", Setting.PrintCopies);
			ReceiptHelper.SaveSetting("DetailRows", Setting.DetailRows);
			ReceiptHelper.SaveSetting("IsShowGoodsList", Setting.IsShowGoodsList);
			ReceiptHelper.SaveSetting("IsAutoSaveGoods", Setting.IsAutoSaveGoods);
			// These two go to the ini file only. The ini key "DetailRows" is separate from
			// Setting.DetailRows, which SaveSetting stores.
			IniHelper.WriteInt("Main", "MainRows", mainRows);
			IniHelper.WriteInt("Main", "DetailRows", batchDetailRows);
			lblMsg.Text = "保存成功";
		}

		#region Designer
		private LayoutControl layoutControl1;
		private TextEdit txtDecimals, txtPrintCopies, txtDetailRows, txtMainRows, txtBatchDetailRows;
		private CheckEdit chkIsShowGoodsList, chkIsAutoSaveGoods;
		private LabelControl lblMsg;
		private SimpleButton btnSave;

		/// <summary>
		/// This is the same placement scheme as the receipt-number form but with a 144-pixel
		/// caption column. Labelled controls therefore start at x 168 and are 156 pixels narrower
		/// than their item; for example, 520 wide gives 364.
		/// </summary>
		private LayoutControlItem Item(Control c, string text, int y, int w = 520, int h = 36)
		{
			c.Location = new Point(text == null ? 12 : 168, y + 18);
			c.Size = new Size(text == null ? w : w - 156, h - 12);
			layoutControl1.Controls.Add(c);
			return new LayoutControlItem { Control = c, Text = text ?? c.Name, TextVisible = text != null, TextSize = new Size(text == null ? 0 : 144, 17), Location = new Point(0, y), Size = new Size(w, h), Name = "item" + c.Name };
		}

		/// <summary>
		/// Every numeric field gets the shared CtrlHelper.TextEdit_KeyPress filter on key presses.
		/// </summary>
		private TextEdit NumberEdit(string name)
		{
			TextEdit txt = new TextEdit { Name = name };
			txt.KeyPress += CtrlHelper.TextEdit_KeyPress;
			return txt;
		}

		private void InitializeComponent()
		{
			layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
			txtDecimals = NumberEdit("txtDecimals");
			txtPrintCopies = NumberEdit("txtPrintCopies");
			txtDetailRows = NumberEdit("txtDetailRows");
			txtMainRows = NumberEdit("txtMainRows");
			txtBatchDetailRows = NumberEdit("txtBatchDetailRows");
			chkIsShowGoodsList = new CheckEdit { Name = "chkIsShowGoodsList" };
			chkIsShowGoodsList.Properties.Caption = "开单时显示商品列表";
			chkIsAutoSaveGoods = new CheckEdit { Name = "chkIsAutoSaveGoods" };
			chkIsAutoSaveGoods.Properties.Caption = "开单时自动保存新商品到商品信息";
			lblMsg = new LabelControl { Name = "lblMsg" };
			lblMsg.Appearance.ForeColor = Color.Red;
			lblMsg.Appearance.Options.UseForeColor = true;
			btnSave = new SimpleButton { Name = "btnSave", Text = "保存" };
			btnSave.Click += btnSave_Click;
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false, EnableIndentsWithoutBorders = DefaultBoolean.True };
			layoutControl1.Root.Items.AddRange(new BaseLayoutItem[] {
				Item(txtDecimals, "小数位数", 0),
				Item(txtPrintCopies, "打印份数", 36),
				Item(txtDetailRows, "单据明细行数", 72),
				Item(chkIsShowGoodsList, null, 108),
				Item(chkIsAutoSaveGoods, null, 144),
				Item(txtMainRows, "批量开单客户行数", 180),
				Item(txtBatchDetailRows, "批量开单明细行数", 216),
				Item(lblMsg, "提示", 252, 520, 30),
				Item(btnSave, null, 282, 110, 40) });
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			ClientSize = new Size(640, 400);
			Controls.Add(layoutControl1);
			Name = "FrmSetting";
			Text = "系统设置";
			Load += FrmSetting_Load;
		}
		#endregion
	}
}
