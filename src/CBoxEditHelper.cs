/*
 * Fills DevExpress combo boxes with the values of one table column, read through DBHelper, as one
 * text item per row. The array overload does the work for several boxes at once. The single-box
 * extension reads column Content and selects nothing, and the checked variant fills a
 * CheckedComboBoxEdit the same way without setting a selection.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Data;

namespace Avatar
{
    /// <summary>
    /// 用表中某一列的内容填充下拉框；isHideTextEditor 为 true 时只能选择、不能输入
    /// </summary>
    public static class CBoxEditHelper
    {
        public static void InitComboBoxEdit(ComboBoxEdit[] cbbs, string tableName, string fieldName, bool isHideTextEditor, int selectedIndex)
        {
            // One query serves every box in the array.
            using (DataTable dt = DBHelper.GetDataTable(" select " + fieldName + " from " + tableName))
            {
                foreach (ComboBoxEdit cbb in cbbs)
                {
                    cbb.Properties.TextEditStyle = isHideTextEditor ? TextEditStyles.HideTextEditor : TextEditStyles.Standard;
                    // Clearing first makes a repeated call replace the items rather than append
                    // duplicates.
                    cbb.Properties.Items.Clear();
                    foreach (DataRow dr in dt.Rows) cbb.Properties.Items.Add(dr[0].ToString());
                    // Every box gets the same index, and -1 leaves no item selected.
                    cbb.SelectedIndex = selectedIndex;
                }
            }
        }

        public static void InitComboBoxEdit(this ComboBoxEdit cbb, string tableName, bool isHideTextEditor)
        {
            InitComboBoxEdit(new ComboBoxEdit[] { cbb }, tableName, "Content", isHideTextEditor, -1);
        }

        public static void InitCheckedComboBoxEdit(this CheckedComboBoxEdit ccbb, string tableName, string fieldName, bool isHideTextEditor)
        {
            using (DataTable dt = DBHelper.GetDataTable(" select " + fieldName + " from " + tableName))
            {
                ccbb.Properties.TextEditStyle = isHideTextEditor ? TextEditStyles.HideTextEditor : TextEditStyles.Standard;
                ccbb.Properties.Items.Clear();
                foreach (DataRow dr in dt.Rows) ccbb.Properties.Items.Add(dr[0].ToString());
            }
        }
    }
}
