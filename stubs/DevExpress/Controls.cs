// Stand-in for the DevExpress WinForms controls, written from this program's callers:
// the XtraEditors buttons, label, group box and picture box.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            ImageOptions.Changed = () => { Image = ImageOptions.Image; ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; };
            UseVisualStyleBackColor = true;
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        /// <summary>
        /// StyleController is only stored and never applied in this stub, unlike DevExpress, where
        /// an assigned style controller supplies the control's appearance.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
    }

    public delegate void ShowDropDownControlEventHandler(object sender, ShowDropDownControlEventArgs e);
    public class ShowDropDownControlEventArgs : EventArgs
    {
        public ShowDropDownControlEventArgs(IDXDropDownControl control) { DropDownControl = control; }
        public IDXDropDownControl DropDownControl { get; set; }
    }

    // The body raises Click; the arrow part raises ShowDropDownControl and then opens DropDownControl under the button.
    public class DropDownButton : SimpleButton
    {
        const int Arrow = 16;
        bool arrowDown;
        public IDXMenuManager MenuManager { get; set; }
        public IDXDropDownControl DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public event ShowDropDownControlEventHandler ShowDropDownControl;
        public void ShowDropDown()
        {
            ShowDropDownControl?.Invoke(this, new ShowDropDownControlEventArgs(DropDownControl));
            DropDownControl?.ShowPopup(PointToScreen(new Point(0, Height)));
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            arrowDown = e.Button == MouseButtons.Left && (ActAsDropDown || e.X >= Width - Arrow);
            base.OnMouseDown(e);
        }
        protected override void OnClick(EventArgs e)
        {
            if (arrowDown) { arrowDown = false; ShowDropDown(); return; }
            base.OnClick(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width - Arrow, cy = Height / 2;
            using (var pen = new Pen(SystemColors.ControlDark)) e.Graphics.DrawLine(pen, x, 4, x, Height - 5);
            e.Graphics.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray, new[] { new Point(x + 4, cy - 2), new Point(x + 12, cy - 2), new Point(x + 8, cy + 2) });
        }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode mode;
        public LabelControl()
        {
            UseMnemonic = false;
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// LineVisible is stored but never drawn in this stub, whereas DevExpress draws a
        /// horizontal line beside the label text when it is true.
        /// </summary>
        public bool LineVisible { get; set; }
        public bool AllowHtmlString { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        SuperToolTip superTip; ToolTip tip;
        public SuperToolTip SuperTip
        {
            get => superTip;
            set { superTip = value; if (tip == null) tip = new ToolTip(); tip.SetToolTip(this, value?.ToString()); }
        }
        public LabelAutoSizeMode AutoSizeMode
        {
            get => mode;
            set { mode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }
        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            var t = Appearance.TextOptions;
            TextAlign = t.HAlignment == HorzAlignment.Far ? ContentAlignment.TopRight : t.HAlignment == HorzAlignment.Center ? ContentAlignment.TopCenter : ContentAlignment.TopLeft;
        }
        // Vertical: the width stays, the height follows the wrapped text.
        void FitHeight()
        {
            if (mode != LabelAutoSizeMode.Vertical || Dock == DockStyle.Fill || Width <= 0) return;
            int h = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
            if (h != Height) Height = h;
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitHeight(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!AllowHtmlString || Text == null || !Text.Contains("<")) { base.OnPaint(e); return; }
            Html.Draw(e.Graphics, Text, Font, ForeColor, new Point(Padding.Left, Padding.Top));
        }
    }

    // A panel with a caption bar; children are laid out below the caption.
    public class GroupControl : Panel, System.ComponentModel.ISupportInitialize
    {
        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            CaptionImageOptions.Changed = UpdateCaption;
            AppearanceCaption.Changed += (s, e) => UpdateCaption();
            UpdateCaption();
        }
        public ImageOptions CaptionImageOptions { get; } = new ImageOptions();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ShowCaption { get; set; } = true;
        public IStyleController StyleController { get; set; }
        Font CaptionFont => AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null ? AppearanceCaption.Font : Font;
        int CaptionHeight => ShowCaption ? Math.Max(CaptionFont.Height + 8, (CaptionImageOptions.Image?.Height ?? 0) + 6) : 2;
        void UpdateCaption() { Padding = new Padding(2, CaptionHeight, 2, 2); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); UpdateCaption(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            int h = CaptionHeight;
            using (var b = new SolidBrush(ControlPaint.Light(SystemColors.Control))) g.FillRectangle(b, 1, 1, Width - 2, h - 1);
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            g.DrawLine(SystemPens.ControlDark, 0, h - 1, Width, h - 1);
            int x = 6;
            var img = CaptionImageOptions.Image;
            if (img != null) { g.DrawImage(img, x, (h - img.Height) / 2, img.Width, img.Height); x += img.Width + 4; }
            Color fore = AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor;
            TextRenderer.DrawText(g, Text, CaptionFont, new Rectangle(x, 0, Width - x, h), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, while DevExpress uses them to suspend
        /// updates until initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit() { SizeMode = PictureBoxSizeMode.Zoom; }
        /// <summary>
        /// EditValue keeps only Image values in this stub, so any other value, such as a byte
        /// array, leaves no image, whereas the DevExpress PictureEdit also loads an image from a
        /// byte array.
        /// </summary>
        public object EditValue { get => Image; set => Image = value as Image; }
    }
}
