/*
 * Login dialog that looks up the entered username in tb_User and compares the stored Password with
 * the trimmed typed password. It then rejects any account whose Status is not "有效". On success it
 * copies the row into static CurrentUser, loads settings and dictionary data, and sets
 * DialogResult to OK to close the modal dialog. The cancel button returns DialogResult.Cancel.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Avatar
{
	/// <summary>
	/// 用户登录
	/// </summary>
	public class FrmLogin : XtraForm
	{
		public FrmLogin()
		{
			InitializeComponent();
		}

		private void FrmLogin_Load(object sender, EventArgs e)
		{
			Text = string.Format("用户登录——{0}｜{1}｜{2}", AHelper.SOFTNAME, "单机版", "3.7");
			ReceiptHelper.InitTranslate(this);
		}

		#region btnLogin_Click
		/// <summary>
		/// 验证帐号密码，只允许有效帐号登录
		/// </summary>
		private void btnLogin_Click(object sender, EventArgs e)
		{
			// The username is trimmed, and an empty value stops before any query runs.
			string username = txtUsername.Text.Trim();
			if (username == "")
			{
				MT.Error("请输入帐号");
				txtUsername.Focus();
				return;
			}
			StringBuilder sql = new StringBuilder();
			sql.Append(" select * ");
			sql.Append(" from tb_User ");
			sql.Append(" where Username = @Username ");
			using (DataTable dt = DBHelper.GetDataTable(sql, new SQLiteParameter("@Username", username)))
			{
				// An unknown username and a wrong password get the same message. The password box
				// is cleared and refocused for another attempt.
				if (dt.Rows.Count == 0 || dt.Rows[0]["Password"].ToString() != txtPassword.Text.Trim())
				{
					MT.Error("帐号或密码错误，请重新输入");
					txtPassword.Text = "";
					txtPassword.Focus();
					return;
				}
				// Status is checked only after the password matches, so a disabled account with
				// correct credentials gets its own message.
				if (dt.Rows[0]["Status"].ToString() != "有效")
				{
					MT.Error("该帐号已失效，请联系管理员");
					return;
				}
				// The row is copied into CurrentUser before InitSetting and GetTransplateData run.
				CurrentUser.Id = dt.Rows[0]["Id"].ToString();
				CurrentUser.Username = dt.Rows[0]["Username"].ToString();
				CurrentUser.Password = dt.Rows[0]["Password"].ToString();
				CurrentUser.Power = dt.Rows[0]["Power"].ToString();
				CurrentUser.Status = dt.Rows[0]["Status"].ToString();
			}
			//系统设置和数据字典
			ReceiptHelper.InitSetting();
			ReceiptHelper.GetTransplateData();
			// Setting DialogResult on a form shown modally closes it, and the caller receives OK.
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Designer
		private LabelControl lblUsername;
		private LabelControl lblPassword;
		private TextEdit txtUsername;
		private TextEdit txtPassword;
		private SimpleButton btnLogin;
		private SimpleButton btnCancel;

		/// <summary>
		/// AcceptButton lets Enter trigger login, and CancelButton lets Esc cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblUsername = new LabelControl();
			this.lblPassword = new LabelControl();
			this.txtUsername = new TextEdit();
			this.txtPassword = new TextEdit();
			this.btnLogin = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			this.lblUsername.Location = new Point(40, 36);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Text = "帐号";
			this.lblPassword.Location = new Point(40, 76);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Text = "密码";
			this.txtUsername.Location = new Point(90, 32);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new Size(200, 24);
			this.txtUsername.TabIndex = 0;
			this.txtPassword.Location = new Point(90, 72);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Properties.PasswordChar = '*';
			this.txtPassword.Size = new Size(200, 24);
			this.txtPassword.TabIndex = 1;
			this.btnLogin.Location = new Point(90, 120);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new Size(90, 30);
			this.btnLogin.TabIndex = 2;
			this.btnLogin.Text = "登录";
			this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
			this.btnCancel.Location = new Point(200, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(90, 30);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.ClientSize = new Size(340, 180);
			this.Controls.AddRange(new Control[] { this.lblUsername, this.lblPassword, this.txtUsername, this.txtPassword, this.btnLogin, this.btnCancel });
			this.AcceptButton = this.btnLogin;
			this.CancelButton = this.btnCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmLogin";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "用户登录";
			this.Load += new EventHandler(this.FrmLogin_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
