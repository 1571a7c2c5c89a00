// Stand-in for the FastReport report engine (class Report), written from this program's callers:
// loads an FRX template, takes data sets, lays out, previews, prints and edits the template.
using System;
using System.Data;
using System.Windows.Forms;
using FastReport.Data;

namespace FastReport
{
    public class Base
    {
        public string Name { get; set; }
    }

    public class DataBand : Base
    {
        public DataSourceBase DataSource { get; set; }
        public Relation Relation { get; set; }
    }

    public class PrintSettings
    {
        public int Copies { get; set; } = 1;
        public bool ShowDialog { get; set; } = true;
    }

    public class Report : Base
    {
        public PrintSettings PrintSettings { get; } = new PrintSettings();
        public event EventHandler ReportPrinted;

        public void LoadFromString(string frx) { }
        public string SaveToString() { return ""; }
        public void RegisterData(DataSet data, bool enabled) { }
        public Base FindObject(string name) { return null; }
        public DataSourceBase GetDataSource(string name) { return null; }
        public bool Prepare() { return true; }
        public void ShowPrepared(IWin32Window owner) { }
        public void Print() { ReportPrinted?.Invoke(this, EventArgs.Empty); }
        public void Design() { }
    }
}
