// Stand-in for the DevExpress WinForms controls, written from this program's callers:
// XtraLayout. Hosted controls keep the positions the designer gives them; the layout control draws each
// item's caption to the left of its control and a captioned frame around each bordered group.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public class Padding
    {
        public Padding() { }
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get => Left == Right && Left == Top && Left == Bottom ? Left : -1; set => Left = Right = Top = Bottom = value; }
    }
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum Locations { Default, Top, Left, Bottom, Right }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AlignInGroups, AlignInLayoutControl, AutoSize, CustomSize }

    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }
    public class BaseLayoutItemOptionsToolTip
    {
        internal Action Changed;
        string tip;
        public string ToolTip { get => tip; set { tip = value; Changed?.Invoke(); } }
        public string ToolTipTitle { get; set; }
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = ""; bool textVisible = true; LayoutVisibility visibility;
        internal LayoutControlGroup parent;
        internal LayoutControl ownerControl;
        protected BaseLayoutItem()
        {
            AppearanceItemCaption.Changed += (s, e) => Changed();
            OptionsToolTip.Changed = Changed;
            ImageOptions.Changed = Changed;
        }
        public LayoutControl Owner => ownerControl ?? parent?.Owner;
        public LayoutControlGroup Parent => parent;
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get => text; set { text = value ?? ""; Changed(); } }
        public bool TextVisible { get => textVisible; set { textVisible = value; Changed(); } }
        public Size TextSize { get; set; }
        /// <summary>
        /// The stub stores TextLocation but never reads it, so captions are always drawn to the
        /// left of the control. DevExpress instead places the caption above, below or to the right
        /// when this property is set that way.
        /// </summary>
        public Locations TextLocation { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int Width => Size.Width;
        public int Height => Size.Height;
        /// <summary>
        /// Padding and Spacing are only stored here, and drawing uses the control bounds alone. In
        /// DevExpress, these values are applied as margins inside and around the item.
        /// </summary>
        public Utils.Padding Padding { get; set; } = new Utils.Padding(5);
        public Utils.Padding Spacing { get; set; } = new Utils.Padding(0);
        public string CustomizationFormText { get; set; }
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Owner?.ShowControls(this); Changed(); } }
        public bool Visible => visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization && (parent == null || parent.Visible);
        public BaseLayoutItemOptionsToolTip OptionsToolTip { get; } = new BaseLayoutItemOptionsToolTip();
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        protected void Changed() => Owner?.ItemChanged(this);
        public void BeginInit() { }
        public void EndInit() => Changed();
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public Control Control { get => control; set { control = value; Changed(); } }
        /// <summary>
        /// ControlAlignment is ignored by this stub. DevExpress uses it to position the control
        /// within an item that is larger than the control.
        /// </summary>
        public ContentAlignment ControlAlignment { get; set; }
        /// <summary>
        /// MinSize, MaxSize and SizeConstraintsType are only stored here, and this stub never
        /// resizes a control. In DevExpress, they limit the size the layout gives the item.
        /// </summary>
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        internal void RaiseClick(bool twice) { if (twice) DoubleClick?.Invoke(this, EventArgs.Empty); else Click?.Invoke(this, EventArgs.Empty); }
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        readonly LayoutControlGroup owner;
        internal LayoutGroupItemCollection(LayoutControlGroup owner) { this.owner = owner; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item) { base.InsertItem(index, item); item.parent = owner; owner.Owner?.ItemChanged(item); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        bool borders = true;
        public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); CaptionImageOptions.Changed = Changed; }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get => borders; set { borders = value; Changed(); } }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public ImageOptions CaptionImageOptions { get; } = new ImageOptions();
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text, Control = control };
            Items.Add(item);
            return item;
        }
        internal IEnumerable<BaseLayoutItem> Flatten()
        {
            yield return this;
            foreach (var i in Items)
                if (i is LayoutControlGroup g) foreach (var x in g.Flatten()) yield return x;
                else yield return i;
        }
    }

    public class ReadOnlyItemCollection : ReadOnlyCollection<BaseLayoutItem>
    {
        internal ReadOnlyItemCollection(IList<BaseLayoutItem> items) : base(items) { }
    }

    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        LayoutControlGroup root;
        readonly ToolTip tip = new ToolTip();
        BaseLayoutItem hover;
        SizeF scale = new SizeF(1, 1);
        public LayoutControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
        public LayoutControlGroup Root
        {
            get => root;
            set { if (root != null) root.ownerControl = null; root = value; if (value != null) value.ownerControl = this; Invalidate(); }
        }
        // Every item of the tree, groups and Root included.
        public ReadOnlyItemCollection Items => new ReadOnlyItemCollection(root?.Flatten().ToList() ?? new List<BaseLayoutItem>());
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        /// <summary>
        /// AllowCustomization is only stored in this stub, so users can never open customization at
        /// runtime. In DevExpress, setting it to true lets end users customize the layout.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public void BeginInit() { }
        public void EndInit() { foreach (var i in Items) ItemChanged(i); }
        /// <summary>
        /// BeginUpdate does nothing in this stub, so every change in between still invalidates the
        /// control at once. In DevExpress, BeginUpdate holds back layout updates until the matching
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() => Invalidate();

        internal void ItemChanged(BaseLayoutItem item)
        {
            if (item is LayoutControlGroup g) { foreach (var i in g.Items) ItemChanged(i); }
            else if (item is LayoutControlItem li && li.Control != null)
            {
                string t = li.OptionsToolTip.ToolTip;
                if (t != null) { tip.SetToolTip(li.Control, t); foreach (Control c in li.Control.Controls) tip.SetToolTip(c, t); }
            }
            Invalidate();
        }
        internal void ShowControls(BaseLayoutItem item)
        {
            if (item is LayoutControlGroup g) foreach (var i in g.Items) ShowControls(i);
            else if (item is LayoutControlItem li && li.Control != null) li.Control.Visible = li.Visible;
        }
        // Form scaling moves the controls; the designer's caption widths are scaled alike.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            scale = new SizeF(scale.Width * factor.Width, scale.Height * factor.Height);
            base.ScaleControl(factor, specified);
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.LocationChanged += (s, a) => Invalidate();
            e.Control.SizeChanged += (s, a) => Invalidate();
            e.Control.VisibleChanged += (s, a) => Invalidate();
        }

        IEnumerable<LayoutControlItem> VisibleItems() => Items.OfType<LayoutControlItem>().Where(i => i.Visible && i.Control != null && i.Control.Visible);
        bool HasCaption(LayoutControlItem i) => i.TextVisible && (i.Text != "" || i.ImageOptions.Image != null);
        Font CaptionFont(BaseLayoutItem i) => i.AppearanceItemCaption.Options.UseFont && i.AppearanceItemCaption.Font != null ? i.AppearanceItemCaption.Font : Font;

        Rectangle CaptionRect(LayoutControlItem i)
        {
            var cb = i.Control.Bounds;
            if (!HasCaption(i)) return new Rectangle(cb.Left, cb.Top, 0, cb.Height);
            var img = i.ImageOptions.Image;
            int w = TextRenderer.MeasureText(i.Text, CaptionFont(i)).Width + (img != null ? img.Width + 4 : 0);
            w = Math.Max(w, (int)(i.TextSize.Width * scale.Width));
            int d = (int)(i.TextToControlDistance * scale.Width);
            return new Rectangle(cb.Left - d - w, cb.Top, w, cb.Height);
        }
        Rectangle ItemRect(BaseLayoutItem item)
        {
            if (item is LayoutControlItem li) return li.Visible && li.Control != null && li.Control.Visible ? Rectangle.Union(CaptionRect(li), li.Control.Bounds) : Rectangle.Empty;
            var g = (LayoutControlGroup)item;
            var r = g.Items.Select(ItemRect).Where(x => !x.IsEmpty).DefaultIfEmpty().Aggregate(Rectangle.Union);
            if (r.IsEmpty || !g.GroupBordersVisible) return r;
            r.Inflate(6, 6);
            int h = GroupCaptionHeight(g);
            return new Rectangle(r.X, r.Y - h, r.Width, r.Height + h);
        }
        int GroupCaptionHeight(LayoutControlGroup g) => g.TextVisible ? Math.Max(CaptionFont(g).Height + 8, (g.CaptionImageOptions.Image?.Height ?? 0) + 6) : 0;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var gr = e.Graphics;
            foreach (var g in Items.OfType<LayoutControlGroup>().Where(g => g.Visible && g.GroupBordersVisible))
            {
                var r = ItemRect(g);
                if (r.IsEmpty) continue;
                int h = GroupCaptionHeight(g);
                if (h > 0)
                {
                    using (var b = new SolidBrush(ControlPaint.Light(SystemColors.Control))) gr.FillRectangle(b, r.X, r.Y, r.Width, h);
                    gr.DrawLine(SystemPens.ControlDark, r.X, r.Y + h, r.Right, r.Y + h);
                    int x = r.X + 6;
                    var img = g.CaptionImageOptions.Image;
                    if (img != null) { gr.DrawImage(img, x, r.Y + (h - img.Height) / 2, img.Width, img.Height); x += img.Width + 4; }
                    Color fore = g.AppearanceItemCaption.Options.UseForeColor ? g.AppearanceItemCaption.ForeColor : ForeColor;
                    TextRenderer.DrawText(gr, g.Text, CaptionFont(g), new Rectangle(x, r.Y, r.Right - x, h), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                }
                gr.DrawRectangle(SystemPens.ControlDark, r);
            }
            foreach (var i in VisibleItems().Where(HasCaption))
            {
                var r = CaptionRect(i);
                int x = r.X;
                var img = i.ImageOptions.Image;
                if (img != null) { gr.DrawImage(img, x, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height); x += img.Width + 4; }
                Color fore = !Enabled ? SystemColors.GrayText : i.AppearanceItemCaption.Options.UseForeColor ? i.AppearanceItemCaption.ForeColor : ForeColor;
                TextRenderer.DrawText(gr, i.Text, CaptionFont(i), new Rectangle(x, r.Y, r.Right - x + 40, r.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
        }

        LayoutControlItem HitItem(Point p) => VisibleItems().FirstOrDefault(i => { var r = ItemRect(i); r.Inflate(3, 3); return r.Contains(p); });
        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); HitItem(e.Location)?.RaiseClick(false); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); HitItem(e.Location)?.RaiseClick(true); }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var i = HitItem(e.Location);
            if (i == hover) return;
            hover = i;
            tip.SetToolTip(this, i?.OptionsToolTip.ToolTip ?? "");
        }
    }
}
