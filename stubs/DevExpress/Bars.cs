// Stand-in for the DevExpress WinForms controls, written from this program's callers:
// XtraBars. A BarManager renders its main menu as a MenuStrip and its status bar as a StatusStrip inside the
// BarDockControls; a PopupMenu is a ContextMenuStrip built from its links each time it is shown.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class BarItemLink
    {
        public BarItemLink(BarItem item, bool beginGroup = false) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption => Item.Caption;
    }
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        public BarItemLink Add(BarItem item) { var l = new BarItemLink(item); Add(l); return l; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }
    // The designer's links become real links at once.
    public class LinksInfo : List<LinkPersistInfo>
    {
        readonly BarItemLinkCollection target;
        internal LinksInfo(BarItemLinkCollection target) { this.target = target; }
        public new void AddRange(IEnumerable<LinkPersistInfo> infos) { foreach (var i in infos) Add(i); }
        public new void Add(LinkPersistInfo info) { base.Add(info); target.Add(new BarItemLink(info.Item, info.BeginGroup)); }
    }

    public abstract class BarItem : Component
    {
        string caption = ""; bool enabled = true; BarItemVisibility visibility;
        readonly List<(ToolStripItem view, bool inMenu)> views = new List<(ToolStripItem, bool)>();
        protected BarItem()
        {
            ItemAppearance.Normal.Changed += (s, e) => Refresh();
            ItemInMenuAppearance.Normal.Changed += (s, e) => Refresh();
            ImageOptions.Changed = Refresh;
        }
        public BarManager Manager { get; internal set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public int Id { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public string AccessibleName { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public BarItemAppearances ItemInMenuAppearance { get; } = new BarItemAppearances();
        public string Caption { get => caption; set { caption = value ?? ""; Refresh(); } }
        public bool Enabled { get => enabled; set { enabled = value; Refresh(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Refresh(); } }
        internal bool Shown => visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() => Click(null);
        internal virtual void Click(BarItemLink link)
        {
            if (!enabled) return;
            ItemClick?.Invoke((object)Manager ?? this, new ItemClickEventArgs(this, link));
        }

        // A rendered view stays in step with Caption, Enabled, Visibility, check state and colours.
        internal ToolStripItem View(ToolStripItem v, bool inMenu, BarItemLink link)
        {
            if (!(this is BarHeaderItem) && !(v is ToolStripSeparator)) v.Click += (s, e) => Click(link);
            views.Add((v, inMenu));
            Apply(v, inMenu);
            return v;
        }
        protected void Refresh()
        {
            views.RemoveAll(x => x.view.IsDisposed);
            foreach (var (v, m) in views) Apply(v, m);
        }
        void Apply(ToolStripItem v, bool inMenu)
        {
            v.Text = Html.Strip(caption).Replace("&", "&&");
            v.Enabled = enabled;
            v.Visible = Shown;
            v.Image = ImageOptions.Image;
            var a = (inMenu ? ItemInMenuAppearance : ItemAppearance).Normal;
            v.ForeColor = a.Options.UseForeColor ? a.ForeColor : inMenu ? SystemColors.MenuText : SystemColors.ControlText;
            if (a.Options.UseFont && a.Font != null) v.Font = a.Font;
            v.ToolTipText = SuperTip?.ToString() ?? Hint;
            if (v is ToolStripMenuItem mi && this is BarCheckItem c) mi.Checked = c.Checked;
        }
    }

    public class BarButtonItem : BarItem
    {
        public bool ActAsDropDown { get; set; }
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        internal override void Click(BarItemLink link)
        {
            if (DropDownControl != null && ActAsDropDown) return;
            base.Click(link);
        }
    }
    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public bool AutoSize { get; set; } = true;
    }
    public class BarHeaderItem : BarItem { }
    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; Refresh(); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        public event ItemClickEventHandler CheckedChanged;
        // A click toggles the check mark before ItemClick is raised.
        internal override void Click(BarItemLink link)
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.Click(link);
        }
    }
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLink AddItem(BarItem item) { Manager?.Items.AddIfMissing(item); return ItemLinks.Add(item); }
    }

    public class BarItems : Collection<BarItem>
    {
        readonly BarManager owner;
        internal BarItems(BarManager owner) { this.owner = owner; }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        internal void AddIfMissing(BarItem item) { if (!Contains(item)) Add(item); }
        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
        protected override void InsertItem(int index, BarItem item) { base.InsertItem(index, item); item.Manager = owner; }
    }
    public class Bars : Collection<Bar>
    {
        readonly BarManager owner;
        internal Bars(BarManager owner) { this.owner = owner; }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        protected override void InsertItem(int index, Bar bar) { base.InsertItem(index, bar); bar.Manager = owner; }
    }
    public class BarDockControls : Collection<BarDockControl>
    {
        readonly BarManager owner;
        internal BarDockControls(BarManager owner) { this.owner = owner; }
        protected override void InsertItem(int index, BarDockControl c) { base.InsertItem(index, c); c.Manager = owner; }
    }

    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawBorder { get; set; } = true;
        public bool AllowRename { get; set; }
        public bool DisableCustomization { get; set; }
    }

    public class Bar : Component
    {
        public Bar() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public bool Visible { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLink AddItem(BarItem item) { Manager?.Items.AddIfMissing(item); return ItemLinks.Add(item); }
    }

    // Sized to the bars it holds, whatever size the designer (or form scaling) gives it.
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            int content = Controls.Cast<Control>().Sum(c => Dock == DockStyle.Left || Dock == DockStyle.Right ? c.Width : c.Height);
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) height = content;
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right) width = content;
            base.SetBoundsCore(x, y, width, height, specified);
        }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); e.Control.SizeChanged += (s, a) => Height = Height; Height = Height; }
    }

    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        int init;
        bool built;
        public BarManager() { Items = new BarItems(this); Bars = new Bars(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Control Form { get; set; }
        public BarItems Items { get; }
        public Bars Bars { get; }
        public BarDockControls DockControls { get; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public void BeginInit() => init++;
        public void EndInit() { if (--init <= 0) { init = 0; ForceInitialize(); } }

        // Renders each bar into the dock control on its side (or straight onto the form).
        public void ForceInitialize()
        {
            if (built || Form == null) return;
            // This stub renders only once: bars or links added afterwards never reach the strips,
            // and only submenus are rebuilt when they open. DevExpress shows links added to a bar
            // at runtime.
            built = true;
            var bars = Bars.ToList();
            foreach (var b in new[] { MainMenu, StatusBar }) if (b != null && !bars.Contains(b)) bars.Add(b);
            foreach (var bar in bars.Where(b => b.Visible))
            {
                bool bottom = bar == StatusBar || bar.DockStyle == BarDockStyle.Bottom;
                ToolStrip strip = bottom ? new StatusStrip { SizingGrip = false } : bar == MainMenu ? new MenuStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                if (bar.OptionsBar.MultiLine && !bottom) strip.LayoutStyle = ToolStripLayoutStyle.Flow;
                strip.Name = bar.BarName;
                strip.Dock = bottom ? DockStyle.Bottom : DockStyle.Top;
                strip.ShowItemToolTips = true;
                foreach (var link in bar.ItemLinks)
                {
                    if (link.BeginGroup && strip.Items.Count > 0 && !bottom) strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(bottom ? StatusView(link) : MenuView(link, false));
                }
                var dock = DockControls.FirstOrDefault(d => d.Dock == strip.Dock);
                (dock ?? Form).Controls.Add(strip);
            }
        }

        static ToolStripItem StatusView(BarItemLink link)
        {
            var v = new ToolStripStatusLabel { BorderSides = ToolStripStatusLabelBorderSides.Right, BorderStyle = Border3DStyle.Etched };
            if (link.Item is BarButtonItem) v.IsLink = false;
            return link.Item.View(v, false, link);
        }

        // A menu entry; items with a drop-down menu or sub-links get a submenu refilled each time it opens.
        internal static ToolStripItem MenuView(BarItemLink link, bool inMenu)
        {
            var item = link.Item;
            if (item is BarHeaderItem)
            {
                var h = new ToolStripLabel { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold), BackColor = SystemColors.ControlLight, Margin = new Padding(0, 1, 0, 1) };
                return item.View(h, inMenu, link);
            }
            var mi = new ToolStripMenuItem();
            BarItemLinkCollection sub = item is BarSubItem si ? si.ItemLinks : (item as BarButtonItem)?.DropDownControl?.ItemLinks;
            if (sub != null)
            {
                var pm = (item as BarButtonItem)?.DropDownControl;
                FillMenu(mi.DropDownItems, sub, pm);
                mi.DropDownOpening += (s, e) => FillMenu(mi.DropDownItems, sub, pm);
            }
            return item.View(mi, inMenu, link);
        }

        internal static void FillMenu(ToolStripItemCollection target, BarItemLinkCollection links, PopupMenu pm)
        {
            foreach (ToolStripItem old in target.Cast<ToolStripItem>().ToList()) { target.Remove(old); old.Dispose(); }
            if (pm != null && pm.ShowCaption && !string.IsNullOrEmpty(pm.MenuCaption))
                target.Add(new ToolStripLabel(pm.MenuCaption) { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold), BackColor = SystemColors.ControlLight });
            foreach (var link in links.Where(l => l.Visible && l.Item.Shown))
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(MenuView(link, true));
            }
        }
    }

    public class PopupMenu : Component, ISupportInitialize, IDXDropDownControl
    {
        BarManager manager;
        ContextMenuStrip menu;
        public PopupMenu() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }
        public BarManager Manager { get => manager; set => manager = value; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public int MinWidth { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; }
        public bool Visible => menu != null && menu.Visible;
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        // The item joins the menu's manager too, as the callers expect.
        public BarItemLink AddItem(BarItem item)
        {
            manager?.Items.AddIfMissing(item);
            return ItemLinks.Add(item);
        }
        public void AddItems(BarItem[] items) { foreach (var i in items) AddItem(i); }
        public void ClearLinks() => ItemLinks.Clear();
        public void RemoveLink(BarItemLink link) => ItemLinks.Remove(link);
        public void BeginInit() { }
        public void EndInit() { }
        // Shown at a screen point; captions, visibility and check marks are read now.
        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            HidePopup();
            menu?.Dispose();
            menu = new ContextMenuStrip { ShowItemToolTips = true, ShowCheckMargin = ItemLinks.Any(l => l.Item is BarCheckItem), MinimumSize = new Size(MinWidth, 0) };
            BarManager.FillMenu(menu.Items, ItemLinks, this);
            menu.Closed += (s, a) => CloseUp?.Invoke(this, EventArgs.Empty);
            menu.Show(screenPoint);
            Popup?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// The manager argument is ignored in this stub, whereas DevExpress uses the given
        /// BarManager for the popup.
        /// </summary>
        public void ShowPopup(BarManager manager, Point screenPoint) => ShowPopup(screenPoint);
        public void HidePopup() { if (menu != null && menu.Visible) menu.Close(); }
    }
}
