// Stand-in for the DevExpress WinForms controls, written from this program's callers:
// XtraTabbedMdi. Each MDI child gets a tab page when it is first shown (so Pages follows Show() order),
// is shown maximized, and loses its page when it closes. ImageIndex is kept as given, images or not.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;

namespace DevExpress.XtraTabbedMdi
{
    public class XtraMdiTabPage
    {
        int imageIndex = -1;
        internal readonly TabPage Tab;
        internal XtraMdiTabPage(Form child) { MdiChild = child; Tab = new TabPage(child.Text) { Tag = this }; }
        public Form MdiChild { get; }
        public string Text { get => Tab.Text; set => Tab.Text = value; }
        internal Action Changed;
        DefaultBoolean showClose = DefaultBoolean.Default;
        public DefaultBoolean ShowCloseButton { get => showClose; set { showClose = value; Changed?.Invoke(); } }
        public object Tag { get; set; }
        public int ImageIndex
        {
            get => imageIndex;
            set { imageIndex = value; var l = Tab.Parent is TabControl tc ? tc.ImageList : null; Tab.ImageIndex = l != null && value < l.Images.Count ? value : -1; }
        }
    }

    public class XtraMdiTabPageCollection : ReadOnlyCollection<XtraMdiTabPage>
    {
        internal XtraMdiTabPageCollection() : base(new List<XtraMdiTabPage>()) { }
        internal void Add(XtraMdiTabPage p) => Items.Add(p);
        internal void Remove(XtraMdiTabPage p) => Items.Remove(p);
        public XtraMdiTabPage this[Form child] => this.FirstOrDefault(p => p.MdiChild == child);
    }

    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        Form parent;
        MdiClient client;
        Panel bar;
        TabControl tabs;
        Button close;
        object images;
        bool selecting;
        public XtraTabbedMdiManager() { }
        public XtraTabbedMdiManager(IContainer container) { container?.Add(this); }
        public XtraMdiTabPageCollection Pages { get; } = new XtraMdiTabPageCollection();
        /// <summary>
        /// FloatOnDrag and ClosePageButtonShowMode are only stored: pages cannot be dragged out to
        /// float, and a single close button at the right of the strip serves the selected page,
        /// wherever DevExpress would place its close buttons.
        /// </summary>
        public DefaultBoolean FloatOnDrag { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public event EventHandler SelectedPageChanged;
        public object Images
        {
            get => images;
            set
            {
                images = value;
                if (tabs == null) return;
                tabs.ImageList = (value as ImageCollection)?.ToImageList() ?? value as ImageList;
                foreach (var p in Pages) p.ImageIndex = p.ImageIndex;
            }
        }
        public Form MdiParent
        {
            get => parent;
            set
            {
                if (parent == value) return;
                if (parent != null) { parent.ControlAdded -= ParentControlAdded; parent.MdiChildActivate -= ChildActivated; bar?.Dispose(); bar = null; tabs = null; }
                parent = value;
                client = null;
                if (parent == null) return;
                parent.ControlAdded += ParentControlAdded;
                parent.MdiChildActivate += ChildActivated;
                foreach (var c in parent.Controls.OfType<MdiClient>()) Attach(c);
            }
        }
        public XtraMdiTabPage SelectedPage
        {
            get => tabs?.SelectedTab?.Tag as XtraMdiTabPage;
            set
            {
                if (value == null || tabs == null) return;
                selecting = true;
                try { tabs.SelectedTab = value.Tab; } finally { selecting = false; }
                value.MdiChild.Activate();
                UpdateClose();
            }
        }
        public void BeginInit() { }
        public void EndInit() { }

        void ParentControlAdded(object sender, ControlEventArgs e) { if (e.Control is MdiClient c) Attach(c); }
        void Attach(MdiClient c)
        {
            if (client == c) return;
            client = c;
            c.ControlAdded += (s, e) => { if (e.Control is Form f) Watch(f); };
            foreach (var f in c.Controls.OfType<Form>()) Watch(f);
            tabs = new TabControl { Dock = DockStyle.Fill, Padding = new Point(10, 4) };
            close = new Button { Dock = DockStyle.Right, Width = 24, Text = "×", FlatStyle = FlatStyle.Flat, TabStop = false };
            close.FlatAppearance.BorderSize = 0;
            close.Click += (s, e) => SelectedPage?.MdiChild.Close();
            bar = new Panel { Dock = DockStyle.Top, Height = tabs.Font.Height + 12, Visible = false };
            bar.Controls.Add(tabs);
            bar.Controls.Add(close);
            tabs.SelectedIndexChanged += (s, e) =>
            {
                if (!selecting && SelectedPage != null) SelectedPage.MdiChild.Activate();
                UpdateClose();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            };
            parent.Controls.Add(bar);
            parent.Controls.SetChildIndex(bar, 0);
            if (images != null) Images = images;
        }
        void Watch(Form f)
        {
            f.VisibleChanged += (s, e) => { if (f.Visible) AddPage(f); };
            f.FormClosed += (s, e) => RemovePage(f);
            f.TextChanged += (s, e) => { var p = Pages[f]; if (p != null) p.Text = f.Text; };
            if (f.Visible) AddPage(f);
        }
        void AddPage(Form f)
        {
            if (Pages[f] != null || tabs == null) return;
            var p = new XtraMdiTabPage(f) { Changed = UpdateClose };
            Pages.Add(p);
            tabs.TabPages.Add(p.Tab);
            bar.Visible = true;
            f.FormBorderStyle = FormBorderStyle.None;
            f.Dock = DockStyle.Fill;
            SelectedPage = p;
        }
        void RemovePage(Form f)
        {
            var p = Pages[f];
            if (p == null) return;
            Pages.Remove(p);
            tabs.TabPages.Remove(p.Tab);
            bar.Visible = Pages.Count > 0;
            UpdateClose();
        }
        void ChildActivated(object sender, EventArgs e)
        {
            var p = parent?.ActiveMdiChild == null ? null : Pages[parent.ActiveMdiChild];
            if (p != null && tabs.SelectedTab != p.Tab) { selecting = true; try { tabs.SelectedTab = p.Tab; } finally { selecting = false; } }
        }
        void UpdateClose()
        {
            if (close != null) close.Visible = SelectedPage != null && SelectedPage.ShowCloseButton != DefaultBoolean.False;
        }
    }
}
