// Stand-in for the DevExpress controls, written from this program's callers: grid views drawn by a DataGridView
// bound to a DataView of the data; a row handle is the row's index in that view (after filter and sort).
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ViewBaseOptions
    {
        internal Action Changed;
        protected void Set<T>(ref T field, T value) { field = value; Changed?.Invoke(); }
    }

    public class ColumnViewOptionsBehavior : ViewBaseOptions
    {
        bool editable = true;
        public bool Editable { get => editable; set => Set(ref editable, value); }
    }

    public class ColumnViewOptionsFind : ViewBaseOptions
    {
        bool always;
        public bool AlwaysVisible { get => always; set => Set(ref always, value); }
    }

    // Mono's DataGridView binds again when its handle is made, which drops the selection: keep it.
    class ViewGrid : DataGridView
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            var cur = CurrentCellAddress;
            bool rows = SelectionMode == DataGridViewSelectionMode.FullRowSelect;
            var sel = rows ? SelectedRows.Cast<DataGridViewRow>().Select(r => new Point(-1, r.Index)).ToList()
                : SelectedCells.Cast<DataGridViewCell>().Select(c => new Point(c.ColumnIndex, c.RowIndex)).ToList();
            base.OnHandleCreated(e);
            if (cur.Y >= 0 && cur.Y < Rows.Count && cur.X >= 0 && cur.X < Columns.Count) CurrentCell = this[cur.X, cur.Y];
            ClearSelection();
            foreach (var p in sel.Where(p => p.Y < Rows.Count && p.X < Columns.Count))
                if (p.X < 0) Rows[p.Y].Selected = true; else this[p.X, p.Y].Selected = true;
        }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public void SaveLayoutToXml(string xmlFile) => SaveLayoutToXml(xmlFile, OptionsLayoutBase.FullLayout);
        public void RestoreLayoutFromXml(string xmlFile) => RestoreLayoutFromXml(xmlFile, OptionsLayoutBase.FullLayout);
        public abstract void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options);
        public abstract void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options);
        internal abstract Control Host { get; }
        internal abstract void SetData(DataTable table);
    }

    public class ColumnView : BaseView
    {
        internal readonly DataGridView Grid;
        readonly Panel host = new Panel { Dock = DockStyle.Fill }, findPanel, footer;
        readonly TextBox findBox = new TextBox { Dock = DockStyle.Fill };
        internal DataView Data;
        internal string DetailFilter;
        bool building;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new ColumnViewOptionsBehavior { Changed = ApplyOptions };
            OptionsFind = new ColumnViewOptionsFind { Changed = ApplyOptions };
            Grid = new ViewGrid
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true, BindingContext = new BindingContext(), BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing,
            };
            findPanel = new Panel { Dock = DockStyle.Top, Height = findBox.PreferredHeight + 8, Padding = new Padding(40, 4, 4, 4), Visible = false };
            findPanel.Controls.Add(findBox);
            findPanel.Controls.Add(new Label { Text = "查找", Location = new Point(4, 8), AutoSize = true });
            footer = new Panel { Dock = DockStyle.Bottom, Height = Grid.ColumnHeadersHeight, Visible = false, BorderStyle = BorderStyle.FixedSingle };
            host.Controls.AddRange(new Control[] { Grid, findPanel, footer });
            findBox.TextChanged += (s, e) => ApplyFilter();
            // This fires only for double-clicks on data cells. The DevExpress event also fires on
            // headers and on empty area of the view.
            Grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClick?.Invoke(this, e); };
            Grid.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
            footer.Paint += PaintFooter;
            Grid.Scroll += (s, e) => footer.Invalidate();
            Grid.CellFormatting += (s, e) =>
            {
                if (e.ColumnIndex >= 0 && Grid.Columns[e.ColumnIndex].Tag is GridColumn c && !(Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                    && !string.IsNullOrEmpty(c.DisplayFormat.FormatString))
                { e.Value = c.DisplayFormat.GetDisplayText(e.Value); e.FormattingApplied = true; }
            };
            Grid.ColumnWidthChanged += (s, e) => { if (!building && e.Column.Tag is GridColumn c) { c.width = e.Column.Width; footer.Invalidate(); } };
            Grid.ColumnDisplayIndexChanged += (s, e) =>
            {
                if (building) return;
                int i = 0;
                foreach (var g in Grid.Columns.Cast<DataGridViewColumn>().Where(g => g.Tag is GridColumn).OrderBy(g => g.DisplayIndex)) ((GridColumn)g.Tag).visibleIndex = i++;
            };
            ApplyOptions();
        }

        public GridColumnCollection Columns { get; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; }
        public ColumnViewOptionsFind OptionsFind { get; }
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseUp;
        internal override Control Host => host;
        internal virtual string ExtraFilter => null;

        internal virtual void ApplyOptions()
        {
            Grid.ReadOnly = !OptionsBehavior.Editable;
            findPanel.Visible = OptionsFind.AlwaysVisible;
            ApplyFilter();
        }
        internal void ShowFooter(bool show) { footer.Visible = show; footer.Invalidate(); }

        internal override void SetData(DataTable table)
        {
            if (Data != null) Data.ListChanged -= DataChanged;
            Data = table == null ? null : new DataView(table);
            if (table != null && Columns.Count == 0)
            {
                building = true;
                foreach (DataColumn dc in table.Columns) Columns.AddField(dc.ColumnName);
                building = false;
            }
            if (Data != null) Data.ListChanged += DataChanged;
            ApplyFilter();
            Grid.DataSource = Data;
            RebuildColumns();
        }
        void DataChanged(object sender, ListChangedEventArgs e) => UpdateSummaries();

        internal void ColumnsChanged() { if (!building) RebuildColumns(); }
        internal void SetVisibleIndex(GridColumn col, int index)
        {
            var list = Columns.Where(c => c != col && c.Visible).OrderBy(c => c.visibleIndex).ToList();
            if (col != null) { col.visibleIndex = -1; if (index >= 0) list.Insert(Math.Min(index, list.Count), col); }
            for (int i = 0; i < list.Count; i++) list[i].visibleIndex = i;
            ColumnsChanged();
        }
        internal virtual void RebuildColumns()
        {
            building = true;
            Grid.Columns.Clear();
            foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataColumn dc = Data != null && Data.Table.Columns.Contains(c.FieldName) ? Data.Table.Columns[c.FieldName] : null;
                DataGridViewColumn g = dc?.DataType == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                g.DataPropertyName = c.FieldName; g.HeaderText = c.Caption; g.Name = c.Name; g.Width = c.Width; g.Tag = c;
                Grid.Columns.Add(g);
            }
            building = false;
            UpdateSummaries();
        }

        internal static string Like(IEnumerable<GridColumn> cols, string text) =>
            string.IsNullOrEmpty(text) ? null : new GroupOperator(GroupOperatorType.Or, cols.Select(c =>
                (CriteriaOperator)new FunctionOperator("Like", new OperandProperty(c.FieldName), new OperandValue("%" + text + "%"))).ToArray()).ToString();

        internal void ApplyFilter()
        {
            if (Data == null) return;
            // The whole find text is matched as one literal substring against each raw value as
            // text. The DevExpress find panel has its own search syntax, which is not supported
            // here.
            string findFilter = OptionsFind.AlwaysVisible ? Like(Columns.Where(c => c.Visible && Data.Table.Columns.Contains(c.FieldName)), findBox.Text) : null;
            Data.RowFilter = string.Join(" AND ", new[] { ExtraFilter, findFilter, DetailFilter }.Where(s => !string.IsNullOrEmpty(s)).Select(s => "(" + s + ")"));
            UpdateSummaries();
        }

        void UpdateSummaries()
        {
            foreach (var c in Columns)
            {
                var type = c.SummaryItem.SummaryType;
                string f = string.IsNullOrEmpty(c.SummaryItem.FieldName) ? c.FieldName : c.SummaryItem.FieldName;
                if (type == SummaryItemType.None || type == SummaryItemType.Custom || Data == null) { c.SummaryItem.SummaryValue = null; continue; }
                if (type == SummaryItemType.Count) { c.SummaryItem.SummaryValue = Data.Count; continue; }
                var vals = Data.Table.Columns.Contains(f) ? Data.Cast<DataRowView>().Select(r => r[f]).Where(v => !(v is DBNull) && v != null).ToList() : new List<object>();
                if (type == SummaryItemType.Min || type == SummaryItemType.Max)
                    c.SummaryItem.SummaryValue = vals.Count == 0 ? null : type == SummaryItemType.Min ? vals.Min() : vals.Max();
                else
                {
                    var nums = vals.Select(v => decimal.TryParse(Convert.ToString(v), out var d) ? d : (decimal?)null).Where(d => d.HasValue).Select(d => d.Value).ToList();
                    c.SummaryItem.SummaryValue = type == SummaryItemType.Sum ? nums.Sum() : nums.Count == 0 ? 0m : nums.Average();
                }
            }
            footer.Invalidate();
        }
        void PaintFooter(object sender, PaintEventArgs e)
        {
            foreach (DataGridViewColumn g in Grid.Columns)
            {
                if (!(g.Tag is GridColumn c)) continue;
                var r = Grid.GetColumnDisplayRectangle(g.Index, false);
                string text = c.SummaryText();
                int w = Math.Max(r.Width, TextRenderer.MeasureText(text, Grid.Font).Width + 4);
                if (r.Width > 0)
                    TextRenderer.DrawText(e.Graphics, text, Grid.Font, new Rectangle(r.Right - w, 0, w - 2, footer.ClientSize.Height), Grid.ForeColor,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }

        internal DataRowView RowAt(int rowHandle) => Data != null && rowHandle >= 0 && rowHandle < Data.Count ? Data[rowHandle] : null;
        public int RowCount => Data?.Count ?? 0;
        public int FocusedRowHandle
        {
            get => Grid.CurrentCell?.RowIndex ?? -1;
            set
            {
                var cell = value >= 0 && value < Grid.Rows.Count ? Grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible) : null;
                if (cell != null) Grid.CurrentCell = cell;
            }
        }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var r = RowAt(rowHandle);
            return r != null && fieldName != null && r.DataView.Table.Columns.Contains(fieldName) ? r[fieldName] : null;
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        public int[] GetSelectedRows() =>
            (Grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)
                : Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)).Distinct().OrderBy(i => i).ToArray();
        public int SelectedRowsCount => GetSelectedRows().Length;
        public void SelectRow(int rowHandle) { if (rowHandle >= 0 && rowHandle < Grid.Rows.Count) Grid.Rows[rowHandle].Selected = true; }
        public void SelectAll() => Grid.SelectAll();
        public void ClearSelection() => Grid.ClearSelection();
        public void DeleteSelectedRows()
        {
            foreach (var r in GetSelectedRows().Select(RowAt).Where(r => r != null).ToList()) r.Delete();
        }
        public void BestFitColumns()
        {
            foreach (DataGridViewColumn g in Grid.Columns)
            {
                if (!(g.Tag is GridColumn c)) continue;
                // Only the first 1000 rows are measured and OptionsView.BestFitMode is never read,
                // while DevExpress measures all rows by default.
                var texts = new[] { c.Caption, c.SummaryText() }.Concat(Data == null || !Data.Table.Columns.Contains(c.FieldName) ? new string[0]
                    : Data.Cast<DataRowView>().Take(1000).Select(r => c.DisplayFormat.GetDisplayText(r[c.FieldName])));
                c.width = texts.Max(t => TextRenderer.MeasureText(t, Grid.Font).Width) + 16;
                if (Grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill) g.FillWeight = c.width; else g.Width = c.width;
            }
        }

        /// <summary>
        /// The options argument is ignored, and only column name, field, visible index, width and
        /// the sort string are saved. DevExpress layouts hold far more, honor the options and use
        /// another XML format.
        /// </summary>
        public override void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options) =>
            new XElement("View", new XAttribute("Name", Name), new XAttribute("Sort", Data?.Sort ?? ""),
                Columns.Select(c => new XElement("Column", new XAttribute("Name", c.Name), new XAttribute("FieldName", c.FieldName),
                    new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)))).Save(xmlFile);
        public override void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options)
        {
            var x = XElement.Load(xmlFile);
            foreach (var e in x.Elements("Column"))
            {
                var c = Columns.FirstOrDefault(k => k.Name == (string)e.Attribute("Name") && k.FieldName == (string)e.Attribute("FieldName"));
                if (c == null) continue;
                c.width = (int)e.Attribute("Width");
                c.visibleIndex = (int)e.Attribute("VisibleIndex");
            }
            string sort = (string)x.Attribute("Sort") ?? "";
            if (Data != null && sort.Split(',').All(s => s.Trim() == "" || Data.Table.Columns.Contains(
                    System.Text.RegularExpressions.Regex.Replace(s.Trim(), @"\s+(ASC|DESC)$", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim('[', ']'))))
                Data.Sort = sort;
            SetVisibleIndex(null, -1);
        }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    public class IndicatorObjectInfoArgs
    {
        public bool IsRowIndicator { get; internal set; }
        public string DisplayText { get; set; }
        public Rectangle Bounds { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GridBestFitMode { Default, Fast, Full }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle, bool isRow)
        {
            Graphics = graphics; RowHandle = rowHandle;
            Info = new IndicatorObjectInfoArgs { Bounds = bounds, IsRowIndicator = isRow };
        }
        public Graphics Graphics { get; }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; }
        public Rectangle Bounds => Info.Bounds;
        public bool Handled { get; set; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class GridOptionsView : ViewBaseOptions
    {
        bool autoWidth = true, footer, indicator = true;
        public bool ColumnAutoWidth { get => autoWidth; set => Set(ref autoWidth, value); }
        public bool ShowFooter { get => footer; set => Set(ref footer, value); }
        public bool ShowIndicator { get => indicator; set => Set(ref indicator, value); }
        /// <summary>
        /// This is only stored, because this stub has no group panel or grouping, while DevExpress
        /// shows the group panel by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public GridBestFitMode BestFitMode { get; set; }
    }

    public class GridOptionsSelection : ViewBaseOptions
    {
        bool multi; GridMultiSelectMode mode;
        public bool MultiSelect { get => multi; set => Set(ref multi, value); }
        public GridMultiSelectMode MultiSelectMode { get => mode; set => Set(ref mode, value); }
        /// <summary>
        /// This stub ignores it, as it does FocusRectStyle below, while DevExpress uses both when
        /// painting the focused cell or row.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridView : ColumnView
    {
        // Both private members are reached by reflection from the program's lookup filter.
#pragma warning disable CS0649
        private string extraFilter;
#pragma warning restore CS0649
        readonly HashSet<DataRow> expanded = new HashSet<DataRow>();
        internal DataRelation Relation;
        internal GridView DetailView;
        const string Expander = "\u0001expand";

        public GridView()
        {
            OptionsView = new GridOptionsView { Changed = ApplyOptions };
            OptionsSelection = new GridOptionsSelection { Changed = ApplyOptions };
            ApplyOptions();
            Grid.CellPainting += PaintIndicator;
            Grid.CellFormatting += (s, e) =>
            {
                if (e.ColumnIndex >= 0 && Grid.Columns[e.ColumnIndex].Name == Expander)
                { e.Value = GetMasterRowExpanded(e.RowIndex) ? "−" : "+"; e.FormattingApplied = true; }
            };
            Grid.CellClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Grid.Columns[e.ColumnIndex].Name == Expander)
                    SetMasterRowExpanded(e.RowIndex, !GetMasterRowExpanded(e.RowIndex));
            };
        }

        public GridOptionsView OptionsView { get; }
        public GridOptionsSelection OptionsSelection { get; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>
        /// Zero or negative values are ignored, so setting -1 keeps the current width instead of
        /// restoring the automatic width as in DevExpress.
        /// </summary>
        public int IndicatorWidth { get => Grid.RowHeadersWidth; set { if (value > 0) Grid.RowHeadersWidth = value; } }
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        internal override string ExtraFilter => extraFilter;
        private void ApplyColumnsFilterEx() => ApplyFilter();

        internal override void ApplyOptions()
        {
            base.ApplyOptions();
            if (OptionsView == null || OptionsSelection == null) return;
            Grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            Grid.RowHeadersVisible = OptionsView.ShowIndicator;
            ShowFooter(OptionsView.ShowFooter);
            Grid.MultiSelect = OptionsSelection.MultiSelect;
            // CheckBoxRowSelect falls back to plain row selection here, without the check box
            // column that DevExpress adds.
            Grid.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
        }

        void PaintIndicator(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex != -1 || CustomDrawRowIndicator == null) return;
            var a = new RowIndicatorCustomDrawEventArgs(e.Graphics, e.CellBounds, e.RowIndex < 0 ? int.MinValue : e.RowIndex, e.RowIndex >= 0);
            CustomDrawRowIndicator(this, a);
            if (!a.Handled)
            {
                e.PaintBackground(e.ClipBounds, e.RowIndex >= 0 && Grid.Rows[e.RowIndex].Selected);
                TextRenderer.DrawText(e.Graphics, a.Info.DisplayText, Grid.Font, e.CellBounds, Grid.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            e.Handled = true;
        }

        internal void SetDetail(DataRelation relation, GridView detail)
        {
            expanded.Clear();
            Relation = relation; DetailView = detail;
            RebuildColumns();
            UpdateDetail();
        }
        internal override void RebuildColumns()
        {
            base.RebuildColumns();
            if (Relation != null && DetailView != null)
                Grid.Columns.Insert(0, new DataGridViewTextBoxColumn { Name = Expander, HeaderText = "", Width = 22, ReadOnly = true, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
        }
        public bool GetMasterRowExpanded(int rowHandle) => RowAt(rowHandle) is DataRowView r && expanded.Contains(r.Row);
        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            var r = RowAt(rowHandle);
            if (r == null || Relation == null || DetailView == null) return;
            if (expand) expanded.Add(r.Row); else expanded.Remove(r.Row);
            Grid.InvalidateRow(rowHandle);
            UpdateDetail();
        }
        void UpdateDetail()
        {
            if (DetailView == null || Relation == null) return;
            var keys = expanded.Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                .Select(r => new OperandValue(r[Relation.ParentColumns[0]]).ToString()).ToList();
            DetailView.DetailFilter = keys.Count == 0 ? "1 = 0" : new OperandProperty(Relation.ChildColumns[0].ColumnName) + " IN (" + string.Join(", ", keys) + ")";
            DetailView.ApplyFilter();
            GridControl?.ShowDetail(keys.Count > 0);
        }
    }
}
