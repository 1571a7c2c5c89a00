// Stand-in for the DevExpress controls, written from this program's callers: grid columns and their footer summaries.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridColumnSummaryItem
    {
        internal Action Changed;
        SummaryItemType type = SummaryItemType.None;
        public SummaryItemType SummaryType { get => type; set { type = value; Changed?.Invoke(); } }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object SummaryValue { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        string name = "", fieldName = "", caption;
        internal int visibleIndex = -1;
        internal int width = 75;
        public GridColumn()
        {
            DisplayFormat = new FormatInfo();
            SummaryItem = new GridColumnSummaryItem { Changed = Changed };
        }
        public ColumnView View { get; internal set; }
        public string Name { get => name; set { name = value ?? ""; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption ?? FieldName; set { caption = value; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public object Tag { get; set; }
        public FormatInfo DisplayFormat { get; }
        public GridColumnSummaryItem SummaryItem { get; }
        public bool Visible { get => visibleIndex >= 0; set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; } }
        public int VisibleIndex
        {
            get => visibleIndex;
            set { if (View == null) visibleIndex = value < 0 ? -1 : value; else View.SetVisibleIndex(this, value); }
        }
        internal string SummaryText()
        {
            object v = SummaryItem.SummaryValue;
            if (SummaryItem.SummaryType == SummaryItemType.None || SummaryItem.SummaryType == SummaryItemType.Custom || v == null) return "";
            string fmt = SummaryItem.DisplayFormat;
            if (string.IsNullOrEmpty(fmt))
                switch (SummaryItem.SummaryType)
                {
                    case SummaryItemType.Sum: fmt = "合计={0:0.##}"; break;
                    case SummaryItemType.Min: fmt = "最小={0}"; break;
                    case SummaryItemType.Max: fmt = "最大={0}"; break;
                    case SummaryItemType.Average: fmt = "平均={0:0.##}"; break;
                    default: fmt = "计数={0}"; break;
                }
            return string.Format(fmt, v);
        }
        void Changed() => View?.ColumnsChanged();
        public override string ToString() => Caption;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        /// <summary>
        /// This stub matches Name before FieldName, whereas the DevExpress indexer looks a column
        /// up by its field name.
        /// </summary>
        public GridColumn this[string name] => this.FirstOrDefault(c => c.Name == name) ?? ColumnByFieldName(name);
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName, Visible = true };
            Add(c);
            return c;
        }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            if (item.visibleIndex >= 0) { int k = item.visibleIndex; item.visibleIndex = -1; view.SetVisibleIndex(item, k); }
            else view.ColumnsChanged();
        }
        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.SetVisibleIndex(null, -1);
        }
        protected override void ClearItems()
        {
            foreach (var c in this) c.View = null;
            base.ClearItems();
            view.ColumnsChanged();
        }
    }
}
