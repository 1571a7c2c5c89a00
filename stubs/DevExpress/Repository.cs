// Stand-in for the DevExpress WinForms controls, written from this program's callers:
// the editors' repository items (the objects behind each editor's Properties) and the edit mask.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public class MaskProperties
    {
        internal Action Changed;
        string mask = "";
        public string EditMask { get => mask; set { mask = value ?? ""; Changed?.Invoke(); } }
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    // Every setting change is passed to the owning editor, which re-applies it (after EndInit when inside Begin/EndInit).
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly; int init;
        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnChanged();
            AppearanceReadOnly.Changed += (s, e) => OnChanged();
        }
        public BaseEdit OwnerEdit { get; internal set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;
        public bool AutoHeight { get; set; } = true;
        public string NullText { get; set; } = "";
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public bool Enabled { get; set; } = true;
        public void BeginInit() => init++;
        public void EndInit() { if (--init <= 0) { init = 0; OnChanged(); } }
        public void BeginUpdate() => BeginInit();
        public void EndUpdate() => EndInit();
        protected void OnChanged() { if (init == 0) OwnerEdit?.OnPropertiesChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char pwd; int maxLength;
        public char PasswordChar { get => pwd; set { pwd = value; OnChanged(); } }
        public bool UseSystemPasswordChar { get; set; }
        public int MaxLength { get => maxLength; set { maxLength = value; OnChanged(); } }
        public System.Windows.Forms.CharacterCasing CharacterCasing { get; set; }
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
        public HorzAlignment HAlignment { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => style; set { style = value; OnChanged(); } }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public System.Drawing.Size PopupFormMinSize { get; set; }
        public System.Drawing.Size PopupFormSize { get; set; }
        public bool PopupSizeable { get; set; } = true;
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.Changed = () => OwnerEdit?.OnItemsChanged(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool Sorted { get; set; }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        object dataSource;
        public RepositoryItemCheckedComboBoxEdit() { Items.Changed = () => OwnerEdit?.OnItemsChanged(); }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        // A DataTable (or DataView) fills Items from DisplayMember/ValueMember.
        public object DataSource
        {
            get => dataSource;
            // Items are filled once, when the source is set, from the members set at that moment,
            // so DisplayMember and ValueMember must be set first; later member changes or rows
            // added to the table do not refill them, unlike the bound DevExpress control.
            set
            {
                dataSource = value;
                var view = value is System.Data.DataTable t ? t.DefaultView : value as System.Data.DataView;
                if (view == null) return;
                Items.Clear();
                foreach (System.Data.DataRowView r in view)
                {
                    string d = DisplayMember != "" && view.Table.Columns.Contains(DisplayMember) ? Convert.ToString(r[DisplayMember]) : Convert.ToString(r[0]);
                    object v = ValueMember != "" && view.Table.Columns.Contains(ValueMember) ? r[ValueMember] : d;
                    Items.Add(new CheckedListBoxItem(v, d));
                }
            }
        }
        public bool SelectAllItemVisible { get; set; } = true;
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { DisplayFormat.Changed = OnChanged; Mask.Changed = OnChanged; }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public DefaultBoolean CalendarTimeEditing { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public HorzAlignment GlyphAlignment { get; set; }
    }
}
