// Stand-in for the FastReport report engine (class Report), written from this program's callers:
// loads an FRX template, takes the data set's tables as data sources, lays the bands out into pages,
// previews them, prints them on the default printer and opens a plain editor of the template.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using FastReport.Data;

namespace FastReport
{
    /// <summary>
    /// Runs the loaded template against the registered tables and prints through System.Drawing.
    /// Unlike FastReport, it evaluates no expression other than [Source.Column], and Prepare always
    /// returns true.
    /// </summary>
    public class PrintSettings
    {
        public int Copies { get; set; } = 1;
        public bool ShowDialog { get; set; } = true;
    }

    public class Report : Base
    {
        string frx = "<Report/>";
        List<Base> pages = new List<Base>();
        readonly Dictionary<string, DataSourceBase> sources = new Dictionary<string, DataSourceBase>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<DataTable, DataRow> current = new Dictionary<DataTable, DataRow>();
        internal List<PreparedPage> Prepared;
        PreparedPage page;
        Base pageTemplate;
        float y;

        public PrintSettings PrintSettings { get; } = new PrintSettings();

        /// <summary>Raised after the report has been sent to the printer.</summary>
        public event EventHandler ReportPrinted;

        public void LoadFromString(string text)
        {
            XElement root = XDocument.Parse(text).Root;
            pages = root.Elements("ReportPage").Select(Base.Read).ToList();
            frx = text;
            Prepared = null;
        }

        /// <summary>
        /// Returns the text last loaded or designed, unchanged, so settings made through objects
        /// afterwards are not in it; FastReport's SaveToString serializes the current report
        /// instead.
        /// </summary>
        public string SaveToString() { return frx; }

        public void RegisterData(DataSet data, bool enabled)
        {
            // The enabled argument is ignored and every table becomes a source; in FastReport it
            // sets whether the registered sources are enabled.
            foreach (DataTable t in data.Tables)
                sources[t.TableName] = new DataSourceBase { Name = t.TableName, Table = t };
        }

        public DataSourceBase GetDataSource(string name)
        {
            DataSourceBase s;
            return name != null && sources.TryGetValue(name, out s) ? s : null;
        }

        public Base FindObject(string name)
        {
            return pages.SelectMany(p => p.All()).FirstOrDefault(o => o.Name == name);
        }

        public bool Prepare()
        {
            Prepared = new List<PreparedPage>();
            current.Clear();
            foreach (Base p in pages)
            {
                pageTemplate = p;
                NewPage();
                foreach (Base band in p.Items)
                {
                    if (band is DataBand) RunData((DataBand)band);
                    else if (band.Kind != "PageHeaderBand") Output(band);
                }
            }
            return true;
        }

        void NewPage()
        {
            Base p = pageTemplate;
            page = new PreparedPage
            {
                Size = new SizeF(Mm(p.Attr("PaperWidth", 210)), Mm(p.Attr("PaperHeight", 297))),
                Margin = new RectangleF(Mm(p.Attr("LeftMargin", 10)), Mm(p.Attr("TopMargin", 10)), 0, 0)
            };
            page.Margin.Width = page.Size.Width - page.Margin.X - Mm(p.Attr("RightMargin", 10));
            page.Margin.Height = page.Size.Height - page.Margin.Y - Mm(p.Attr("BottomMargin", 10));
            Prepared.Add(page);
            y = page.Margin.Y;
            foreach (Base band in p.Items.Where(b => b.Kind == "PageHeaderBand")) Output(band);
        }

        static float Mm(float mm) { return mm * 96f / 25.4f; }

        void RunData(DataBand band)
        {
            DataSourceBase src = band.DataSource ?? GetDataSource(band.Xml.Attribute("DataSource")?.Value);
            IEnumerable<DataRow> rows = src == null ? new DataRow[] { null } : src.Table.Rows.Cast<DataRow>();
            Relation rel = band.Relation;
            DataRow parent;
            if (src != null && rel != null && rel.ParentDataSource != null && current.TryGetValue(rel.ParentDataSource.Table, out parent))
                rows = rows.Where(r => rel.ChildColumns.Select((c, i) => Equals(r[c].ToString(), parent[rel.ParentColumns[i]].ToString())).All(b => b));
            List<DataRow> list = rows.ToList();
            if (list.Count == 0) return;
            foreach (Base b in band.Items.Where(b => b.Kind == "DataHeaderBand")) Output(b);
            foreach (DataRow row in list)
            {
                if (src != null) current[src.Table] = row;
                Output(band);
                foreach (Base b in band.Items.OfType<DataBand>()) RunData((DataBand)b);
            }
            foreach (Base b in band.Items.Where(b => b.Kind == "DataFooterBand")) Output(b);
        }

        void Output(Base band)
        {
            float h = band.Bounds.Height;
            if (y + h > page.Margin.Bottom && page.Items.Count > 0) NewPage();
            foreach (TextObject t in band.Items.OfType<TextObject>())
            {
                RectangleF r = t.Bounds;
                r.Offset(page.Margin.X, y);
                page.Items.Add(new PreparedText { Bounds = r, Text = Fill(t), Source = t });
            }
            y += h;
        }

        string Fill(TextObject t)
        {
            return Regex.Replace(t.Text, @"\[(\w+)\.(\w+)\]", m =>
            {
                DataSourceBase s = GetDataSource(m.Groups[1].Value);
                string col = m.Groups[2].Value;
                if (s == null || !s.Table.Columns.Contains(col)) return m.Value;
                DataRow row;
                if (!current.TryGetValue(s.Table, out row)) row = s.Table.Rows.Count > 0 ? s.Table.Rows[0] : null;
                object v = row == null ? null : row[col];
                IFormattable f = v as IFormattable;
                return f != null && t.Format != null ? f.ToString(t.Format, CultureInfo.CurrentCulture) : Convert.ToString(v);
            });
        }

        public void ShowPrepared(IWin32Window owner)
        {
            if (Prepared == null) Prepare();
            using (PreviewForm f = new PreviewForm(this)) f.ShowDialog(owner);
        }

        public void Print()
        {
            if (Prepared == null) Prepare();
            using (PrintDocument doc = new PrintDocument())
            {
                doc.DocumentName = string.IsNullOrEmpty(Name) ? "Report" : Name;
                doc.PrinterSettings.Copies = (short)Math.Max(1, PrintSettings.Copies);
                if (PrintSettings.ShowDialog)
                    using (PrintDialog dlg = new PrintDialog { Document = doc, UseEXDialog = true })
                        if (dlg.ShowDialog() != DialogResult.OK) return;
                int next = 0;
                doc.PrintPage += (s, e) =>
                {
                    // libgdiplus draws printer text 96/72 times its size.
                    Prepared[next++].Draw(e.Graphics, 100 / 96f, Type.GetType("Mono.Runtime") != null ? 72 / 96f : 1);
                    e.HasMorePages = next < Prepared.Count;
                };
                doc.PrintController = new StandardPrintController();
                doc.Print();
            }
            ReportPrinted?.Invoke(this, EventArgs.Empty);
        }

        public bool Design()
        {
            using (DesignForm f = new DesignForm(frx, sources.Values))
            {
                if (f.ShowDialog() != DialogResult.OK) return false;
                LoadFromString(f.Frx);
                return true;
            }
        }
    }

    /// <summary>A page laid out by Prepare: texts at their places, in pixels (1/96 inch).</summary>
    class PreparedPage
    {
        public SizeF Size;
        public RectangleF Margin;
        public List<PreparedText> Items = new List<PreparedText>();

        static readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));

        /// <summary>Draws the page at scale k (page units per pixel), texts scaled by textScale. Texts are measured in
        /// pixels, placed by moving the origin to them and drawn at (0, 0) without a layout box: libgdiplus's printer
        /// surface takes a text's own position in points whatever the page unit, and draws nothing in a layout box.</summary>
        public void Draw(Graphics g, float k, float textScale)
        {
            foreach (PreparedText t in Items)
            {
                TextObject o = t.Source;
                RectangleF r = new RectangleF(t.Bounds.X * k, t.Bounds.Y * k, t.Bounds.Width * k, t.Bounds.Height * k);
                if (o.Border) g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                using (Font font = o.CreateFont())
                {
                    SizeF size = measure.MeasureString(t.Text, font);
                    GraphicsState state = g.Save();
                    g.TranslateTransform(Place(o.HorzAlign, r.X, r.Width, size.Width * k, 2 * k), Place(o.VertAlign, r.Y, r.Height, size.Height * k, 0));
                    g.ScaleTransform(textScale, textScale);
                    g.DrawString(t.Text, font, Brushes.Black, 0, 0);
                    g.Restore(state);
                }
            }
        }

        static float Place(StringAlignment a, float start, float room, float size, float pad)
        {
            return a == StringAlignment.Near ? start + pad : a == StringAlignment.Center ? start + (room - size) / 2 : start + room - size - pad;
        }

        public override string ToString() { return string.Join("\n", Items.Select(i => i.Text)); }
    }

    class PreparedText
    {
        public RectangleF Bounds;
        public string Text;
        public TextObject Source;
    }
}
