/*
 * Changes the signed-in user's password. The old password must equal the one held in CurrentUser,
 * and the new one must be typed the same way twice. After a successful update of tb_User,
 * CurrentUser.Password is set as well, so a later change in the same session checks against the
 * new value.
 */
using System;
using System.Text;
using System.Data.SQLite;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Drawing;

namespace Avatar
{
	/// <summary>
	/// 修改密码
	/// </summary>
	public class FrmEditPassword : XtraForm
	{
		public FrmEditPassword()
		{
			InitializeComponent();
		}

		private void FrmEditPassword_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			txtUsername.Text = CurrentUser.Username;
			ReceiptHelper.InitTranslate(this);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Every input is trimmed before comparing and saving, so leading or trailing spaces
			// never become part of the password.
			if (txtOldPassword.Text.Trim() != CurrentUser.Password)
			{
				lblMsg.Text = "原密码不正确";
				return;
			}
			if (txtNewPassword.Text.Trim() != txtConfPassword.Text.Trim())
			{
				lblMsg.Text = "两次输入的新密码不相同";
				return;
			}
			StringBuilder sql = new StringBuilder();
			sql.Append(" update tb_User set ");
			sql.Append(" [Password] = @Password ");
			sql.Append(" where Id   = @Id ");
			if (DBHelper.Update(sql, new SQLiteParameter("@Password", txtNewPassword.Text.Trim()), new SQLiteParameter("@Id", CurrentUser.Id)))
			{
				CurrentUser.Password = txtNewPassword.Text.Trim();
				txtOldPassword.Text = "";
				txtNewPassword.Text = "";
				txtConfPassword.Text = "";
				lblMsg.Text = "修改成功";
			}
		}

		#region Designer
		private LayoutControl layoutControl1;
		private TextEdit txtUsername, txtOldPassword, txtNewPassword, txtConfPassword;
		private LabelControl lblMsg;
		private SimpleButton btnSave;

		private LayoutControlItem Item(Control c, string text, int y, int w = 420, int h = 36)
		{
			// Controls without a caption start at 12 and keep the full width. Captioned ones start
			// at 108 and give up 96 pixels for the 84-wide caption.
			c.Location = new Point(text == null ? 12 : 108, y + 18);
			c.Size = new Size(text == null ? w : w - 96, h - 12);
			layoutControl1.Controls.Add(c);
			return new LayoutControlItem { Control = c, Text = text ?? c.Name, TextVisible = text != null, TextSize = new Size(text == null ? 0 : 84, 17), Location = new Point(0, y), Size = new Size(w, h), Name = "item" + c.Name };
		}

		private void InitializeComponent()
		{
			layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
			txtUsername = new TextEdit { Name = "txtUsername", Enabled = false };
			txtOldPassword = new TextEdit { Name = "txtOldPassword" };
			txtNewPassword = new TextEdit { Name = "txtNewPassword" };
			txtConfPassword = new TextEdit { Name = "txtConfPassword" };
			txtOldPassword.Properties.PasswordChar = '*';
			txtNewPassword.Properties.PasswordChar = '*';
			txtConfPassword.Properties.PasswordChar = '*';
			lblMsg = new LabelControl { Name = "lblMsg" };
			lblMsg.Appearance.ForeColor = Color.Red;
			lblMsg.Appearance.Options.UseForeColor = true;
			btnSave = new SimpleButton { Name = "btnSave", Text = "保存" };
			btnSave.Click += btnSave_Click;
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false, EnableIndentsWithoutBorders = DefaultBoolean.True };
			layoutControl1.Root.Items.AddRange(new BaseLayoutItem[] {
				Item(txtUsername, "帐号", 0),
				Item(txtOldPassword, "原密码", 36),
				Item(txtNewPassword, "新密码", 72),
				Item(txtConfPassword, "确认", 108),
				Item(lblMsg, "提示", 144, 420, 30),
				Item(btnSave, null, 174, 110, 40) });
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			ClientSize = new Size(560, 300);
			Controls.Add(layoutControl1);
			Name = "FrmEditPassword";
			Text = "修改密码";
			Load += FrmEditPassword_Load;
		}
		#endregion
	}
}
