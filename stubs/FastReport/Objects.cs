// Stand-in for FastReport's report objects, written from this program's callers: the pages, bands and
// text objects read from the FRX XML (positions and sizes in pixels, paper and margins in millimetres).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FastReport.Data;

namespace FastReport
{
    /// <summary>
    /// Turns each FRX element into a Base node with its Name, pixel bounds and children. Only
    /// elements named DataBand or TextObject get their own classes; all others stay plain Base
    /// nodes.
    /// </summary>
    public class Base
    {
        public string Name { get; set; }
        internal XElement Xml;
        internal RectangleF Bounds;
        internal List<Base> Items = new List<Base>();

        internal string Kind { get { return Xml.Name.LocalName; } }

        internal float Attr(string name, float value)
        {
            XAttribute a = Xml.Attribute(name);
            return a == null ? value : float.Parse(a.Value, CultureInfo.InvariantCulture);
        }

        internal IEnumerable<Base> All()
        {
            return new[] { this }.Concat(Items.SelectMany(i => i.All()));
        }

        internal static Base Read(XElement x)
        {
            Base b = x.Name.LocalName == "DataBand" ? new DataBand() : x.Name.LocalName == "TextObject" ? new TextObject() : new Base();
            b.Xml = x;
            b.Name = x.Attribute("Name")?.Value;
            b.Bounds = new RectangleF(b.Attr("Left", 0), b.Attr("Top", 0), b.Attr("Width", 0), b.Attr("Height", 0));
            b.Items = x.Elements().Select(Read).ToList();
            return b;
        }
    }

    public class DataBand : Base
    {
        /// <summary>
        /// Stays null after loading in this stub, as Relation does; FastReport sets them from the
        /// template's attributes when it loads.
        /// </summary>
        public DataSourceBase DataSource { get; set; }
        public Relation Relation { get; set; }
    }

    /// <summary>A text with [Source.Column] expressions; Font like "DejaVu Sans, 10pt, style=Bold".</summary>
    class TextObject : Base
    {
        internal string Text { get { return Xml.Attribute("Text")?.Value ?? ""; } }
        internal string Format { get { return Xml.Attribute("Format")?.Value; } }
        internal bool Border { get { string l = Xml.Attribute("Border.Lines")?.Value; return l != null && l != "None"; } }
        internal StringAlignment HorzAlign { get { return Align(Xml.Attribute("HorzAlign")?.Value); } }
        internal StringAlignment VertAlign { get { return Align(Xml.Attribute("VertAlign")?.Value); } }

        static StringAlignment Align(string a)
        {
            return a == "Center" ? StringAlignment.Center : a == "Right" || a == "Bottom" ? StringAlignment.Far : StringAlignment.Near;
        }

        internal Font CreateFont()
        {
            string[] p = (Xml.Attribute("Font")?.Value ?? "DejaVu Sans, 10pt").Split(',').Select(s => s.Trim()).ToArray();
            float size = p.Length > 1 ? float.Parse(p[1].Replace("pt", ""), CultureInfo.InvariantCulture) : 10;
            FontStyle style = p.Length > 2 ? (FontStyle)Enum.Parse(typeof(FontStyle), string.Join(",", p.Skip(2)).Replace("style=", "")) : FontStyle.Regular;
            return new Font(p[0], size, style);
        }
    }
}
