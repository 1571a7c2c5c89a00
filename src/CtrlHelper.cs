/*
 * Static helpers for WinForms and DevExpress controls. They turn off end-user customization on bar
 * managers and layouts, look up controls by name, walk a control tree depth-first and log it, set
 * date editors to one format, restrict typed keys to numeric input, resize a label's font to fit
 * its bounds, and create buttons and text edits and place them in a LayoutControl at fixed pixel
 * bounds. The methods keep no shared state. GetAllControlsLog builds on GetAllControls, and
 * controls made by NewButton or NewTextEdit can be passed to AddItem or AddFlatItem.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Avatar
{
    public class CtrlHelper
    {
        /// <summary>
        /// 参数设置
        /// </summary>
        public static void SetBarManager(BarManager mgr)
        {
            mgr.AllowCustomization = false;
            mgr.AllowShowToolbarsPopup = false;
        }

        /// <summary>
        /// 参数设置
        /// </summary>
        public static void SetLayoutControl(LayoutControl layout)
        {
            // AutoSize stays off so the layout keeps its given size and scrolls when content
            // overflows; the GrowAndShrink mode only takes effect if AutoSize is later turned on.
            layout.AutoScroll = true;
            layout.AutoSize = false;
            layout.AllowCustomization = false;
            layout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        /// <summary>
        /// 寻找控件
        /// </summary>
        /// <param name="fatherControl"></param>
        /// <param name="controlName"></param>
        /// <returns></returns>
        public static Control FindControl(Control fatherControl, string controlName)
        {
            // Only direct children are searched, not nested ones; with duplicate names the first
            // in Controls order wins, and null means no match.
            foreach (Control control in fatherControl.Controls)
            {
                if (control.Name == controlName) return control;
            }
            return null;
        }

        /// <summary>
        /// 获取控件列表
        /// </summary>
        /// <param name="form"></param>
        public static void GetAllControlsLog(Form form)
        {
            List<Control> list = new List<Control>();
            GetAllControls(form, list);

            string log = "窗口名称：" + form.Name + "\r\n";
            string lastParent = "";
            for (int i = 0; i < list.Count; i++)
            {
                // Entries are grouped by parent Name, so different parents with the same name
                // count as one group. A blank line follows the first entry of each new group: for
                // A and B under P and C under Q, A and C get a blank line after them and B does
                // not.
                if (i > 0) lastParent = list[i - 1].Parent.Name;
                if (lastParent == list[i].Parent.Name)
                    log = log + "父控件：" + list[i].Parent.Name + "， 控件类型：" + list[i].GetType().Name + "， 控件名称：" + list[i].Name + "\r\n";
                else
                    log = log + "父控件：" + list[i].Parent.Name + "， 控件类型：" + list[i].GetType().Name + "， 控件名称：" + list[i].Name + "\r\n\r\n";
            }
            MB.Log(log);
        }

        /// <summary>
        /// 获取所有控件
        /// </summary>
        public static void GetAllControls(Control fatherControl, List<Control> list)
        {
            Control.ControlCollection controls = fatherControl.Controls;
            // Pre-order depth-first traversal: each control is added before its own children, and
            // the recursion ends at controls with empty collections.
            foreach (Control control in controls)
            {
                list.Add(control);
                if (control.Controls != null) GetAllControls(control, list);
            }
        }

        /// <summary>
        /// 初始化DateEdit的样式
        /// </summary>
        public static void InitDateEditStyle(DateEdit dateEdit)
        {
            // Display, edit and mask all use one pattern, so typed and shown values match, and the
            // editor starts at the current local time.
            dateEdit.DateTime = System.DateTime.Now;
            dateEdit.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            dateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            dateEdit.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            dateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            dateEdit.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm:ss";
        }

        /// <summary>
        /// 仅允许输入数字
        /// </summary>
        public static void TextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects every key except digits, backspace, '.' and '-'. The later checks look at
            // the whole Text, not the caret: '-' is accepted only while the field is empty, and
            // '.' is rejected if Text is empty, is just "-", or already holds a '.', so "-5" then
            // '.' gives "-5.". The sender must be a TextEdit; otherwise the cast yields null and
            // the Text reads throw.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == '-')
            {
                if ((sender as TextEdit).Text != "")
                {
                    e.Handled = true;
                }
            }
            if (e.KeyChar == '.' && (sender as TextEdit).Text.IndexOf('.') != -1)
            {
                e.Handled = true;
            }
            if ((e.KeyChar == '.') && ((sender as TextEdit).Text == ""))
            {
                e.Handled = true;
            }
            if (((sender as TextEdit).Text == "-") && (e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same rules as TextEdit_KeyPress, applied to a ComboBoxEdit sender.
        /// </summary>
        public static void ComboBoxEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == '-')
            {
                if ((sender as ComboBoxEdit).Text != "")
                {
                    e.Handled = true;
                }
            }
            if (e.KeyChar == '.' && (sender as ComboBoxEdit).Text.IndexOf('.') != -1)
            {
                e.Handled = true;
            }
            if ((e.KeyChar == '.') && ((sender as ComboBoxEdit).Text == ""))
            {
                e.Handled = true;
            }
            if (((sender as ComboBoxEdit).Text == "-") && (e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// stepSize must be positive; at zero the font size never changes, so the loops cannot end
        /// while the text does not fit.
        /// </summary>
        public static void AutoSizeLabelColtrol(LabelControl label, float stepSize = 0.5f)
        {
            // 缩小
            while (true)
            {
                // Shrink phase: with stepSize 0.5, a 12pt font whose text measures 130 wide in a
                // 100-wide label tries 11.5, 11 and so on until the text fits both dimensions or
                // the next size would be zero or less.
                Size textSize = TextRenderer.MeasureText(label.Text, label.Font);
                if (textSize.Width <= label.Width && textSize.Height <= label.Height)
                    break;

                if (label.Font.Size - stepSize <= 0)
                    break;

                label.Font = new Font(label.Font.FontFamily, label.Font.Size - stepSize, label.Font.Style);
            }

            // 放大
            while (label.Text.Length > 0 && label.Width > TextRenderer.MeasureText(label.Text, label.Font).Width)
            {
                // Grow phase, skipped for empty text: a font one step larger is tried, and the
                // last size that fits in both width and height is kept. A rejected font is
                // disposed because it was never assigned.
                var newFont = new Font(label.Font.FontFamily, label.Font.Size + stepSize, label.Font.Style);
                var newTextSize = TextRenderer.MeasureText(label.Text, newFont);
                if (newTextSize.Width > label.Width || newTextSize.Height > label.Height)
                {
                    newFont.Dispose();
                    return;
                }

                label.Font = newFont;
            }
        }

        /// <summary>
        /// 控件放入布局的根组，不留边距：标题在控件左边（按钮和表格不显示标题）
        /// </summary>
        public static void AddFlatItem(LayoutControl layout, Control control, string text, int x, int y, int width, int height = 26)
        {
            // Buttons and grids get no caption. Other controls are shifted right and narrowed by
            // 64 px for the caption: x=10 and width=200 give bounds (74, y, 136, 26).
            bool isCaption = !(control is SimpleButton || control is DevExpress.XtraGrid.GridControl);
            control.Bounds = new Rectangle(isCaption ? x + 64 : x, y, isCaption ? width - 64 : width, height);
            layout.Controls.Add(control);
            LayoutControlItem item = new LayoutControlItem();
            item.Control = control;
            item.Text = text;
            item.TextVisible = isCaption;
            layout.Root.Items.Add(item);
        }

        /// <summary>
        /// 控件放入布局：标题在控件左边（text 为 null 时不显示标题），默认放入布局的根组
        /// </summary>
        public static LayoutControlItem AddItem(LayoutControl layout, Control control, string text, int x, int y, int width, int height = 36, LayoutControlGroup group = null)
        {
            // With a caption, text "Name", x=0, y=0, width=300 and height=36 give bounds (79, 4,
            // 211, 28). With null text they give (15, 4, 275, 28), and the item text falls back to
            // control.Text but stays hidden.
            int captionWidth = text == null ? 0 : 64;
            control.Bounds = new Rectangle(x + captionWidth + 15, y + 4, width - captionWidth - 25, height - 8);
            layout.Controls.Add(control);
            LayoutControlItem item = new LayoutControlItem();
            item.Control = control;
            item.Text = text ?? control.Text;
            item.TextVisible = text != null;
            item.TextSize = new Size(captionWidth, 17);
            (group ?? layout.Root).Items.Add(item);
            return item;
        }

        /// <summary>
        /// The click handler is attached before returning. The name allows later lookup through
        /// FindControl.
        /// </summary>
        public static SimpleButton NewButton(string name, string text, System.EventHandler click, bool enabled = true)
        {
            SimpleButton btn = new SimpleButton();
            btn.Name = name;
            btn.Text = text;
            btn.Enabled = enabled;
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// Only the name is set; TextEdit_KeyPress can be attached afterwards for numeric input.
        /// </summary>
        public static TextEdit NewTextEdit(string name)
        {
            TextEdit txt = new TextEdit();
            txt.Name = name;
            return txt;
        }
    }
}
