// Stand-in for the DevExpress WinForms controls, written from this program's callers:
// the XtraEditors editors (TextEdit, ComboBoxEdit, CheckedComboBoxEdit, DateEdit, CheckEdit) on plain WinForms controls.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public interface IStyleController { }

    /// <summary>
    /// XtraForm adds nothing to Form in this stub, so there is no skinned title bar or skin
    /// painting as in DevExpress.
    /// </summary>
    public class XtraForm : Form { }

    // An editor hosts one plain control and raises its events with itself as sender. EditValue is the value;
    // every change of it, in code or by the user, raises EditValueChanging and EditValueChanged.
    public abstract class BaseEdit : Control
    {
        object editValue;
        Control inner;
        protected bool syncing;
        protected BaseEdit(RepositoryItem properties) { Properties = properties; properties.OwnerEdit = this; }
        public RepositoryItem Properties { get; }
        /// <summary>
        /// MenuManager is stored but not used by this stub, while DevExpress editors use it to show
        /// their context menus.
        /// </summary>
        public IDXMenuManager MenuManager { get; set; }
        public IStyleController StyleController { get; set; }
        public bool IsModified { get; set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public virtual object EditValue { get => editValue; set => SetEditValue(value); }
        public object OldEditValue { get; private set; }
        public virtual bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }
        public override string Text { get => inner == null ? "" : GetDisplayText(); set => SetText(value); }
        protected virtual string GetDisplayText() => Convert.ToString(editValue);
        protected virtual void SetText(string text) => EditValue = text;
        protected void InitEditValue(object v) => editValue = v;
        protected bool SetEditValue(object v)
        {
            if (v is DBNull) v = null;
            if (Equals(v, editValue)) { UpdateDisplay(); return false; }
            var e = new ChangingEventArgs(editValue, v);
            OnEditValueChanging(e);
            if (e.Cancel) { UpdateDisplay(); return false; }
            OldEditValue = editValue;
            editValue = e.NewValue;
            IsModified = true;
            UpdateDisplay();
            OnEditValueChanged(EventArgs.Empty);
            return true;
        }
        protected virtual void OnEditValueChanging(ChangingEventArgs e) => EditValueChanging?.Invoke(this, e);
        protected virtual void OnEditValueChanged(EventArgs e) => EditValueChanged?.Invoke(this, e);
        protected virtual void UpdateDisplay() { }
        protected internal virtual void OnPropertiesChanged()
        {
            if (inner != null) Properties.Appearance.ApplyTo(inner);
            UpdateDisplay();
        }
        protected internal virtual void OnItemsChanged() => UpdateDisplay();
        protected void Run(Action a) { bool old = syncing; syncing = true; try { a(); } finally { syncing = old; } }
        protected Control InnerControl => inner;
        protected T Host<T>(T c) where T : Control
        {
            inner = c;
            Controls.Add(c);
            c.Click += (s, e) => OnClick(e);
            c.DoubleClick += (s, e) => OnDoubleClick(e);
            c.KeyDown += (s, e) => OnKeyDown(e);
            c.KeyUp += (s, e) => OnKeyUp(e);
            c.KeyPress += (s, e) => OnKeyPress(e);
            c.MouseDown += (s, e) => OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left, e.Y + c.Top, e.Delta));
            c.MouseUp += (s, e) => OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left, e.Y + c.Top, e.Delta));
            c.Validating += (s, e) => OnValidating(e);
            c.Validated += (s, e) => OnValidated(e);
            return c;
        }
        /// <summary>
        /// SelectAll does nothing in editors that do not override it, such as DateEdit, whereas a
        /// DevExpress DateEdit selects its edit text.
        /// </summary>
        public virtual void SelectAll() { }
        protected override Size DefaultSize => new Size(100, 20);
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); inner?.Focus(); }
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); LayoutInner(); }
        protected virtual int ButtonWidth => 0;
        protected virtual void LayoutInner()
        {
            if (inner == null) return;
            int h = inner.Height;
            inner.SetBounds(0, Math.Max(0, (Height - h) / 2), Math.Max(0, Width - ButtonWidth), h);
        }
    }

    public class TextEdit : BaseEdit
    {
        protected readonly TextBox Box;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        protected TextEdit(RepositoryItemTextEdit properties) : base(properties)
        {
            Box = Host(new TextBox { BorderStyle = BorderStyle.FixedSingle });
            Box.TextChanged += (s, e) => { if (!syncing) OnUserText(Box.Text); OnTextChanged(e); };
        }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        public TextBox MaskBox => Box;
        protected virtual void OnUserText(string text) { if (ReadOnly) UpdateDisplay(); else SetEditValue(text); }
        protected override void UpdateDisplay()
        {
            string t = GetDisplayText() ?? "";
            if (Box.Text != t) Run(() => Box.Text = t);
        }
        public override string Text { get => Box.Text; set => SetText(value); }
        public override void SelectAll() => Box.SelectAll();
        public int SelectionStart { get => Box.SelectionStart; set => Box.SelectionStart = value; }
        public int SelectionLength { get => Box.SelectionLength; set => Box.SelectionLength = value; }
        public string SelectedText { get => Box.SelectedText; set => Box.SelectedText = value; }
        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Box.PasswordChar = Properties.PasswordChar;
            Box.ReadOnly = ReadOnly || Properties is RepositoryItemButtonEdit b && b.TextEditStyle != TextEditStyles.Standard;
            if (Box.ReadOnly && !Properties.Appearance.Options.UseBackColor) Box.BackColor = SystemColors.Window;
            // A MaxLength of zero or less caps the box at 32767 characters in this stub, whereas
            // in DevExpress zero means no length limit.
            Box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            Box.CharacterCasing = Properties.CharacterCasing;
        }
    }

    // A TextEdit with a drop-down button at its right end.
    public class ButtonEdit : TextEdit
    {
        readonly Button button;
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        protected ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            button = new Button { TabStop = false, FlatStyle = FlatStyle.Flat, BackColor = SystemColors.Control };
            button.FlatAppearance.BorderColor = SystemColors.ControlDark;
            button.Paint += (s, e) =>
            {
                int cx = button.Width / 2, cy = button.Height / 2;
                e.Graphics.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
            };
            button.Click += (s, e) => OnButtonClick();
            Controls.Add(button);
        }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event EventHandler ButtonClick;
        protected override int ButtonWidth => 18;
        protected virtual void OnButtonClick() => ButtonClick?.Invoke(this, EventArgs.Empty);
        protected override void LayoutInner()
        {
            base.LayoutInner();
            button?.SetBounds(Width - ButtonWidth, Box.Top, ButtonWidth, Box.Height);
        }
    }

    // A ButtonEdit whose button (or a click/double-click on the text, per Properties.ShowDropDown) opens a drop-down.
    public class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown popup;
        public PopupBaseEdit() : this(new RepositoryItemPopupBase()) { }
        protected PopupBaseEdit(RepositoryItemPopupBase properties) : base(properties)
        {
            Box.Click += (s, e) => { if (Properties.ShowDropDown == ShowDropDown.SingleClick && Box.ReadOnly) ShowPopup(); };
            Box.DoubleClick += (s, e) => { if (Properties.ShowDropDown == ShowDropDown.DoubleClick) ShowPopup(); };
        }
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        public bool IsPopupOpen => popup != null && popup.Visible;
        public event EventHandler Popup;
        public event EventHandler Closed;
        protected virtual Control CreatePopupControl() => null;
        public virtual void ShowPopup()
        {
            if (ReadOnly || !Enabled || IsPopupOpen) return;
            var c = CreatePopupControl();
            if (c == null) return;
            popup = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
            popup.Items.Add(new ToolStripControlHost(c) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = c.Size });
            popup.Closed += (s, e) => { OnPopupClosed(); Closed?.Invoke(this, EventArgs.Empty); };
            popup.Show(this, new Point(0, Height));
            Popup?.Invoke(this, EventArgs.Empty);
        }
        public virtual void ClosePopup() => popup?.Close();
        protected virtual void OnPopupClosed() { }
        protected override void OnButtonClick() { base.OnButtonClick(); if (IsPopupOpen) ClosePopup(); else ShowPopup(); }
    }

    // EditValue is the chosen item (or typed text in the Standard style); SelectedIndex follows it.
    // An index out of range selects nothing instead of throwing.
    public class ComboBoxEdit : BaseEdit
    {
        readonly ComboBox box;
        int lastIndex = -1;
        public ComboBoxEdit() : base(new RepositoryItemComboBox())
        {
            box = Host(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, FlatStyle = FlatStyle.Flat });
            box.SelectedIndexChanged += (s, e) =>
            {
                if (syncing) return;
                if (ReadOnly) { UpdateDisplay(); return; }
                if (box.SelectedIndex >= 0 && box.SelectedIndex < Items.Count) SetEditValue(Items[box.SelectedIndex]);
            };
            box.TextChanged += (s, e) =>
            {
                if (!syncing && box.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    if (ReadOnly) UpdateDisplay(); else SetEditValue(ItemFromText(box.Text));
                }
                OnTextChanged(e);
            };
        }
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        ComboBoxItemCollection Items => Properties.Items;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public int SelectedIndex
        {
            get => EditValue == null ? -1 : Items.IndexOf(EditValue);
            set => EditValue = value >= 0 && value < Items.Count ? Items[value] : null;
        }
        public object SelectedItem { get => SelectedIndex >= 0 ? Items[SelectedIndex] : null; set => EditValue = value; }
        /// <summary>
        /// The popup is the native ComboBox list, and no Popup or Closed events are raised, unlike
        /// the DevExpress ComboBoxEdit, which inherits them from PopupBaseEdit.
        /// </summary>
        public bool IsPopupOpen => box.DroppedDown;
        public void ShowPopup() => box.DroppedDown = true;
        public void ClosePopup() => box.DroppedDown = false;
        public override void SelectAll() => box.SelectAll();
        object ItemFromText(string text) => (object)Items.FirstOrDefault(i => Convert.ToString(i) == text) ?? text;
        protected override void SetText(string text) => EditValue = text == null ? null : ItemFromText(text);
        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            int i = SelectedIndex;
            if (i == lastIndex) return;
            lastIndex = i;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void UpdateDisplay()
        {
            Run(() =>
            {
                int i = SelectedIndex;
                if (box.SelectedIndex != i) box.SelectedIndex = i;
                string t = Convert.ToString(EditValue);
                if (box.DropDownStyle == ComboBoxStyle.DropDown && box.Text != t) box.Text = t;
            });
        }
        protected internal override void OnItemsChanged()
        {
            Run(() => { box.Items.Clear(); foreach (var i in Items) box.Items.Add(i); });
            lastIndex = SelectedIndex;
            UpdateDisplay();
        }
        protected internal override void OnPropertiesChanged()
        {
            var style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (box.DropDownStyle != style) Run(() => box.DropDownStyle = style);
            box.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            base.OnPropertiesChanged();
        }
    }

    // EditValue and Text are the checked items joined by the separator and a space; setting either checks the named items.
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        public CheckedComboBoxEdit() : base(new RepositoryItemCheckedComboBoxEdit()) { }
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        string Separator => Properties.SeparatorChar + " ";
        protected override Control CreatePopupControl()
        {
            var list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None, IntegralHeight = false };
            foreach (var i in Properties.Items) list.Items.Add(i, i.CheckState);
            list.Size = new Size(Math.Max(Width, 120), Math.Min(240, Math.Max(1, list.Items.Count) * list.ItemHeight + 6));
            list.ItemCheck += (s, e) =>
            {
                Properties.Items[e.Index].CheckState = e.NewValue;
                RefreshEditValue();
            };
            return list;
        }
        public void RefreshEditValue() => SetEditValue(string.Join(Separator, Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString())));
        public void CheckAll() { foreach (var i in Properties.Items) i.CheckState = CheckState.Checked; RefreshEditValue(); }
        protected override void UpdateDisplay()
        {
            var parts = Convert.ToString(EditValue).Split(Properties.SeparatorChar).Select(p => p.Trim()).ToList();
            foreach (var i in Properties.Items)
                i.CheckState = parts.Contains(i.ToString()) || parts.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
            base.UpdateDisplay();
        }
    }

    // EditValue is a DateTime or null (shown blank); the display pattern comes from DisplayFormat or the edit mask.
    public class DateEdit : BaseEdit
    {
        readonly DateTimePicker picker;
        public DateEdit() : base(new RepositoryItemDateEdit())
        {
            picker = Host(new DateTimePicker { Format = DateTimePickerFormat.Custom });
            picker.ValueChanged += (s, e) =>
            {
                if (syncing) return;
                if (ReadOnly) UpdateDisplay(); else SetEditValue(picker.Value);
            };
            UpdateDisplay();
        }
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        public override object EditValue
        {
            get => base.EditValue;
            set => base.EditValue = value is string s ? (DateTime.TryParse(s, out var d) ? (object)d : null) : value;
        }
        string Pattern
        {
            get
            {
                foreach (var p in new[] { Properties.DisplayFormat.FormatString, Properties.Mask.EditMask, Properties.EditFormat.FormatString })
                    if (!string.IsNullOrEmpty(p) && !p.Contains("{")) return p;
                return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            }
        }
        protected override string GetDisplayText() => EditValue is DateTime d ? d.ToString(Pattern) : "";
        protected override void UpdateDisplay()
        {
            if (picker == null) return;
            string old = picker.Text;
            Run(() =>
            {
                if (EditValue is DateTime d)
                {
                    picker.CustomFormat = Pattern;
                    picker.Value = d < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : d > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : d;
                }
                else picker.CustomFormat = " ";
            });
            if (picker.Text != old) OnTextChanged(EventArgs.Empty);
        }
    }

    // EditValue is the check state (ValueChecked/ValueUnchecked); a caption with <color=..> markup is drawn in colour.
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box;
        public CheckEdit() : base(new RepositoryItemCheckEdit())
        {
            InitEditValue(false);
            box = Host(new CheckBox { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, UseMnemonic = false });
            box.CheckedChanged += (s, e) =>
            {
                if (syncing) return;
                if (ReadOnly) UpdateDisplay(); else Checked = box.Checked;
            };
        }
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public bool Checked
        {
            get => EditValue is bool b ? b : Equals(EditValue, Properties.ValueChecked) || string.Equals(Convert.ToString(EditValue), "true", StringComparison.OrdinalIgnoreCase);
            set => EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked;
        }
        /// <summary>
        /// Only Checked and Unchecked exist in this stub: setting Indeterminate unchecks the box,
        /// whereas a DevExpress CheckEdit can hold an indeterminate state when grayed states are
        /// allowed.
        /// </summary>
        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value == CheckState.Checked; }
        bool Html => Properties.AllowHtmlDraw == DefaultBoolean.True && Properties.Caption.Contains("<");
        protected override string GetDisplayText() => Properties.Caption;
        protected override void SetText(string text) => Properties.Caption = text;
        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            CheckedChanged?.Invoke(this, e);
            CheckStateChanged?.Invoke(this, e);
        }
        protected override void UpdateDisplay() => Run(() => box.Checked = Checked);
        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            box.AutoCheck = !ReadOnly;
            box.Text = Html ? "" : Properties.Caption;
            LayoutInner();
            Invalidate();
        }
        protected override void LayoutInner() => box?.SetBounds(0, 0, Html ? 18 : Width, Height);
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Html) return;
            var a = Properties.Appearance;
            Color fore = !Enabled ? SystemColors.GrayText : a.Options.UseForeColor ? a.ForeColor : ForeColor;
            Font font = a.Options.UseFont && a.Font != null ? a.Font : Font;
            Utils.Html.Draw(e.Graphics, Properties.Caption, font, fore, new Point(20, (Height - font.Height) / 2));
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Html && !ReadOnly && e.Button == MouseButtons.Left) Checked = !Checked;
        }
    }
}
