// Stand-in for the DevExpress controls, written from this program's callers: the lookup editors. EditValue is the
// ValueMember of the chosen row; typing raises EditValueChanging per keystroke and keeps AutoSearchText, and the typed
// text is committed (Enter, leaving the editor) to the row whose DisplayMember matches, or through ProcessNewValue.
// The popup is a panel on the editor's form, so the keyboard stays in the text box while it is open.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource;
        string display = "", value = "";
        public object DataSource { get => dataSource; set { dataSource = value; (OwnerEdit as LookUpEditBase)?.OnDataChanged(); } }
        public string DisplayMember { get => display; set { display = value ?? ""; OnChanged(); } }
        public string ValueMember { get => value; set { this.value = value ?? ""; OnChanged(); } }
        public BestFitMode BestFitMode { get; set; }
        public bool ImmediatePopup { get; set; }
        internal DataTable Table => dataSource is DataTable t ? t : (dataSource as DataView)?.Table;
        /// <summary>
        /// When ValueMember is empty this stub keys rows by the DisplayMember column, so EditValue
        /// holds that column's value; a DevExpress lookup with no ValueMember uses the whole data
        /// record as its edit value.
        /// </summary>
        internal string Key => value != "" ? value : display;
        internal DataRowView FindRow(string member, object v)
        {
            if (Table == null || v == null || !Table.Columns.Contains(member)) return null;
            string s = Convert.ToString(v);
            return new DataView(Table).Cast<DataRowView>().FirstOrDefault(r => Convert.ToString(r[member]) == s);
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        ColumnView view = new GridView();
        public ColumnView PopupView { get => view; set { view = value ?? new GridView(); (OwnerEdit as LookUpEditBase)?.OnDataChanged(); } }
        public GridView View => view as GridView;
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
    }
}

namespace DevExpress.XtraEditors
{
    public abstract class LookUpEditBase : ButtonEdit
    {
        readonly Panel popup = new Panel { BorderStyle = BorderStyle.FixedSingle, Visible = false };
        ColumnView hooked;
        bool typing;

        protected LookUpEditBase(RepositoryItemLookUpEditBase properties) : base(properties)
        {
            Box.KeyDown += BoxKeyDown;
            Box.Click += (s, e) => { if (Box.ReadOnly && Properties.ShowDropDown != ShowDropDown.Never) ShowPopup(); };
            Box.DoubleClick += (s, e) => { if (Properties.ShowDropDown == ShowDropDown.DoubleClick) ShowPopup(); };
            Box.Leave += (s, e) => { if (!OverPopup()) { ClosePopup(); CommitText(); } };
            popup.Leave += (s, e) => { if (!Box.Focused) { ClosePopup(); CommitText(); } };
        }
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        public string AutoSearchText { get; private set; } = "";
        public bool IsPopupOpen => popup.Visible;
        public event ProcessNewValueEventHandler ProcessNewValue;
        internal abstract ColumnView PopupGrid { get; }
        internal virtual void PreparePopup() { }

        public object GetSelectedDataRow() => Properties.FindRow(Properties.Key, EditValue);

        internal void OnDataChanged()
        {
            PopupGrid.SetData(Properties.Table);
            if (hooked != PopupGrid)
            {
                hooked = PopupGrid;
                var view = hooked;
                view.OptionsBehavior.Editable = false;
                view.Grid.CellClick += (s, e) => { if (e.RowIndex >= 0 && PopupGrid == view) AcceptRow(view.RowAt(e.RowIndex)); };
            }
            UpdateDisplay();
        }

        protected override string GetDisplayText()
        {
            if (typing) return Box.Text;
            if (EditValue == null) return Properties.NullText;
            var r = Properties.FindRow(Properties.Key, EditValue);
            return r != null && Properties.Table.Columns.Contains(Properties.DisplayMember) ? Convert.ToString(r[Properties.DisplayMember]) : Convert.ToString(EditValue);
        }

        protected override void SetText(string text)
        {
            typing = false;
            AutoSearchText = "";
            var r = string.IsNullOrEmpty(text) ? null : Properties.FindRow(Properties.DisplayMember, text);
            EditValue = string.IsNullOrEmpty(text) ? null : r != null ? r[Properties.Key] : text;
        }

        protected override void OnUserText(string text)
        {
            if (ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard) { UpdateDisplay(); return; }
            typing = true;
            OnEditValueChanging(new ChangingEventArgs(EditValue, text));
            AutoSearchText = text;
            if (Properties.ImmediatePopup) ShowPopup();
        }

        void AcceptRow(DataRowView row)
        {
            ClosePopup();
            if (row == null) { CommitText(); return; }
            typing = false;
            AutoSearchText = "";
            EditValue = row[Properties.Key];
            UpdateDisplay();
            Box.Focus();
        }

        void CommitText()
        {
            if (!typing) return;
            typing = false;
            AutoSearchText = "";
            string text = Box.Text;
            var row = text == "" ? null : Properties.FindRow(Properties.DisplayMember, text);
            if (row == null && text != "")
            {
                var e = new ProcessNewValueEventArgs(text);
                ProcessNewValue?.Invoke(this, e);
                if (!e.Handled) { UpdateDisplay(); return; }
                row = Properties.FindRow(Properties.DisplayMember, e.DisplayValue);
            }
            EditValue = text == "" ? null : row != null ? row[Properties.Key] : text;
            UpdateDisplay();
        }

        void BoxKeyDown(object sender, KeyEventArgs e)
        {
            var grid = PopupGrid.Grid;
            // F4, which opens the popup of DevExpress popup editors, is not handled here; it falls
            // to the default case and goes to the text box as a plain key.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    if (IsPopupOpen && PopupGrid.FocusedRowHandle >= 0) AcceptRow(PopupGrid.RowAt(PopupGrid.FocusedRowHandle));
                    else { ClosePopup(); CommitText(); }
                    break;
                case Keys.Escape:
                    ClosePopup();
                    if (typing) { typing = false; AutoSearchText = ""; UpdateDisplay(); }
                    break;
                case Keys.Down: case Keys.Up:
                    if (!IsPopupOpen) { if (e.Alt || e.KeyCode == Keys.Down) ShowPopup(); break; }
                    int h = Math.Max(0, Math.Min(grid.Rows.Count - 1, PopupGrid.FocusedRowHandle + (e.KeyCode == Keys.Down ? 1 : -1)));
                    PopupGrid.FocusedRowHandle = h;
                    if (h < grid.Rows.Count) grid.Rows[h].Selected = true;
                    break;
                default: return;
            }
            e.Handled = true;
        }

        bool OverPopup() => IsPopupOpen && popup.RectangleToScreen(popup.ClientRectangle).Contains(MousePosition);

        protected override void OnButtonClick() { base.OnButtonClick(); if (IsPopupOpen) ClosePopup(); else { ShowPopup(); Box.Focus(); } }

        public void ShowPopup()
        {
            var form = FindForm();
            if (form == null || ReadOnly || !Enabled || IsPopupOpen) return;
            PreparePopup();
            var view = PopupGrid;
            if (popup.Parent != form) form.Controls.Add(popup);
            if (!popup.Controls.Contains(view.Host)) { popup.Controls.Clear(); popup.Controls.Add(view.Host); }
            var grid = view.Grid;
            int width = Width;
            if (Properties.BestFitMode == BestFitMode.BestFitResizePopup)
            {
                view.BestFitColumns();
                width = Math.Max(width, view.Columns.Where(c => c.Visible).Sum(c => c.Width) + (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0)
                    + SystemInformation.VerticalScrollBarWidth + 4);
            }
            // The height fits 4 to 10 rows by row count (25 rows give 10, 2 rows give 4), and
            // PopupFormSize and PopupFormMinSize are never read, whereas a DevExpress lookup sizes
            // its popup from those settings.
            int height = grid.ColumnHeadersHeight + grid.RowTemplate.Height * Math.Min(10, Math.Max(4, grid.Rows.Count)) + 4;
            var at = form.PointToClient(PointToScreen(new Point(0, Height)));
            if (at.Y + height > form.ClientSize.Height && at.Y - Height - height >= 0) at.Y -= Height + height;
            // The panel is kept inside the form's client area (at.X 500, width 300, form 700 wide
            // gives a left edge of 400), whereas DevExpress popups are separate windows that can
            // reach past the form.
            popup.Bounds = new Rectangle(Math.Max(0, Math.Min(at.X, form.ClientSize.Width - width)), at.Y, Math.Min(width, form.ClientSize.Width), height);
            popup.Visible = true;
            popup.BringToFront();
        }

        public void ClosePopup() => popup.Visible = false;
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        public GridLookUpEdit() : base(new RepositoryItemGridLookUpEdit()) { OnDataChanged(); }
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
        internal override ColumnView PopupGrid => Properties.PopupView;
    }

    // The popup lists Properties.Columns (every column of the data when none is given).
    public class LookUpEdit : LookUpEditBase
    {
        readonly GridView view = new GridView();
        public LookUpEdit() : base(new RepositoryItemLookUpEdit()) { OnDataChanged(); }
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        internal override ColumnView PopupGrid => view;
        internal override void PreparePopup()
        {
            if (Properties.Columns.Count == 0) return;
            view.Columns.Clear();
            foreach (var c in Properties.Columns.Where(c => c.Visible))
                view.Columns.Add(new GridColumn { Name = c.FieldName, FieldName = c.FieldName, Caption = c.Caption, Visible = true });
        }
    }
}
