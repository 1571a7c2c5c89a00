// Stand-in for FastReport's preview window and report designer, written from this program's callers:
// the prepared pages drawn one under another with a print button; the template's FRX text in an editor
// beside the registered data sources' columns.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FastReport.Data;

namespace FastReport
{
    /// <summary>
    /// The preview draws every prepared page once into a bitmap at one pixel per unit, and frees
    /// those bitmaps on dispose. The editor lists each registered column as a [Source.Column] token
    /// that a double-click inserts, and it closes with OK only when the text parses as XML.
    /// FastReport's own designer is a visual editor instead.
    /// </summary>
    class PreviewForm : Form
    {
        internal readonly List<PreparedPage> Pages;

        public PreviewForm(Report report)
        {
            Pages = report.Prepared;
            Text = "预览";
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.DarkGray };
            foreach (PreparedPage p in Pages)
            {
                Bitmap bmp = new Bitmap((int)p.Size.Width, (int)p.Size.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    p.Draw(g, 1, 1);
                }
                panel.Controls.Add(new PictureBox { Image = bmp, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(10) });
            }
            ToolStrip bar = new ToolStrip();
            bar.Items.Add("打印", null, (s, e) =>
            {
                try { report.Print(); }
                catch (Exception ex) { MessageBox.Show(ex.Message, "打印", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            });
            bar.Items.Add("关闭", null, (s, e) => Close());
            Controls.Add(panel);
            Controls.Add(bar);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (PictureBox pb in Controls.OfType<FlowLayoutPanel>().SelectMany(f => f.Controls.OfType<PictureBox>())) pb.Image.Dispose();
            base.Dispose(disposing);
        }
    }

    class DesignForm : Form
    {
        readonly TextBox txt = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, Font = new Font(FontFamily.GenericMonospace, 10) };

        internal string Frx { get { return txt.Text; } }

        public DesignForm(string frx, IEnumerable<DataSourceBase> sources)
        {
            Text = "设计模板";
            Size = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            txt.Text = frx;
            ListBox fields = new ListBox { Dock = DockStyle.Right, Width = 240 };
            foreach (DataSourceBase s in sources)
                foreach (System.Data.DataColumn c in s.Table.Columns) fields.Items.Add("[" + s.Name + "." + c.ColumnName + "]");
            fields.DoubleClick += (s, e) => { if (fields.SelectedItem != null) txt.SelectedText = fields.SelectedItem.ToString(); };
            Button ok = new Button { Text = "确定" }, cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                try { XDocument.Parse(txt.Text); DialogResult = DialogResult.OK; }
                catch (Exception ex) { MessageBox.Show(ex.Message, "模板有误", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            CancelButton = cancel;
            Shown += (s, e) => txt.Select(0, 0);
            Controls.Add(txt);
            Controls.Add(fields);
            Controls.Add(buttons);
        }
    }
}
