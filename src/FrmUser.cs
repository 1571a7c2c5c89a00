/*
 * Manages the accounts in tb_User through a grid and an edit panel, and holds three switches for
 * what ordinary users may do with receipts. Load binds the grid sorted by username. Clicking a row
 * copies its values into the editors and into the shared User object, which Add, Modify and Delete
 * then read once GetContent has checked the passwords. Each successful write rebinds the grid and
 * clears the text boxes. The admin checks count rows that are both administrator and active, so
 * the last such account cannot be demoted, deactivated or deleted.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Drawing;

namespace Avatar
{
	public class FrmUser : XtraForm
	{
		/// <summary>
		/// Static, and overwritten by each constructor call, so it refers to the most recently
		/// created form.
		/// </summary>
		public static FrmUser Instance = null;

		public FrmUser()
		{
			FrmUser.Instance = this;
			InitializeComponent();
		}
		#region FrmUser_Load
		private void FrmUser_Load(object sender, EventArgs e)
		{
			CtrlHelper.SetLayoutControl(layoutControl1);
			Bind();
			// These assignments raise the CheckedChanged handlers when the stored value differs
			// from the current state, and those handlers save the same value back.
			chkIsOnlyShowOwn.Checked = Setting.IsOnlyShowOwn;
			chkIsCanEditIn30.Checked = Setting.IsCanEditIn30;
			chkIsCanDeleteIn30.Checked = Setting.IsCanDeleteIn30;
			ReceiptHelper.InitTranslate(this);
		}

		private void Bind()
		{
			StringBuilder sql = new StringBuilder();
			sql.Append(" select * ");
			sql.Append(" from tb_User ");
			sql.Append(" order by Username ");
			DgvHelper.Bind(dgv, sql);
		}
		#endregion

		#region BeginEdit
		/// <summary>
		/// Puts the panel into edit mode for the clicked row. Example: with rows A (administrator,
		/// active), B (administrator, inactive) and C (ordinary user), clicking A gives adminCount
		/// 1 and locks power, status and Delete. Clicking B takes the else branch because its
		/// status is not active.
		/// </summary>
		private void BeginEdit()
		{
			btnModify.Enabled = true;

			//计算有效管理员帐号数量
			int adminCount = 0;
			// Counts rows as they were last loaded by Bind, not the database.
			for(int j = 0; j < dgv.RowCount; j++)
			{
				if(dgv.Rows[j].Cells["Power"].Value.ToString()=="管理员" && dgv.Rows[j].Cells["Status"].Value.ToString()=="有效")
					adminCount++;
			}

			//选中有效管理员帐号，禁止修改状态和权限
			if (cbbPower.Text == "管理员" & cbbStatus.Text == "有效" && adminCount==1)
			{
				cbbPower.Enabled = false;
				cbbStatus.Enabled = false;
				btnDelete.Enabled = false;
				lblMsg.Text = lblTips.Text;
			}
			//其他帐号
			else
			{
				txtUsername.Enabled = true;
				cbbPower.Enabled = true;
				cbbStatus.Enabled = true;
				btnDelete.Enabled = true;
				lblMsg.Text = "";
			}
		}
		#endregion

		#region EndEdit
		/// <summary>
		/// Returns the panel to add mode, so Modify and Delete stay disabled until a row is clicked
		/// again.
		/// </summary>
		private void EndEdit()
		{
			btnModify.Enabled = false;
			btnDelete.Enabled = false;
			txtUsername.Enabled = true;
			cbbPower.Enabled = true;
			cbbStatus.Enabled = true;
		}
		#endregion

		#region GetContent
		///<summary>
		///将新内容载入用户
		///</summary>
		private bool GetContent()
		{
			//比较2次输入的新密码是否相同
			if (txtNewPassword.Text.Trim() != txtConfPassword.Text.Trim())
			{
				lblMsg.Text = "两次输入的新密码不相同";
				return false;
			}
			else
			{
				// User.Id is not set here, so it keeps the Id of the last clicked row. Both
				// passwords are trimmed before they are compared, so "abc " and "abc" match and
				// "abc" is stored.
				User.Power = cbbPower.Text;
				User.Status = cbbStatus.Text;
				User.Username = txtUsername.Text.Trim();
				User.Password = txtNewPassword.Text.Trim();
				return true;
			}
		}
		#endregion

		#region CleanContent
		private void CleanContent()
		{
			txtUsername.Text = "";
			txtNewPassword.Text = "";
			txtConfPassword.Text = "";
		}
		#endregion

		#region ExistsUsername
		private bool ExistsUsername()
		{
			// Checks the name against every row. Only Add uses it; Modify runs its own query that
			// excludes the edited Id.
			return DBHelper.Exists("tb_User", "Username", User.Username);
		}
		#endregion

		#region EscapeSql
		private static string EscapeSql(string value)
		{
			// Doubles single quotes so that a value can sit inside a quoted SQL literal, and turns
			// null into an empty string; for example, O'Neil becomes O''Neil.
			return (value ?? "").Replace("'", "''");
		}
		#endregion

		#region btnDelete_Click
		/// <summary>
		/// Blocks only when the selection covers every active administrator. Example: two active
		/// admins, both selected, gives 2 == 2, so it is blocked; with one of them selected, 1 != 2
		/// and the delete proceeds.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			//选中的行包含全部有效管理员帐号，禁止删除
			int adminCount = 0, selectedAdminCount = 0;
			for (int j = 0; j < dgv.RowCount; j++)
			{
				if (dgv.Rows[j].Cells["Power"].Value.ToString() == "管理员" && dgv.Rows[j].Cells["Status"].Value.ToString() == "有效")
				{
					adminCount++;
					if (dgv.Rows[j].Selected) selectedAdminCount++;
				}
			}
			if (selectedAdminCount > 0 && selectedAdminCount == adminCount)
			{
				lblMsg.Text = lblTips.Text;
				return;
			}

			// When MB.Ask returns false, nothing is deleted.
			if (!MB.Ask($"即将删除 {dgv.SelectedRows.Count} 个用户，是否继续删除？")) return;

			StringBuilder sql = new StringBuilder();
			sql.Append(" delete from tb_User ");
			sql.Append(" where Id in (" + DgvHelper.GetIds(dgv) + ")");
			if (DBHelper.Delete(sql))
			{
				lblMsg.Text = "删除成功";
				Bind();
				CleanContent();
			}
		}
		#endregion

		#region btnModify_Click
		private void btnModify_Click(object sender, EventArgs e)
		{
			if (!GetContent())
				return;
			// Excluding the row's own Id lets an account keep its current username.
			if (DBHelper.Exists(" select count(*) from tb_User where Username = @Username and Id <> @Id ",
				new SQLiteParameter("@Username", User.Username), new SQLiteParameter("@Id", User.Id)))
			{
				lblMsg.Text = string.Format("帐号已存在: {0}", User.Username);
				return;
			}
			StringBuilder sql = new StringBuilder();
			sql.Append(" update tb_User set ");
			sql.Append(" [Username] ='" + EscapeSql(User.Username) + "',");
			sql.Append(" [Password] ='" + EscapeSql(User.Password) + "',");
			sql.Append(" [Power]    ='" + EscapeSql(User.Power) + "',");
			sql.Append(" [Status]   ='" + EscapeSql(User.Status) + "'");
			sql.Append(" where Id   ='" + EscapeSql(User.Id) + "'");
			if (DBHelper.Update(sql))
			{
				lblMsg.Text = "修改成功";
				Bind();
				// Called after Bind so that Modify and Delete are disabled while no row is being
				// edited.
				EndEdit();
				CleanContent();
				// Keeps CurrentUser in step with the saved row when the signed-in account edits
				// itself.
				if (User.Id == CurrentUser.Id)
				{
					CurrentUser.Username = User.Username;
					CurrentUser.Password = User.Password;
					CurrentUser.Power = User.Power;
					CurrentUser.Status = User.Status;
				}
			}
		}
		#endregion

		#region btnAdd_Click
		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (!GetContent())
				return;
			if (ExistsUsername())
			{
				lblMsg.Text = string.Format("帐号已存在: {0}", User.Username);
			}
			else
			{
				StringBuilder sql = new StringBuilder();
				sql.Append(" insert into tb_User ");
				sql.Append("(Id,         ");
				sql.Append(" [Username], ");
				sql.Append(" [Password], ");
				sql.Append(" [Power],    ");
				sql.Append(" [Status]    ");
				sql.Append(" ) values  ( ");
				// The Id is appended without quotes, unlike the values that follow it.
				sql.Append(GuidHelper.NewGuid(true) + ",'");
				sql.Append(EscapeSql(User.Username) + "','");
				sql.Append(EscapeSql(User.Password) + "','");
				sql.Append(EscapeSql(User.Power) + "','");
				sql.Append(EscapeSql(User.Status) + "')");
				if (DBHelper.Insert(sql))
				{
					lblMsg.Text = "增加成功";
					Bind();
					CleanContent();
				}
			}
		}
		#endregion

		#region btnClean_Click
		/// <summary>
		/// Clears the same boxes as CleanContent but leaves User.Id and the button states as they
		/// were.
		/// </summary>
		private void btnClean_Click(object sender, EventArgs e)
		{
			txtUsername.Text = "";
			txtNewPassword.Text = "";
			txtConfPassword.Text = "";
		}
		#endregion

		#region dgv_CellClick
		private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			User.Id = DgvHelper.GetString(dgv, "Id");
			cbbPower.Text = DgvHelper.GetString(dgv, "Power");
			cbbStatus.Text = DgvHelper.GetString(dgv, "Status");
			txtUsername.Text = DgvHelper.GetString(dgv, "Username");
			// Loads the stored password into both boxes, so GetContent passes when only power or
			// status is changed.
			txtNewPassword.Text = DgvHelper.GetString(dgv, "Password");
			txtConfPassword.Text = txtNewPassword.Text;
			BeginEdit();
		}
		#endregion

		#region dgv_RowPostPaint
		private void dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			DgvHelper.RowPostPaint(sender, e);
		}
		#endregion

		/// <summary>
		/// Colours the caption red for the administrator value, matching the grid colouring in
		/// dgv_CellPainting.
		/// </summary>
		private void cbbPower_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbbPower.Text == "管理员")
				itemPower.AppearanceItemCaption.ForeColor = Color.Red;
			else
				itemPower.AppearanceItemCaption.ForeColor = Color.Black;
		}

		private void cbbStatus_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbbStatus.Text == "有效")
				itemStatus.AppearanceItemCaption.ForeColor = Color.Red;
			else
				itemStatus.AppearanceItemCaption.ForeColor = Color.Black;
		}

		private void dgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Header cells have index -1 and have no value to test.
			if (e.RowIndex == -1 || e.ColumnIndex == -1)
				return;
			// Applies to every column, so any cell whose text equals either value is drawn red.
			if (e.Value.ToString() == "管理员" || e.Value.ToString() == "有效")
				e.CellStyle.ForeColor = Color.Red;
			else
				e.CellStyle.ForeColor = Color.Black;
		}

		/// <summary>
		/// Each toggle updates Setting and saves it at once; there is no separate save step.
		/// </summary>
		private void chkIsOnlyShowOwn_CheckedChanged(object sender, EventArgs e)
		{
			Setting.IsOnlyShowOwn = chkIsOnlyShowOwn.Checked;
			ReceiptHelper.SaveSetting("IsOnlyShowOwn", Setting.IsOnlyShowOwn);
		}

		private void chkIsCanEditIn30_CheckedChanged(object sender, EventArgs e)
		{
			Setting.IsCanEditIn30 = chkIsCanEditIn30.Checked;
			ReceiptHelper.SaveSetting("IsCanEditIn30", Setting.IsCanEditIn30);
		}

		private void chkIsCanDeleteIn30_CheckedChanged(object sender, EventArgs e)
		{
			Setting.IsCanDeleteIn30 = chkIsCanDeleteIn30.Checked;
			ReceiptHelper.SaveSetting("IsCanDeleteIn30", Setting.IsCanDeleteIn30);
		}

		#region Designer
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Also wires every event handler used above, and btnModify starts out disabled. The Id and
		/// Password columns are hidden but still bound, so dgv_CellClick can read them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUser));
			this.layoutControl1 = new LayoutControl();
			this.checkEdit1 = new CheckEdit();
			this.chkIsCanDeleteIn30 = new CheckEdit();
			this.chkIsCanEditIn30 = new CheckEdit();
			this.dgv = new DataGridView();
			this.Id = new DataGridViewTextBoxColumn();
			this.Password = new DataGridViewTextBoxColumn();
			this.Username = new DataGridViewTextBoxColumn();
			this.Power = new DataGridViewTextBoxColumn();
			this.Status = new DataGridViewTextBoxColumn();
			this.btnDelete = new SimpleButton();
			this.btnClean = new SimpleButton();
			this.btnModify = new SimpleButton();
			this.btnAdd = new SimpleButton();
			this.lblMsg = new LabelControl();
			this.cbbPower = new ComboBoxEdit();
			this.cbbStatus = new ComboBoxEdit();
			this.txtConfPassword = new TextEdit();
			this.txtNewPassword = new TextEdit();
			this.txtUsername = new TextEdit();
			this.lblTips = new LabelControl();
			this.chkIsOnlyShowOwn = new CheckEdit();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.layoutControlItem8 = new LayoutControlItem();
			this.layoutControlItem9 = new LayoutControlItem();
			this.layoutControlItem10 = new LayoutControlItem();
			this.layoutControlItem11 = new LayoutControlItem();
			this.layoutControlItem13 = new LayoutControlItem();
			this.layoutControlItem12 = new LayoutControlItem();
			this.layoutControlItem1 = new LayoutControlItem();
			this.layoutControlGroup2 = new LayoutControlGroup();
			this.itemPower = new LayoutControlItem();
			this.itemStatus = new LayoutControlItem();
			this.layoutControlItem2 = new LayoutControlItem();
			this.layoutControlItem3 = new LayoutControlItem();
			this.layoutControlItem4 = new LayoutControlItem();
			this.layoutControlGroup3 = new LayoutControlGroup();
			this.layoutControlItem5 = new LayoutControlItem();
			this.layoutControlItem6 = new LayoutControlItem();
			this.layoutControlItem7 = new LayoutControlItem();
			this.layoutControlItem14 = new LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsCanDeleteIn30.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsCanEditIn30.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbbPower.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbbStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConfPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsOnlyShowOwn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.checkEdit1);
			this.layoutControl1.Controls.Add(this.chkIsCanDeleteIn30);
			this.layoutControl1.Controls.Add(this.chkIsCanEditIn30);
			this.layoutControl1.Controls.Add(this.dgv);
			this.layoutControl1.Controls.Add(this.btnDelete);
			this.layoutControl1.Controls.Add(this.btnClean);
			this.layoutControl1.Controls.Add(this.btnModify);
			this.layoutControl1.Controls.Add(this.btnAdd);
			this.layoutControl1.Controls.Add(this.lblMsg);
			this.layoutControl1.Controls.Add(this.cbbPower);
			this.layoutControl1.Controls.Add(this.cbbStatus);
			this.layoutControl1.Controls.Add(this.txtConfPassword);
			this.layoutControl1.Controls.Add(this.txtNewPassword);
			this.layoutControl1.Controls.Add(this.txtUsername);
			this.layoutControl1.Controls.Add(this.lblTips);
			this.layoutControl1.Controls.Add(this.chkIsOnlyShowOwn);
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Location = new Point(0, 0);
			this.layoutControl1.Margin = new Padding(3, 2, 3, 2);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(412, 533, 812, 500);
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new Size(1174, 514);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// checkEdit1
			// 
			this.checkEdit1.EditValue = true;
			this.checkEdit1.Location = new Point(524, 128);
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.AllowHtmlDraw = DefaultBoolean.True;
			this.checkEdit1.Properties.Appearance.ForeColor = Color.FromArgb(32, 31, 53);
			this.checkEdit1.Properties.Appearance.Options.UseForeColor = true;
			this.checkEdit1.Properties.Caption = "<color=red>管理员</color>用户拥有<color=red>全部</color>权限（默认）";
			this.checkEdit1.Properties.ReadOnly = true;
			this.checkEdit1.Size = new Size(616, 21);
			this.checkEdit1.StyleController = this.layoutControl1;
			this.checkEdit1.TabIndex = 20;
			// 
			// chkIsCanDeleteIn30
			// 
			this.chkIsCanDeleteIn30.Location = new Point(524, 251);
			this.chkIsCanDeleteIn30.Name = "chkIsCanDeleteIn30";
			this.chkIsCanDeleteIn30.Properties.AllowHtmlDraw = DefaultBoolean.True;
			this.chkIsCanDeleteIn30.Properties.Caption = "<color=red>普通用户</color>可以<color=red>删除</color>自己 30 分钟内创建的单据（不勾选表示全部不能删除）";
			this.chkIsCanDeleteIn30.Size = new Size(616, 21);
			this.chkIsCanDeleteIn30.StyleController = this.layoutControl1;
			this.chkIsCanDeleteIn30.TabIndex = 19;
			this.chkIsCanDeleteIn30.CheckedChanged += new EventHandler(this.chkIsCanDeleteIn30_CheckedChanged);
			// 
			// chkIsCanEditIn30
			// 
			this.chkIsCanEditIn30.Location = new Point(524, 210);
			this.chkIsCanEditIn30.Name = "chkIsCanEditIn30";
			this.chkIsCanEditIn30.Properties.AllowHtmlDraw = DefaultBoolean.True;
			this.chkIsCanEditIn30.Properties.Caption = "<color=red>普通用户</color>可以<color=red>修改</color>自己 30 分钟内创建的单据（不勾选表示全部不能修改）";
			this.chkIsCanEditIn30.Size = new Size(616, 21);
			this.chkIsCanEditIn30.StyleController = this.layoutControl1;
			this.chkIsCanEditIn30.TabIndex = 18;
			this.chkIsCanEditIn30.CheckedChanged += new EventHandler(this.chkIsCanEditIn30_CheckedChanged);
			// 
			// dgv
			// 
			this.dgv.AllowUserToAddRows = false;
			this.dgv.AllowUserToDeleteRows = false;
			this.dgv.AllowUserToOrderColumns = true;
			this.dgv.BorderStyle = BorderStyle.None;
			this.dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv.Columns.AddRange(new DataGridViewColumn[] {
			this.Id,
			this.Password,
			this.Username,
			this.Power,
			this.Status});
			this.dgv.Location = new Point(13, 376);
			this.dgv.Margin = new Padding(3, 2, 3, 2);
			this.dgv.Name = "dgv";
			this.dgv.RowHeadersWidth = 60;
			this.dgv.RowTemplate.Height = 27;
			this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgv.Size = new Size(1148, 127);
			this.dgv.TabIndex = 16;
			this.dgv.CellClick += new DataGridViewCellEventHandler(this.dgv_CellClick);
			this.dgv.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgv_CellPainting);
			this.dgv.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dgv_RowPostPaint);
			// 
			// Id
			// 
			this.Id.DataPropertyName = "Id";
			this.Id.HeaderText = "Id";
			this.Id.Name = "Id";
			this.Id.ReadOnly = true;
			this.Id.Visible = false;
			// 
			// Password
			// 
			this.Password.DataPropertyName = "Password";
			this.Password.HeaderText = "密码";
			this.Password.Name = "Password";
			this.Password.ReadOnly = true;
			this.Password.Visible = false;
			// 
			// Username
			// 
			this.Username.DataPropertyName = "Username";
			this.Username.HeaderText = "帐号";
			this.Username.Name = "Username";
			this.Username.ReadOnly = true;
			this.Username.Width = 200;
			// 
			// Power
			// 
			this.Power.DataPropertyName = "Power";
			this.Power.HeaderText = "权限";
			this.Power.Name = "Power";
			this.Power.ReadOnly = true;
			this.Power.Width = 200;
			// 
			// Status
			// 
			this.Status.DataPropertyName = "Status";
			this.Status.HeaderText = "状态";
			this.Status.Name = "Status";
			this.Status.ReadOnly = true;
			this.Status.Width = 200;
			// 
			// btnDelete
			// 
			this.btnDelete.ImageOptions.Image = (Image)resources.GetObject("btnDelete.ImageOptions.Image");
			this.btnDelete.Location = new Point(15, 338);
			this.btnDelete.Margin = new Padding(3, 2, 3, 2);
			this.btnDelete.MaximumSize = new Size(110, 32);
			this.btnDelete.MinimumSize = new Size(110, 32);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(110, 32);
			this.btnDelete.StyleController = this.layoutControl1;
			this.btnDelete.TabIndex = 15;
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			// 
			// btnClean
			// 
			this.btnClean.ImageOptions.Image = (Image)resources.GetObject("btnClean.ImageOptions.Image");
			this.btnClean.Location = new Point(139, 338);
			this.btnClean.Margin = new Padding(3, 2, 3, 2);
			this.btnClean.MaximumSize = new Size(110, 32);
			this.btnClean.MinimumSize = new Size(110, 32);
			this.btnClean.Name = "btnClean";
			this.btnClean.Size = new Size(110, 32);
			this.btnClean.StyleController = this.layoutControl1;
			this.btnClean.TabIndex = 14;
			this.btnClean.Text = "清空";
			this.btnClean.Click += new EventHandler(this.btnClean_Click);
			// 
			// btnModify
			// 
			this.btnModify.Enabled = false;
			this.btnModify.ImageOptions.Image = (Image)resources.GetObject("btnModify.ImageOptions.Image");
			this.btnModify.Location = new Point(263, 338);
			this.btnModify.Margin = new Padding(3, 2, 3, 2);
			this.btnModify.MaximumSize = new Size(110, 32);
			this.btnModify.MinimumSize = new Size(110, 32);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new Size(110, 32);
			this.btnModify.StyleController = this.layoutControl1;
			this.btnModify.TabIndex = 13;
			this.btnModify.Text = "修改";
			this.btnModify.Click += new EventHandler(this.btnModify_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.ImageOptions.Image = (Image)resources.GetObject("btnAdd.ImageOptions.Image");
			this.btnAdd.Location = new Point(387, 338);
			this.btnAdd.Margin = new Padding(3, 2, 3, 2);
			this.btnAdd.MaximumSize = new Size(110, 32);
			this.btnAdd.MinimumSize = new Size(110, 32);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(110, 32);
			this.btnAdd.StyleController = this.layoutControl1;
			this.btnAdd.TabIndex = 12;
			this.btnAdd.Text = "增加";
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			// 
			// lblMsg
			// 
			this.lblMsg.Appearance.ForeColor = Color.Red;
			this.lblMsg.Appearance.Options.UseForeColor = true;
			this.lblMsg.Location = new Point(127, 313);
			this.lblMsg.Margin = new Padding(3, 2, 3, 2);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new Size(1032, 17);
			this.lblMsg.StyleController = this.layoutControl1;
			this.lblMsg.TabIndex = 11;
			// 
			// cbbPower
			// 
			this.cbbPower.EditValue = "管理员";
			this.cbbPower.Location = new Point(76, 124);
			this.cbbPower.Margin = new Padding(3, 2, 3, 2);
			this.cbbPower.Name = "cbbPower";
			this.cbbPower.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbbPower.Properties.Items.AddRange(new object[] {
			"管理员",
			"普通用户"});
			this.cbbPower.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbbPower.Size = new Size(386, 24);
			this.cbbPower.StyleController = this.layoutControl1;
			this.cbbPower.TabIndex = 9;
			this.cbbPower.SelectedIndexChanged += new EventHandler(this.cbbPower_SelectedIndexChanged);
			// 
			// cbbStatus
			// 
			this.cbbStatus.EditValue = "有效";
			this.cbbStatus.Location = new Point(76, 160);
			this.cbbStatus.Margin = new Padding(3, 2, 3, 2);
			this.cbbStatus.Name = "cbbStatus";
			this.cbbStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbbStatus.Properties.Items.AddRange(new object[] {
			"有效",
			"失效"});
			this.cbbStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbbStatus.Size = new Size(386, 24);
			this.cbbStatus.StyleController = this.layoutControl1;
			this.cbbStatus.TabIndex = 8;
			this.cbbStatus.SelectedIndexChanged += new EventHandler(this.cbbStatus_SelectedIndexChanged);
			// 
			// txtConfPassword
			// 
			this.txtConfPassword.Location = new Point(76, 268);
			this.txtConfPassword.Margin = new Padding(3, 2, 3, 2);
			this.txtConfPassword.Name = "txtConfPassword";
			this.txtConfPassword.Properties.PasswordChar = '*';
			this.txtConfPassword.Size = new Size(386, 24);
			this.txtConfPassword.StyleController = this.layoutControl1;
			this.txtConfPassword.TabIndex = 7;
			// 
			// txtNewPassword
			// 
			this.txtNewPassword.Location = new Point(76, 232);
			this.txtNewPassword.Margin = new Padding(3, 2, 3, 2);
			this.txtNewPassword.Name = "txtNewPassword";
			this.txtNewPassword.Properties.PasswordChar = '*';
			this.txtNewPassword.Size = new Size(386, 24);
			this.txtNewPassword.StyleController = this.layoutControl1;
			this.txtNewPassword.TabIndex = 6;
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new Point(76, 196);
			this.txtUsername.Margin = new Padding(3, 2, 3, 2);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new Size(386, 24);
			this.txtUsername.StyleController = this.layoutControl1;
			this.txtUsername.TabIndex = 5;
			// 
			// lblTips
			// 
			this.lblTips.Appearance.ForeColor = Color.Red;
			this.lblTips.Appearance.Options.UseForeColor = true;
			this.lblTips.LineVisible = true;
			this.lblTips.Location = new Point(135, 21);
			this.lblTips.Margin = new Padding(3, 2, 3, 2);
			this.lblTips.Name = "lblTips";
			this.lblTips.Size = new Size(648, 32);
			this.lblTips.StyleController = this.layoutControl1;
			this.lblTips.TabIndex = 4;
			this.lblTips.Text = "只有拥有管理员权限才能进入到本界面，所以必须至少保留一个有效的管理员帐号";
			// 
			// chkIsOnlyShowOwn
			// 
			this.chkIsOnlyShowOwn.Location = new Point(524, 169);
			this.chkIsOnlyShowOwn.Name = "chkIsOnlyShowOwn";
			this.chkIsOnlyShowOwn.Properties.AllowHtmlDraw = DefaultBoolean.True;
			this.chkIsOnlyShowOwn.Properties.Caption = "<color=red>普通用户</color>只能<color=red>查看</color>自己创建的单据（不勾选表示可以看所有人创建的单据）";
			this.chkIsOnlyShowOwn.Size = new Size(616, 21);
			this.chkIsOnlyShowOwn.StyleController = this.layoutControl1;
			this.chkIsOnlyShowOwn.TabIndex = 17;
			this.chkIsOnlyShowOwn.CheckedChanged += new EventHandler(this.chkIsOnlyShowOwn_CheckedChanged);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
			this.layoutControlItem8,
			this.layoutControlItem9,
			this.layoutControlItem10,
			this.layoutControlItem11,
			this.layoutControlItem13,
			this.layoutControlItem12,
			this.layoutControlItem1,
			this.layoutControlGroup2,
			this.layoutControlGroup3});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new Size(1174, 514);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.lblMsg;
			this.layoutControlItem8.Location = new Point(0, 300);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new Size(1152, 25);
			this.layoutControlItem8.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			this.layoutControlItem8.Text = "提示";
			this.layoutControlItem8.TextSize = new Size(109, 17);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.btnAdd;
			this.layoutControlItem9.Location = new Point(372, 325);
			this.layoutControlItem9.MaxSize = new Size(124, 40);
			this.layoutControlItem9.MinSize = new Size(124, 40);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new Size(780, 40);
			this.layoutControlItem9.SizeConstraintsType = SizeConstraintsType.Custom;
			this.layoutControlItem9.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 10);
			this.layoutControlItem9.Text = "增加";
			this.layoutControlItem9.TextSize = new Size(0, 0);
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.btnModify;
			this.layoutControlItem10.Location = new Point(248, 325);
			this.layoutControlItem10.MaxSize = new Size(124, 40);
			this.layoutControlItem10.MinSize = new Size(124, 40);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new Size(124, 40);
			this.layoutControlItem10.SizeConstraintsType = SizeConstraintsType.Custom;
			this.layoutControlItem10.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 10);
			this.layoutControlItem10.Text = "修改";
			this.layoutControlItem10.TextSize = new Size(0, 0);
			this.layoutControlItem10.TextVisible = false;
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.btnClean;
			this.layoutControlItem11.Location = new Point(124, 325);
			this.layoutControlItem11.MaxSize = new Size(124, 40);
			this.layoutControlItem11.MinSize = new Size(124, 40);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new Size(124, 40);
			this.layoutControlItem11.SizeConstraintsType = SizeConstraintsType.Custom;
			this.layoutControlItem11.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 10);
			this.layoutControlItem11.Text = "取消";
			this.layoutControlItem11.TextSize = new Size(0, 0);
			this.layoutControlItem11.TextVisible = false;
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.dgv;
			this.layoutControlItem13.Location = new Point(0, 365);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new Size(1152, 131);
			this.layoutControlItem13.Text = "数据";
			this.layoutControlItem13.TextSize = new Size(0, 0);
			this.layoutControlItem13.TextVisible = false;
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.btnDelete;
			this.layoutControlItem12.Location = new Point(0, 325);
			this.layoutControlItem12.MaxSize = new Size(124, 40);
			this.layoutControlItem12.MinSize = new Size(124, 40);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new Size(124, 40);
			this.layoutControlItem12.SizeConstraintsType = SizeConstraintsType.Custom;
			this.layoutControlItem12.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 10);
			this.layoutControlItem12.Text = "删除";
			this.layoutControlItem12.TextSize = new Size(0, 0);
			this.layoutControlItem12.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.lblTips;
			this.layoutControlItem1.ImageOptions.Image = (Image)resources.GetObject("layoutControlItem1.ImageOptions.Image");
			this.layoutControlItem1.Location = new Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new Size(1152, 56);
			this.layoutControlItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
			this.layoutControlItem1.Text = "温馨提示";
			this.layoutControlItem1.TextSize = new Size(109, 32);
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CaptionImageOptions.Image = (Image)resources.GetObject("layoutControlGroup2.CaptionImageOptions.Image");
			this.layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] {
			this.itemPower,
			this.itemStatus,
			this.layoutControlItem2,
			this.layoutControlItem3,
			this.layoutControlItem4});
			this.layoutControlGroup2.Location = new Point(0, 56);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new Size(470, 244);
			this.layoutControlGroup2.Text = "用户管理";
			// 
			// itemPower
			// 
			this.itemPower.AppearanceItemCaption.ForeColor = Color.Red;
			this.itemPower.AppearanceItemCaption.Options.UseForeColor = true;
			this.itemPower.Control = this.cbbPower;
			this.itemPower.Location = new Point(0, 0);
			this.itemPower.Name = "itemPower";
			this.itemPower.Size = new Size(444, 36);
			this.itemPower.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			this.itemPower.Text = "权限";
			this.itemPower.TextAlignMode = TextAlignModeItem.AutoSize;
			this.itemPower.TextSize = new Size(36, 17);
			this.itemPower.TextToControlDistance = 10;
			// 
			// itemStatus
			// 
			this.itemStatus.AppearanceItemCaption.ForeColor = Color.Red;
			this.itemStatus.AppearanceItemCaption.Options.UseForeColor = true;
			this.itemStatus.Control = this.cbbStatus;
			this.itemStatus.Location = new Point(0, 36);
			this.itemStatus.Name = "itemStatus";
			this.itemStatus.Size = new Size(444, 36);
			this.itemStatus.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			this.itemStatus.Text = "状态";
			this.itemStatus.TextAlignMode = TextAlignModeItem.AutoSize;
			this.itemStatus.TextSize = new Size(36, 17);
			this.itemStatus.TextToControlDistance = 10;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.AppearanceItemCaption.ForeColor = Color.Blue;
			this.layoutControlItem2.AppearanceItemCaption.Options.UseForeColor = true;
			this.layoutControlItem2.Control = this.txtUsername;
			this.layoutControlItem2.Location = new Point(0, 72);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new Size(444, 36);
			this.layoutControlItem2.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			this.layoutControlItem2.Text = "帐号";
			this.layoutControlItem2.TextAlignMode = TextAlignModeItem.AutoSize;
			this.layoutControlItem2.TextSize = new Size(36, 17);
			this.layoutControlItem2.TextToControlDistance = 10;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.AppearanceItemCaption.ForeColor = Color.Blue;
			this.layoutControlItem3.AppearanceItemCaption.Options.UseForeColor = true;
			this.layoutControlItem3.Control = this.txtNewPassword;
			this.layoutControlItem3.CustomizationFormText = "密码";
			this.layoutControlItem3.Location = new Point(0, 108);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new Size(444, 36);
			this.layoutControlItem3.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			this.layoutControlItem3.Text = "密码";
			this.layoutControlItem3.TextAlignMode = TextAlignModeItem.AutoSize;
			this.layoutControlItem3.TextSize = new Size(36, 17);
			this.layoutControlItem3.TextToControlDistance = 10;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.AppearanceItemCaption.ForeColor = Color.Blue;
			this.layoutControlItem4.AppearanceItemCaption.Options.UseForeColor = true;
			this.layoutControlItem4.Control = this.txtConfPassword;
			this.layoutControlItem4.Location = new Point(0, 144);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new Size(444, 36);
			this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			this.layoutControlItem4.Text = "确认";
			this.layoutControlItem4.TextAlignMode = TextAlignModeItem.AutoSize;
			this.layoutControlItem4.TextSize = new Size(36, 17);
			this.layoutControlItem4.TextToControlDistance = 10;
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CaptionImageOptions.Image = (Image)resources.GetObject("layoutControlGroup3.CaptionImageOptions.Image");
			this.layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] {
			this.layoutControlItem5,
			this.layoutControlItem6,
			this.layoutControlItem7,
			this.layoutControlItem14});
			this.layoutControlGroup3.Location = new Point(470, 56);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Size = new Size(682, 244);
			this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 2, 2, 2);
			this.layoutControlGroup3.Text = "权限设置";
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.chkIsOnlyShowOwn;
			this.layoutControlItem5.Location = new Point(0, 41);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new Size(636, 41);
			this.layoutControlItem5.Spacing = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
			this.layoutControlItem5.Text = "普通用户只能查看自己创建的单据";
			this.layoutControlItem5.TextSize = new Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.chkIsCanEditIn30;
			this.layoutControlItem6.Location = new Point(0, 82);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new Size(636, 41);
			this.layoutControlItem6.Spacing = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
			this.layoutControlItem6.Text = "普通用户只能修改自己 30 分钟内创建的单据";
			this.layoutControlItem6.TextSize = new Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.chkIsCanDeleteIn30;
			this.layoutControlItem7.Location = new Point(0, 123);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new Size(636, 57);
			this.layoutControlItem7.Spacing = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
			this.layoutControlItem7.Text = "普通用户只能删除自己 30 分钟内创建的单据";
			this.layoutControlItem7.TextSize = new Size(0, 0);
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.checkEdit1;
			this.layoutControlItem14.Location = new Point(0, 0);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new Size(636, 41);
			this.layoutControlItem14.Spacing = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
			this.layoutControlItem14.Text = "管理员用户拥有全部权限！";
			this.layoutControlItem14.TextSize = new Size(0, 0);
			this.layoutControlItem14.TextVisible = false;
			// 
			// FrmUser
			// 
			this.AutoScaleDimensions = new SizeF(9F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1174, 514);
			this.Controls.Add(this.layoutControl1);
			this.Margin = new Padding(3, 2, 3, 2);
			this.Name = "FrmUser";
			this.Text = "用户管理";
			this.Load += new EventHandler(this.FrmUser_Load);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsCanDeleteIn30.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsCanEditIn30.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbbPower.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbbStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConfPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsOnlyShowOwn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPower)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			this.ResumeLayout(false);
		}

		private LayoutControl layoutControl1;
		private ComboBoxEdit cbbPower;
		private ComboBoxEdit cbbStatus;
		private TextEdit txtConfPassword;
		private TextEdit txtNewPassword;
		private TextEdit txtUsername;
		private LabelControl lblTips;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem3;
		private LayoutControlItem layoutControlItem4;
		private LayoutControlItem itemStatus;
		private LayoutControlItem itemPower;
		private SimpleButton btnClean;
		private SimpleButton btnModify;
		private SimpleButton btnAdd;
		private LabelControl lblMsg;
		private LayoutControlItem layoutControlItem8;
		private LayoutControlItem layoutControlItem9;
		private LayoutControlItem layoutControlItem10;
		private LayoutControlItem layoutControlItem11;
		private SimpleButton btnDelete;
		private LayoutControlItem layoutControlItem12;
		private DataGridView dgv;
		private LayoutControlItem layoutControlItem13;
		/// <summary>
		/// The cell lookups in BeginEdit and btnDelete_Click rely on these column names, such as
		/// Power and Status.
		/// </summary>
		private DataGridViewTextBoxColumn Id;
		private DataGridViewTextBoxColumn Password;
		private DataGridViewTextBoxColumn Username;
		private DataGridViewTextBoxColumn Power;
		private DataGridViewTextBoxColumn Status;
		private CheckEdit chkIsOnlyShowOwn;
		private LayoutControlGroup layoutControlGroup2;
		private LayoutControlGroup layoutControlGroup3;
		private LayoutControlItem layoutControlItem5;
		private CheckEdit chkIsCanDeleteIn30;
		private CheckEdit chkIsCanEditIn30;
		private LayoutControlItem layoutControlItem6;
		private LayoutControlItem layoutControlItem7;
		private CheckEdit checkEdit1;
		private LayoutControlItem layoutControlItem14;
		#endregion
	}
}
