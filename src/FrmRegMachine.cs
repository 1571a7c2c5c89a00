/*
 * Runs the trial and registration dialog. On load it fills in the machine code and the saved
 * license, then RegImageTips switches the form between a registered look and a trial look whose
 * warning labels blink on a timer. Typing or pasting a license runs RegImageTips again through
 * TextChanged. btnReg_Click saves a valid license and records a history row. btnExit_Click ends
 * the process when the trial has expired and otherwise closes the form. A password-gated
 * right-click on the license label opens a popup menu with database and tool actions.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace Avatar
{
	/// <summary>
	/// 试用注册界面
	/// </summary>
	public partial class FrmRegMachine : XtraForm
	{
		public FrmRegMachine()
		{
			InitializeComponent();
		}

		#region FrmRegMachine_Load 加载试用注册

		private void FrmRegMachine_Load(object sender, EventArgs e)
		{
			//软件名称和版本
			Text = string.Format("注册软件——{0}｜{1}｜{2}（{3}）", AHelper.SOFTNAME,"单机版", "3.7","2022-07-01" );
			//提示文字
			lblDifferent.Text = AHelper.TRIAL;
			// Setting these texts can raise TextChanged, which already calls RegImageTips.
			txtMachine.Text = RegMachineHelper.GetMachine();
			txtUserLicense.Text = RegMachineHelper.GetSavedLicense();
			// Calling it here as well sets the icons and trial labels even when the assignment
			// above leaves the text unchanged and so raises no TextChanged.
			RegImageTips();
			//锁定数据库密码输入框
			ALLHelper.IsDBPwdEmpty = IniHelper.GetString("Main", "Developer", "").ToUpper()=="MORGAN";
			// barBtnEncrypt_ItemClick branches on the exact caption text, so these captions must
			// match its comparison strings character for character.
			if (ALLHelper.IsDBPwdEmpty)
			{
                barBtnEncrypt.Caption = "+++加密数据库+++";
				lblLicense.ForeColor = Color.Red;
			}
			else
			{
				barBtnEncrypt.Caption = "---解密数据库---";
				lblLicense.ForeColor = Color.Empty;
			}
		}
		#endregion

		#region RegImageTips

		/// <summary>
		///  显示图片提示注册状态
		/// </summary>
		private void RegImageTips()
		{
            string sAuthCodeInput = txtUserLicense.Text.Trim();
            // Both branches set the full group of controls, so the form's state depends only on
            // the current input and not on any earlier call.
            if (RegMachineHelper.CheckInputLicense(sAuthCodeInput))
			{
				btnReg.Enabled = true;//可以注册
				picSuccess.Visible = true;
				picWrong.Visible = false;

				btnExit.Text = "关闭界面";
				lblRemainingCaption.Visible = false;
				lblRemainingTrialDays.Visible = false;
				lblDifferent.Visible = false;
				timer1.Enabled = false;
            }
			else
			{
				// The day count is only refreshed in the trial branch; btnExit_Click later parses
				// this label.
				lblRemainingTrialDays.Text =AuthHelper.GetTrialDays().ToString();
				btnReg.Enabled = false;
				picSuccess.Visible = false;
				picWrong.Visible = true;

				btnExit.Text = "继续试用";
				lblRemainingCaption.Visible = true;
				lblRemainingTrialDays.Visible = true;
				lblDifferent.Visible = true;
				// The timer interval is 500 ms, so timer1_Tick makes the labels blink on and off
				// once a second.
				timer1.Enabled = true;
			}
		}
		#endregion

		#region 事件
		/// <summary>
		/// 淘宝购买
		/// </summary>
		private void picTaobao_Click(object sender, EventArgs e)
		{
			SystemHelper.OpenUrl("https://shop.example/item/1000");
		}

		/// <summary>
		/// 验证激活软件
		/// </summary>
		private void btnReg_Click(object sender, EventArgs e)
		{
			string sAuthCodeInput = txtUserLicense.Text.Trim();
			if (RegMachineHelper.CheckInputLicense(sAuthCodeInput))
			{
				// The form is hidden, not closed, before the license is saved and the history is
				// written.
				Hide();
				//保存序列号
				RegMachineHelper.SaveInputLicense(sAuthCodeInput);
				//验证通过后，保存并显示注册码
				RegHistory.Id = GuidHelper.NewGuid(true);
				// The RegHistory fields are set before the three parameterless helper calls below,
				// which get no record passed to them.
				RegHistory.CreateDate = DateTime.Now;
				RegHistory.Machine = txtMachine.Text;
				RegHistory.License = sAuthCodeInput;

				RegMachineHelper.GetSystemInfo();
				RegMachineHelper.AddRegHistoryTable();
				RegMachineHelper.AddRegHistory();
			}
			else
			{
				MT.Error("注册码不正确，请重新输入！");
				IniHelper.WriteString("Main", "License" + 1, "");
			}
		}

		/// <summary>
		/// 关闭界面获继续试用
		/// </summary>
		private void btnExit_Click(object sender, EventArgs e)
		{
			try
			{//判断是否允许截图的天数
				// If IsLoveDollars is true, the label is not parsed at all. Otherwise a count of 0
				// or -2 ends the program and 3 continues. Text that is not a number throws, and
				// the catch below reports it.
				if (!ALLHelper.IsLoveDollars && Convert.ToInt32(lblRemainingTrialDays.Text) <= 0)
				{
					MB.Error("试用时间已结束，如需继续使用请购买注册码！\n感谢您支持中国共享软件伟大事业，谢谢！！！");

					if (RegHistory.ComputerName.ToUpper() != "MORGAN")
					{
						SystemHelper.OpenUrl("https://shop.example/item/1000");
					}
					// This terminates the whole process, not just this form.
					Environment.Exit(0);
				}
				else
				{
					//购物提示
					if (btnExit.Text == "继续试用" && RegHistory.ComputerName.ToUpper() != "MORGAN")
						if (MB.Ask("现在购买注册码？"))
							SystemHelper.OpenUrl("https://shop.example/item/1000");
					// In the registered state the button reads "关闭界面", so no purchase prompt is
					// shown.
					Close();
				}
			}
			catch(Exception ex)
			{
				MB.Error(ex.Message);
			}
		}

		/// <summary>
		/// 复制机器码
		/// </summary>
		private void lblCopyMachineID_Click(object sender, EventArgs e)
		{
			Clipboard.SetDataObject(txtMachine.Text);
			MT.Ok("已成功复制【机器码】到剪贴板\n\n请把【机器码】发给客服以获取【注册码】");
		}

		#region txtUserLicense_Click
		/// <summary>
		/// 粘贴板判断注册码是否合法
		/// </summary>
		private void txtUserLicense_Click(object sender, EventArgs e)
		{
			IDataObject iData = Clipboard.GetDataObject();
			if (iData != null && iData.GetDataPresent(DataFormats.Text))
			{
				// Full-width dashes are normalised first. A 19-character key with dashes at index
				// 4, 9 and 14, such as "1111-2222-3333-4444", is accepted.
				String m_MachineKey = ((String)iData.GetData(DataFormats.Text)).Replace("－", "-");
				if (m_MachineKey.Length == 19
					&& m_MachineKey.Substring(4, 1) == "-"
					&& m_MachineKey.Substring(4, 1) == "-"
					&& m_MachineKey.Substring(9, 1) == "-"
					&& m_MachineKey.Substring(14, 1) == "-"
					)
				{
					//激活码合法，自动输入激活码
					if (txtUserLicense.Text != m_MachineKey)
						txtUserLicense.Text = m_MachineKey;

				}
			}
		}
		#endregion

		/// <summary>
		/// 按下ESC取消
		/// </summary>
		private void FrmRegMachine_KeyDown(object sender, KeyEventArgs e)
		{
			// The form sets KeyPreview, so Escape reaches it even when a child control has focus.
			if (e.KeyCode == Keys.Escape)
				btnExit_Click(sender,e);
		}

		/// <summary>
		/// 手工输入更新图形
		/// </summary>
		private void txtUserLicense_TextChanged(object sender, EventArgs e)
		{
			RegImageTips();
		}

		/// <summary>
		/// 红色禁止图片手工粘贴按钮
		/// </summary>
		private void picWrong_Click(object sender, EventArgs e)
		{
			// Unlike the click on the text box, this only checks the length, with no dash
			// positions and no full-width conversion.
			String m_MachineKey = Clipboard.GetData("Text")?.ToString();
			if (m_MachineKey != null && m_MachineKey.Length == 19)
				txtUserLicense.Text = m_MachineKey;
		}

		/// <summary>
		/// 闪动显示
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			lblDifferent.Visible = !lblDifferent.Visible;
			lblRemainingTrialDays.Visible = !lblRemainingTrialDays.Visible;
		}
        #endregion

        #region 加密解密
        /// <summary>
        /// 开发人员右击（验证输入的密码）
        /// </summary>
        private void lblLicense_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				//验证开发者虚拟密码
				if (!DESHelper.CheckDynamicPassword("")) return;

				// MousePosition is in screen coordinates, which is what ShowPopup expects.
				barBtnEncrypt.Visibility= DevExpress.XtraBars.BarItemVisibility.Always;
				pmDeveloper.ShowPopup(MousePosition);
			}
		}

		/// <summary>
		/// 加密或解密数据库
		/// </summary>
		private void barBtnEncrypt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (barBtnEncrypt.Caption== "+++加密数据库+++")
			{
                barBtnEncrypt.Caption = "---解密数据库---";
				lblLicense.ForeColor = Color.Empty;
				// The flag is true only while EncryptSQLite runs and is false afterwards.
				ALLHelper.IsDBPwdEmpty = true;
				DBHelper.EncryptSQLite();//对数据库进行加密  
                ALLHelper.IsDBPwdEmpty = false;
				//开发者防泄密
				IniHelper.WriteString("Main", "Developer", "");
			}
			else
			{
                barBtnEncrypt.Caption = "+++加密数据库+++";
				lblLicense.ForeColor = Color.Red;
				ALLHelper.IsDBPwdEmpty = false;
				// This mirrors the encrypt branch: the flag is false during DecryptSQLite and true
				// afterwards, and the ini value written next makes FrmRegMachine_Load choose the
				// matching caption.
				DBHelper.DecryptSQLite();//对数据库进行解密 
				ALLHelper.IsDBPwdEmpty=true;
				//开发者防泄密
				IniHelper.WriteString("Main", "Developer", "Morgan");
			}
		}

		/// <summary>
		/// 显示硬件信息
		/// </summary>
		private void barBtnHardware_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Each click opens a new modeless window, so several can be open at once.
			FrmHardware frmHardware = new FrmHardware();
			frmHardware.Show();
		}
		#endregion

		/// <summary>
		/// SQLite数据库工具
		/// </summary>
		private void barBtnSqliteTool_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmSqliteTool frmSqlite = new FrmSqliteTool();
			frmSqlite.Show();
		}
	}
}
