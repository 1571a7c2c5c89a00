/*
 * Edits the receipt-number configuration held in tb_ReceiptNo. On load the table's first row is
 * copied into the editors. Each edit copies the editors into the static ReceiptNo fields through
 * GetContent and has ReceiptNoHelper build a sample number for the preview label. Save writes the
 * same static fields back to the table. The ReceiptNo state is shared with the rest of the
 * program, so GetContent must succeed before CreateNewReceiptNo or the update runs.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Drawing;

namespace Avatar
{
	/// <summary>
	/// 单据编号
	/// </summary>
	public class FrmReceiptNo : XtraForm
	{
		public FrmReceiptNo()
		{
			InitializeComponent();
		}

		private void FrmReceiptNo_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			// Only row 0 is read, so the load expects tb_ReceiptNo to hold at least one row; the
			// update in btnSave_Click has no where clause and rewrites every row.
			using (DataTable dt = DBHelper.GetDataTable(" select * from tb_ReceiptNo "))
			{
				txtCustomText.Text = dt.Rows[0]["CustomText"].ToString();
				// The stored Style is an index into the cbbStyle items, so the stored values
				// depend on the order the items are added in InitializeComponent.
				cbbStyle.SelectedIndex = Convert.ToInt32(dt.Rows[0]["Style"]);
				txtNumLong.Text = dt.Rows[0]["NumLong"].ToString();
				chkOverAgain.Checked = Convert.ToBoolean(dt.Rows[0]["OverAgain"]);
				txtCurrNum.Text = dt.Rows[0]["CurrNum"].ToString();
			}
			// Setting the editors above already fires ShowPreview through their change handlers,
			// possibly while some fields still hold old values; this call makes the preview
			// reflect all five loaded fields.
			ShowPreview(sender, e);
			ReceiptHelper.InitTranslate(this);
		}

		/// <summary>
		/// Only when both numeric editors parse as integers above 0 are all five settings copied
		/// into ReceiptNo; for example "0" or "abc" puts the message in the preview label and
		/// leaves ReceiptNo unchanged.
		/// </summary>
		private bool GetContent()
		{
			int numLong, currNum;
			if (!int.TryParse(txtNumLong.Text.Trim(), out numLong) || numLong <= 0 || !int.TryParse(txtCurrNum.Text.Trim(), out currNum) || currNum <= 0)
			{
				lblPreview.Text = "流水号位数和当前流水号必须是大于 0 的整数";
				return false;
			}
			ReceiptNo.CustomText = txtCustomText.Text.Trim();
			// With no selection (index -1) the first style, 0, is used.
			ReceiptNo.Style = cbbStyle.SelectedIndex < 0 ? 0 : cbbStyle.SelectedIndex;
			ReceiptNo.NumLong = numLong;
			ReceiptNo.OverAgain = chkOverAgain.Checked;
			ReceiptNo.CurrNum = currNum;
			return true;
		}

		private void ShowPreview(object sender, EventArgs e)
		{
			if (!GetContent()) return;
			ReceiptNoHelper.CreateNewReceiptNo();
			lblPreview.Text = ReceiptNo.NewReceiptNo;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (!GetContent()) return;
			StringBuilder sql = new StringBuilder();
			sql.Append(" update tb_ReceiptNo set ");
			sql.Append(" CustomText = @CustomText,");
			sql.Append(" Style      = @Style,");
			sql.Append(" NumLong    = @NumLong,");
			sql.Append(" OverAgain  = @OverAgain,");
			sql.Append(" CurrNum    = @CurrNum");
			// OverAgain is written as the bool's text, "True" or "False", which Convert.ToBoolean
			// in the load parses back.
			if (DBHelper.Update(sql, new SQLiteParameter("@CustomText", ReceiptNo.CustomText), new SQLiteParameter("@Style", ReceiptNo.Style),
				new SQLiteParameter("@NumLong", ReceiptNo.NumLong), new SQLiteParameter("@OverAgain", ReceiptNo.OverAgain.ToString()), new SQLiteParameter("@CurrNum", ReceiptNo.CurrNum)))
			{
				lblMsg.Text = "保存成功";
				//开单界面显示新的单据编号（修改单据时不变）
				if (FrmEdit.Instance != null && !FrmEdit.Instance.IsDisposed && FrmEdit.Instance.lblReceiptNo.Enabled)
					FrmEdit.Instance.lblReceiptNo.Text = ReceiptNoHelper.GetReceiptNo();
			}
		}

		#region Designer
		private LayoutControl layoutControl1;
		private TextEdit txtCustomText, txtNumLong, txtCurrNum;
		private ComboBoxEdit cbbStyle;
		private CheckEdit chkOverAgain;
		private LabelControl lblPreview, lblMsg;
		private SimpleButton btnSave;

		/// <summary>
		/// Labelled items get a 104-pixel caption with the control starting at x 128; unlabelled
		/// ones start at x 12 and take the full width. For example, a default 520-wide labelled
		/// item gives a 404-wide control at y + 18.
		/// </summary>
		private LayoutControlItem Item(Control c, string text, int y, int w = 520, int h = 36)
		{
			c.Location = new Point(text == null ? 12 : 128, y + 18);
			c.Size = new Size(text == null ? w : w - 116, h - 12);
			layoutControl1.Controls.Add(c);
			return new LayoutControlItem { Control = c, Text = text ?? c.Name, TextVisible = text != null, TextSize = new Size(text == null ? 0 : 104, 17), Location = new Point(0, y), Size = new Size(w, h), Name = "item" + c.Name };
		}

		private void InitializeComponent()
		{
			layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
			txtCustomText = new TextEdit { Name = "txtCustomText" };
			cbbStyle = new ComboBoxEdit { Name = "cbbStyle" };
			cbbStyle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			cbbStyle.Properties.Items.AddRange(new object[] {
				"流水号", "年月(yyyyMM)+流水号", "年月(yyMM)+流水号", "年月日(yyyyMMdd)+流水号", "年月日(yyMMdd)+流水号",
				"自定义文字+流水号", "自定义文字+年月(yyyyMM)+流水号", "自定义文字+年月(yyMM)+流水号",
				"自定义文字+年月日(yyyyMMdd)+流水号", "自定义文字+年月日(yyMMdd)+流水号" });
			txtNumLong = new TextEdit { Name = "txtNumLong" };
			txtCurrNum = new TextEdit { Name = "txtCurrNum" };
			txtNumLong.KeyPress += CtrlHelper.TextEdit_KeyPress;
			txtCurrNum.KeyPress += CtrlHelper.TextEdit_KeyPress;
			chkOverAgain = new CheckEdit { Name = "chkOverAgain" };
			chkOverAgain.Properties.Caption = "每天从 1 开始重新编号";
			lblPreview = new LabelControl { Name = "lblPreview" };
			lblPreview.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			lblPreview.Appearance.ForeColor = Color.Red;
			lblPreview.Appearance.Options.UseFont = true;
			lblPreview.Appearance.Options.UseForeColor = true;
			lblMsg = new LabelControl { Name = "lblMsg" };
			lblMsg.Appearance.ForeColor = Color.Red;
			lblMsg.Appearance.Options.UseForeColor = true;
			btnSave = new SimpleButton { Name = "btnSave", Text = "保存" };
			btnSave.Click += btnSave_Click;
			txtCustomText.TextChanged += ShowPreview;
			cbbStyle.SelectedIndexChanged += ShowPreview;
			txtNumLong.TextChanged += ShowPreview;
			txtCurrNum.TextChanged += ShowPreview;
			chkOverAgain.CheckedChanged += ShowPreview;
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false, EnableIndentsWithoutBorders = DefaultBoolean.True };
			layoutControl1.Root.Items.AddRange(new BaseLayoutItem[] {
				Item(cbbStyle, "编号样式", 0),
				Item(txtCustomText, "自定义文字", 36),
				Item(txtNumLong, "流水号位数", 72),
				Item(txtCurrNum, "当前流水号", 108),
				Item(chkOverAgain, null, 144),
				Item(lblPreview, "下一个编号", 180),
				Item(lblMsg, "提示", 216, 520, 30),
				Item(btnSave, null, 246, 110, 40) });
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			ClientSize = new Size(640, 360);
			Controls.Add(layoutControl1);
			Name = "FrmReceiptNo";
			Text = "单据编号";
			Load += FrmReceiptNo_Load;
		}
		#endregion
	}
}
