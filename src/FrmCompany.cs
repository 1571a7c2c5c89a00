/*
 * Edits the company header in tb_Company: eight text boxes and a logo. Each box is named 'txt'
 * plus its column, and both load and save drop those three characters to find the column, so every
 * box name must match a column. Loading fills the boxes from the first row, if there is one.
 * Saving writes all text columns as parameters, then writes the logo in a second statement only
 * when the first succeeds.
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
	/// 公司抬头（打印时的数据源 Com）
	/// </summary>
	public class FrmCompany : XtraForm
	{
		public FrmCompany()
		{
			InitializeComponent();
		}

		private void FrmCompany_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			using (DataTable dt = DBHelper.GetDataTable(" select * from tb_Company "))
			{
				if (dt.Rows.Count > 0)
				{
					foreach (TextEdit txt in texts)
						txt.Text = dt.Rows[0][txt.Name.Substring(3)].ToString();
					peLogo.Image = ImageHelper.BytesToImage(dt.Rows[0]["Logo"]);
				}
			}
			ReceiptHelper.InitTranslate(this);
		}

		private void btnLogo_Click(object sender, EventArgs e)
		{
			ImageHelper.SelectPicture(peLogo);
		}

		private void btnCleanLogo_Click(object sender, EventArgs e)
		{
			peLogo.Image = null;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// There is no where clause, so every row of tb_Company receives the same values.
			StringBuilder sql = new StringBuilder(" update tb_Company set ");
			SQLiteParameter[] parms = new SQLiteParameter[texts.Length];
			for (int i = 0; i < texts.Length; i++)
			{
				string field = texts[i].Name.Substring(3);
				// The first two fields give 'CompanyName = @CompanyName,CompanyAddress =
				// @CompanyAddress'; no comma comes before the first.
				sql.Append((i == 0 ? "" : ",") + field + " = @" + field);
				parms[i] = new SQLiteParameter("@" + field, texts[i].Text.Trim());
			}
			if (DBHelper.Update(sql, parms))
			{
				DBHelper.ExecuteSql(" update tb_Company set Logo = @fs ", ImageHelper.ImageToBytes(peLogo.Image));
				lblMsg.Text = "保存成功";
			}
		}

		#region Designer
		private LayoutControl layoutControl1;
		private TextEdit[] texts;
		private PictureEdit peLogo;
		private LabelControl lblMsg;
		private SimpleButton btnSave, btnLogo, btnCleanLogo;

		private LayoutControlItem Item(Control c, string text, int x, int y, int w = 520, int h = 36)
		{
			// Captioned controls start 96 pixels further right (108 instead of 12) and are 96
			// narrower, leaving room for the 84-wide caption.
			c.Location = new Point(x + (text == null ? 12 : 108), y + 18);
			c.Size = new Size(text == null ? w : w - 96, h - 12);
			layoutControl1.Controls.Add(c);
			return new LayoutControlItem { Control = c, Text = text ?? c.Name, TextVisible = text != null, TextSize = new Size(text == null ? 0 : 84, 17), Location = new Point(x, y), Size = new Size(w, h), Name = "item" + c.Name };
		}

		private void InitializeComponent()
		{
			string[,] fields = { { "CompanyName", "公司名称" }, { "CompanyAddress", "公司地址" }, { "CompanyPhone", "联系电话" }, { "CompanyFax", "传真" },
				{ "CompanyBank", "开户银行" }, { "CompanyAccount", "银行帐号" }, { "CompanyTaxNo", "税号" }, { "CompanyRemark", "公司备注" } };
			layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false, EnableIndentsWithoutBorders = DefaultBoolean.True };
			texts = new TextEdit[fields.GetLength(0)];
			for (int i = 0; i < texts.Length; i++)
			{
				texts[i] = new TextEdit { Name = "txt" + fields[i, 0] };
				layoutControl1.Root.Items.Add(Item(texts[i], fields[i, 1], 0, i * 36));
			}
			peLogo = new PictureEdit { Name = "peLogo", BorderStyle = BorderStyle.FixedSingle };
			btnLogo = new SimpleButton { Name = "btnLogo", Text = "选择图片" };
			btnLogo.Click += btnLogo_Click;
			btnCleanLogo = new SimpleButton { Name = "btnCleanLogo", Text = "清除图片" };
			btnCleanLogo.Click += btnCleanLogo_Click;
			lblMsg = new LabelControl { Name = "lblMsg" };
			lblMsg.Appearance.ForeColor = Color.Red;
			lblMsg.Appearance.Options.UseForeColor = true;
			btnSave = new SimpleButton { Name = "btnSave", Text = "保存" };
			btnSave.Click += btnSave_Click;
			layoutControl1.Root.Items.AddRange(new BaseLayoutItem[] {
				Item(peLogo, "公司标志", 540, 0, 300, 212),
				Item(btnLogo, null, 636, 216, 100, 40),
				Item(btnCleanLogo, null, 740, 216, 100, 40),
				Item(lblMsg, "提示", 0, 288, 520, 30),
				Item(btnSave, null, 0, 318, 110, 40) });
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			ClientSize = new Size(880, 400);
			Controls.Add(layoutControl1);
			Name = "FrmCompany";
			Text = "公司抬头";
			Load += FrmCompany_Load;
		}
		#endregion
	}
}
