// Stand-in for the DevExpress WinForms controls, written from this program's callers:
// DevExpress.Utils (enums, appearance and format holders, images, tooltips), LookAndFeel and XtraTab enums.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, NoWrap, Wrap }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class AppearanceOptions
    {
        internal Action Changed;
        bool f, fc, bc, to, brd, img;
        bool Set(ref bool field, bool v) { if (field != v) { field = v; Changed?.Invoke(); } return v; }
        public bool UseFont { get => f; set => Set(ref f, value); }
        public bool UseForeColor { get => fc; set => Set(ref fc, value); }
        public bool UseBackColor { get => bc; set => Set(ref bc, value); }
        public bool UseTextOptions { get => to; set => Set(ref to, value); }
        public bool UseBorderColor { get => brd; set => Set(ref brd, value); }
        public bool UseImage { get => img; set => Set(ref img, value); }
    }

    public class TextOptions
    {
        internal Action Changed;
        HorzAlignment h; VertAlignment v; WordWrap w;
        public HorzAlignment HAlignment { get => h; set { h = value; Changed?.Invoke(); } }
        public VertAlignment VAlignment { get => v; set { v = value; Changed?.Invoke(); } }
        public WordWrap WordWrap { get => w; set { w = value; Changed?.Invoke(); } }
        public HorizontalAlignment ToHorizontal() => h == HorzAlignment.Far ? HorizontalAlignment.Right : h == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
    }

    // Setting a colour or font also sets its Use* flag, as the designer code expects either way.
    public class AppearanceObject
    {
        Font font; Color fore = Color.Empty, back = Color.Empty, border = Color.Empty;
        public event EventHandler Changed;
        public AppearanceObject()
        {
            Options = new AppearanceOptions { Changed = OnChanged };
            TextOptions = new TextOptions { Changed = OnChanged };
        }
        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }
        public Font Font { get => font; set { font = value; Options.UseFont = value != null; OnChanged(); } }
        public Color ForeColor { get => fore; set { fore = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get => back; set { back = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BorderColor { get => border; set { border = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get; set; }
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public void Assign(AppearanceObject a)
        {
            // Only the font, the three colours, the UseFont, UseForeColor and UseBackColor flags,
            // HAlignment and WordWrap are copied; UseBorderColor, UseTextOptions, UseImage,
            // VAlignment and BackColor2 keep their old values, whereas DevExpress's Assign copies
            // every setting.
            font = a.font; fore = a.fore; back = a.back; border = a.border;
            Options.UseFont = a.Options.UseFont; Options.UseForeColor = a.Options.UseForeColor; Options.UseBackColor = a.Options.UseBackColor;
            TextOptions.HAlignment = a.TextOptions.HAlignment; TextOptions.WordWrap = a.TextOptions.WordWrap;
        }
        // Copies the used values onto a plain control.
        public void ApplyTo(Control c)
        {
            if (Options.UseFont && font != null) c.Font = font;
            if (Options.UseForeColor && !fore.IsEmpty) c.ForeColor = fore;
            if (Options.UseBackColor && !back.IsEmpty) c.BackColor = back;
            if (c is TextBox tb && TextOptions.HAlignment != HorzAlignment.Default) tb.TextAlign = TextOptions.ToHorizontal();
        }
    }

    public class FormatInfo
    {
        internal Action Changed;
        string fs = ""; FormatType ft;
        public string FormatString { get => fs; set { fs = value ?? ""; Changed?.Invoke(); } }
        public FormatType FormatType { get => ft; set { ft = value; Changed?.Invoke(); } }
        /// <summary>
        /// FormatType is ignored here: a non-empty FormatString is applied even when FormatType is
        /// None, which in DevExpress leaves the value unformatted; for example, 3.5 with "N2" gives
        /// 3.50 here under the current culture.
        /// </summary>
        public string GetDisplayText(object v)
        {
            if (v == null || v is DBNull) return "";
            if (string.IsNullOrEmpty(FormatString) || !(v is IFormattable)) return Convert.ToString(v);
            try { return FormatString.Contains("{") ? string.Format(FormatString, v) : ((IFormattable)v).ToString(FormatString, null); }
            catch (FormatException) { return Convert.ToString(v); }
        }
    }

    public class ImageOptions
    {
        internal Action Changed;
        Image image;
        public Image Image { get => image; set { image = value; Changed?.Invoke(); } }
        public Image LargeImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Images { get; set; }
    }

    // The images of an ImageCollection. Keys may be named past the last image (the stream may give none).
    public class ImageCollectionItems : List<Image>
    {
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();
        public void SetKeyName(int index, string name) => keys[index] = name;
        public string GetKeyName(int index) => keys.TryGetValue(index, out var k) ? k : "";
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        ImageCollectionStreamer stream;
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionItems Images { get; } = new ImageCollectionItems();
        public ImageCollectionStreamer ImageStream
        {
            get => stream;
            set { stream = value; Images.Clear(); if (value != null) Images.AddRange(value.Images); }
        }
        public void AddImage(Image image) => Images.Add(image);
        public void BeginInit() { }
        public void EndInit() { }
        internal ImageList ToImageList()
        {
            var list = new ImageList { ImageSize = ImageSize, ColorDepth = ColorDepth.Depth32Bit };
            foreach (var i in Images) list.Images.Add(i);
            return list;
        }
    }

    // Created from a resource stream (a ResXFileRef to an image file): a strip of square images is split
    // into its frames; anything unreadable gives no images.
    public class ImageCollectionStreamer
    {
        public List<Image> Images { get; } = new List<Image>();
        public ImageCollectionStreamer() { }
        public ImageCollectionStreamer(Stream stream)
        {
            try
            {
                var strip = new Bitmap(stream);
                int h = strip.Height, n = h > 0 && strip.Width % h == 0 ? strip.Width / h : 1;
                if (n <= 1) { Images.Add(strip); return; }
                for (int i = 0; i < n; i++) Images.Add(strip.Clone(new Rectangle(i * h, 0, h, h), strip.PixelFormat));
            }
            catch (ArgumentException) { }
        }
    }

    public abstract class BaseToolTipItem { public string Text { get; set; } }
    public class ToolTipItem : BaseToolTipItem { public int LeftIndent { get; set; } }
    public class ToolTipTitleItem : BaseToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }
    public class ToolTipItemCollection : List<BaseToolTipItem> { }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;
        public override string ToString() => string.Join("\n", Items.ConvertAll(i => Html.Strip(i.Text)));
    }

    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout => new OptionsLayoutBase();
    }

    // The little HTML the program puts in captions: <color=red>..</color>, <b>..</b>.
    public static class Html
    {
        public static string Strip(string s) => s == null ? null : Regex.Replace(s, "<[^>]*>", "");
        public struct Run { public string Text; public Color Color; public bool Bold; }
        public static List<Run> Parse(string s, Color fore)
        {
            var runs = new List<Run>();
            var colors = new Stack<Color>(); bool bold = false;
            foreach (Match m in Regex.Matches(s ?? "", "<(/?)([a-z]+)(?:=([^>]*))?>|[^<]+|<", RegexOptions.IgnoreCase))
            {
                if (!m.Groups[2].Success) { runs.Add(new Run { Text = m.Value, Color = colors.Count > 0 ? colors.Peek() : fore, Bold = bold }); continue; }
                // Only b and color take effect; any other tag, such as i, u, size or br, is
                // dropped and its text is drawn plain ("<i>x</i>" gives the single run "x"), while
                // DevExpress HTML formatting renders those tags as well.
                string tag = m.Groups[2].Value.ToLowerInvariant(); bool close = m.Groups[1].Value == "/";
                if (tag == "b") bold = !close;
                else if (tag == "color")
                {
                    if (close) { if (colors.Count > 0) colors.Pop(); }
                    else { Color c = Color.FromName(m.Groups[3].Value.Trim()); if (!c.IsKnownColor) try { c = ColorTranslator.FromHtml(m.Groups[3].Value.Trim()); } catch (Exception) { c = fore; } colors.Push(c); }
                }
            }
            return runs;
        }
        public static void Draw(Graphics g, string s, Font font, Color fore, Point at)
        {
            int x = at.X;
            foreach (var r in Parse(s, fore))
            {
                using (var f = r.Bold ? new Font(font, FontStyle.Bold) : null)
                {
                    var ft = f ?? font;
                    TextRenderer.DrawText(g, r.Text, ft, new Point(x, at.Y), r.Color, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
                    x += TextRenderer.MeasureText(g, r.Text, ft, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix).Width;
                }
            }
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager { }
    public interface IDXDropDownControl { void ShowPopup(System.Drawing.Point p); }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "DevExpress Style";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        /// <summary>
        /// Only records the name; no control's look changes, whereas DevExpress applies the skin to
        /// every control that uses the default look and feel.
        /// </summary>
        public void SetSkinStyle(string skinName) => SkinName = skinName;
    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader, InActiveTabPageAndTabControlHeader, InActiveTabPageHeaderAndOnMouseHover, InTabControlHeader }
}
