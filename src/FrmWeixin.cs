/*
 * Fixed-size dialog showing a QR-code image from its resources with a caption. Its texts pass
 * through ReceiptHelper.InitTranslate on load, and KeyPreview lets Escape close it whichever
 * control has focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Avatar
{
	/// <summary>
	/// 微信公众号
	/// </summary>
	public class FrmWeixin : XtraForm
	{
		public FrmWeixin()
		{
			InitializeComponent();
		}

		private void FrmWeixin_Load(object sender, EventArgs e)
		{
			ReceiptHelper.InitTranslate(this);
		}

		/// <summary>
		/// 按下ESC关闭
		/// </summary>
		private void FrmWeixin_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				Close();
		}

		#region Designer
		private PictureBox picQRCode;
		private LabelControl lblCaption;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWeixin));
			this.picQRCode = new PictureBox();
			this.lblCaption = new LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.picQRCode)).BeginInit();
			this.SuspendLayout();
			this.picQRCode.Image = (Image)resources.GetObject("picQRCode.Image");
			this.picQRCode.Location = new Point(40, 20);
			this.picQRCode.Name = "picQRCode";
			this.picQRCode.Size = new Size(220, 220);
			this.picQRCode.SizeMode = PictureBoxSizeMode.StretchImage;
			this.picQRCode.TabStop = false;
			this.lblCaption.Location = new Point(40, 252);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Text = "微信扫一扫，关注公众号";
			this.ClientSize = new Size(300, 290);
			this.Controls.Add(this.picQRCode);
			this.Controls.Add(this.lblCaption);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmWeixin";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "微信公众号";
			this.KeyDown += new KeyEventHandler(this.FrmWeixin_KeyDown);
			this.Load += new EventHandler(this.FrmWeixin_Load);
			((System.ComponentModel.ISupportInitialize)(this.picQRCode)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
