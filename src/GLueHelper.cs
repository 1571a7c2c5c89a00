/*
 * Sets up DevExpress GridLookUpEdit controls as searchable drop-down lists backed by a DataTable.
 * InitColumn sets the text-editing style and popup behaviour, adds one grid column per field, and
 * attaches the static handlers in this class. Bind then chooses the display and value fields and
 * loads the rows from DBHelper. As the user types, filtering is deferred to FilterLookup, which
 * keeps rows where any column contains the typed text. Text that matches no row is added as a new
 * row, and each row's indicator shows its 1-based number.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Avatar
{
    class GLueHelper
    {

        // 初始化
        public static void InitColumn(DevExpress.XtraEditors.GridLookUpEdit glue, string[] fieldNames, string[] captions,bool IsCanEdit=true)// bool IsCanEdit = true  定义bool   IsCanEdit = true 必须在最后
        {
            // Clearing first means a later call replaces the column set rather than adding to it.
            glue.Properties.View.Columns.Clear();
            if (IsCanEdit)
            {
                glue.Properties.TextEditStyle = TextEditStyles.Standard;
            }
            else
            {
                glue.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            }

            glue.Properties.BestFitMode = BestFitMode.BestFitResizePopup;
            glue.Properties.ShowDropDown = ShowDropDown.DoubleClick;
            glue.Properties.ImmediatePopup = true;
            glue.Properties.NullText = "";
            // Typing reaches FilterLookup through EditValueChanging, and ProcessNewValue keeps
            // text that is not yet in the list as a new row.
            glue.EditValueChanging += EditValueChanging;

            glue.Properties.View.CustomDrawRowIndicator += CustomDrawRowIndicator;
            glue.ProcessNewValue += ProcessNewValue;

            // The widened indicator column leaves room for the row numbers drawn by
            // CustomDrawRowIndicator.
            glue.Properties.View.IndicatorWidth = 60;

            GridColumn gridColumn;
            // captions is indexed in step with fieldNames, so it needs at least as many entries.
            for (int i = 0; i < fieldNames.Length; i++)
            {
                gridColumn = new GridColumn();
                gridColumn.Name = fieldNames[i];
                // FilterLookup later reads FieldName from each column to build one search
                // condition per column.
                gridColumn.FieldName = fieldNames[i];
                gridColumn.Caption = captions[i];
                gridColumn.Visible = true;
                glue.Properties.View.Columns.Add(gridColumn);
            }
        }

        //绑定
        public static void Bind(DevExpress.XtraEditors.GridLookUpEdit glue, StringBuilder sql, string DisplayMember, string ValueMember = null)
        {
            //显示字段
            if (DisplayMember != null)
                glue.Properties.DisplayMember = DisplayMember;

            //内容字段（如果不特别指定就用显示字段名）
            if (ValueMember != null)
                glue.Properties.ValueMember = ValueMember;
            else
                glue.Properties.ValueMember = DisplayMember;

            // The DataTable loaded here is the source that ProcessNewValue appends to and
            // FilterLookup filters.
            using (DataTable dt = DBHelper.GetDataTable(sql))
            {
                glue.Properties.DataSource = dt;
            }
        }


        /// <summary>
        /// 获取GridLook某一字段值
        /// </summary>
        /// <param name="sender">DevExpress的Glue</param>
        /// <param name="fieldName">Glue选中项的字段名（注意大小写）</param>
        /// <returns></returns>
        public static string GetCellValue(object sender, string fieldName)
        {
            // Returns "" when nothing is chosen, but null when EditValue is set and no data row is
            // selected.
            if ((sender as DevExpress.XtraEditors.GridLookUpEdit).EditValue == null)
                return "";

            DataRowView dataRowView = ((sender as DevExpress.XtraEditors.GridLookUpEdit).GetSelectedDataRow() as DataRowView);

            if (dataRowView == null)
                return null;
            else
                return dataRowView.Row[fieldName].ToString();
        }

        /// <summary>
        /// BeginInvoke posts the filtering to the control's message queue, so it runs after this
        /// event returns instead of inside it.
        /// </summary>
        private static void EditValueChanging(object sender, ChangingEventArgs e)
        {
            (sender as Control).BeginInvoke(new MethodInvoker(() =>
            {
                FilterLookup(sender);
            }));
        }

        //这里指的是在DataSource中添加一个新的不重复的记录
        private static void ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            DataTable dataTable = (((sender as GridLookUpEdit).Properties as RepositoryItemLookUpEditBase).DataSource as DataTable);
            // If the source is not a DataTable, the event is left unhandled.
            if (dataTable == null)
                return;

            string DisplayMember = ((sender as GridLookUpEdit).Properties as RepositoryItemLookUpEditBase).DisplayMember;
            DataRow dataRow = dataTable.NewRow();
            // Only the display column is filled. Because Bind uses DisplayMember as ValueMember
            // when none is given, the new row then also supplies the value, and its other columns
            // stay empty.
            dataRow[DisplayMember] = e.DisplayValue.ToString();
            dataTable.Rows.Add(dataRow);

            ((sender as GridLookUpEdit).Properties as RepositoryItemLookUpEditBase).DataSource = dataTable;
            // Setting Handled marks the typed value as accepted.
            e.Handled = true;
        }

        //这里根据Glue每一列(ColumnView.Columns)建立过虑查询条件，查询会模糊匹配
        private static void FilterLookup(object sender)
        {
            GridLookUpEdit glueLookup = sender as GridLookUpEdit;
            GridView gridView = glueLookup.Properties.View;

            //获取私有obj的“extraFilter”字段对象
            FieldInfo fieldInfo = gridView.GetType().GetField("extraFilter", BindingFlags.NonPublic | BindingFlags.Instance);

            // The array holds one Like condition for each column.
            DevExpress.Data.Filtering.FunctionOperator[] filter = new DevExpress.Data.Filtering.FunctionOperator[gridView.Columns.Count];
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                string fieldName = gridView.Columns[i].FieldName;
                // For example, typed text "ab" becomes "%ab%", which matches any cell containing
                // "ab".
                string fValue = '%' + glueLookup.AutoSearchText + '%';

                // These conditions are joined with Or below, so a row stays visible if any of its
                // columns matches.
                filter[i] = new DevExpress.Data.Filtering.FunctionOperator("Like", new DevExpress.Data.Filtering.OperandProperty(fieldName),
                                                                      new DevExpress.Data.Filtering.OperandValue(fValue));
            }

            //将布尔逻辑对象转换为查询字符串
            string strFilter = new DevExpress.Data.Filtering.GroupOperator(DevExpress.Data.Filtering.GroupOperatorType.Or, filter).ToString();

            //将 obj 指定字段的值设置为指定的值
            fieldInfo.SetValue(gridView, strFilter);

            //执行GridView方法，获得反射类型
            MethodInfo methodInfo = gridView.GetType().GetMethod("ApplyColumnsFilterEx", BindingFlags.NonPublic | BindingFlags.Instance);

            //指定应该调用的方法
            methodInfo.Invoke(gridView, null);
        }


        private static void CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Only data rows (handle 0 or above) are numbered, so handle 0 shows "1".
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
            else
            {
                // The header and any other non-row indicator cells show "NO".
                e.Info.DisplayText = "NO";
            }
        }


    }
}
