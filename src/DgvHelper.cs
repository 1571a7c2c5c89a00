/*
 * Static helpers for WinForms DataGridView controls: styling grids, building columns from rows of
 * the tb_DataGridView table, binding query results, reading typed cell values, swapping rows,
 * exporting to tab-separated text and showing a DevExpress popup menu that toggles column
 * visibility. Column layout is stored in tb_DataGridView, keyed by ColumnName and by a Title
 * matched with LIKE against the grid's Name. InitColumn reads Sort, Width and IsVisible from that
 * table, SaveStyle writes Sort and Width back, and BarCheckItem_Click writes IsVisible, so all
 * three depend on the grid's Name being set consistently. Setting hooks RowPostPaint so that row
 * numbers are drawn in the row headers.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Avatar
{
    public abstract class DgvHelper
    {
        /// <summary>
        /// 清空当前行单元格
        /// </summary>
        public static void CleanCurrRow(DataGridView dgv)
        {
            // Commits any in-progress edit before the cells are overwritten; CurrentRow must be
            // non-null or the index lookup throws.
            dgv.EndEdit();
            // Every cell of the current row is set to an empty string rather than null.
            for (int i = 0; i < dgv.ColumnCount; i++)
                dgv.Rows[dgv.CurrentRow.Index].Cells[i].Value = "";
        }

        /// <summary>
        /// 清空dgv
        /// </summary>
        public static void CleanAllRow(DataGridView dgv)
        {
            dgv.EndEdit();
            // Walks every row and every column, setting each cell to an empty string; rows are
            // kept, only their values are cleared.
            for (int i = 0; i < dgv.RowCount; i++)
            {
                for (int j = 0; j < dgv.ColumnCount; j++)
                    dgv.Rows[i].Cells[j].Value = "";
            }
        }

        /// <summary>
        /// 复制到底部
        /// </summary>
        /// <param name="dgv"></param>
        public static void CopyCurrCellToBelow(DataGridView dgv)
        {
            // The value is read once and written into the same column of the current row and every
            // row below it, while rows above are untouched; with 5 rows and current row 2, rows 2,
            // 3 and 4 receive it.
            object value = dgv.CurrentCell.Value;

            for (int i = dgv.CurrentRow.Index; i < dgv.RowCount; i++)
            {
                dgv.Rows[i].Cells[dgv.CurrentCell.ColumnIndex].Value = value;
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="dgv"></param>
        public static void ExportToExcel(DataGridView dgv, string fileName = "")
        {
            // The default name is a prefix plus the current time in yyyyMMdd_HHmmss form, so
            // repeated exports get distinct suggested names.
            if (fileName.Length == 0) fileName = "导出日期" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Title = "保存EXECL文件";
            saveFileDlg.Filter = "EXECL文件(*.xls) |*.xls |所有文件(*.*) |*.*";
            saveFileDlg.DefaultExt = ".xls";
            saveFileDlg.FileName = fileName + saveFileDlg.DefaultExt;
            saveFileDlg.FilterIndex = 1;
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                string fileNameString = saveFileDlg.FileName;
                // The existing file is deleted first because FileMode.OpenOrCreate does not
                // truncate, and a shorter export written over a longer file would otherwise leave
                // old bytes at its end.
                if (File.Exists(fileNameString))
                    File.Delete(fileNameString);
                FileStream objFileStream;
                StreamWriter objStreamWriter;
                string strLine = "";
                objFileStream = new FileStream(fileNameString, FileMode.OpenOrCreate, FileAccess.Write);
                // Content is tab-separated UTF-16 text saved with an .xls extension, not a binary
                // workbook.
                objStreamWriter = new StreamWriter(objFileStream, System.Text.Encoding.Unicode);
                // Header line holds each visible column's HeaderText followed by a tab; hidden
                // columns are skipped here and in every data row, so the fields stay aligned with
                // the headers.
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    if (dgv.Columns[i].Visible)
                    {
                        strLine = strLine + dgv.Columns[i].HeaderText + '\t';
                    }
                }
                objStreamWriter.WriteLine(strLine);
                strLine = "";
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Column 0 gets the same line-break and tab replacement as the columns after it.
                    if (dgv.Columns[0].Visible)
                    {
                        // A null cell is written as a single space plus tab, so the field count
                        // per line still matches the header.
                        if (dgv.Rows[i].Cells[0].Value == null)
                            strLine = strLine + " " + '\t';
                        else
                            strLine = strLine + dgv.Rows[i].Cells[0].Value.ToString().Replace("\r\n", " ").Replace("\t", " ") + '\t';
                    }
                    for (int j = 1; j < dgv.Columns.Count; j++)
                    {
                        if (dgv.Columns[j].Visible)
                        {
                            if (dgv.Rows[i].Cells[j].Value == null)
                                strLine = strLine + " " + '\t';
                            else
                            {
                                string cellText = dgv.Rows[i].Cells[j].Value.ToString();
                                // Only CRLF pairs and tabs are replaced, since either would break
                                // the one-line-per-row, tab-per-field layout; "a\r\nb\tc" becomes
                                // "a b c".
                                if (cellText.IndexOf("\r\n") >= 0)
                                    cellText = cellText.Replace("\r\n", " ");
                                if (cellText.IndexOf("\t") >= 0)
                                    cellText = cellText.Replace("\t", " ");
                                strLine = strLine + cellText + '\t';
                            }

                        }
                    }
                    objStreamWriter.WriteLine(strLine);
                    strLine = "";
                }
                // Closing the writer flushes its buffered text to the stream before the stream
                // itself is closed.
                objStreamWriter.Close();
                objFileStream.Close();
                // Only when MB.Ask returns true is the saved file passed to SystemHelper.OpenFile.
                if (MB.Ask("导出成功，是否现在打开？"))
                {
                    SystemHelper.OpenFile(saveFileDlg.FileName);
                }
            }
        }

        /// <summary>
        /// The button caption doubles as the toggle state: caption 全选 selects all rows and switches
        /// the caption to 全不选, any other caption clears the selection and resets it to 全选, so the
        /// button must start with 全选 for the first click to select.
        /// </summary>
        public static void InitSelectButton(SimpleButton btnSelect, DataGridView dgv)
        {
            if (btnSelect.Text == "全选")
            {
                btnSelect.Text = "全不选";
                dgv.SelectAll();
            }
            else
            {
                btnSelect.Text = "全选";
                dgv.ClearSelection();
            }
        }

        /// <summary>
        /// 初始化dgv样式
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="isFullRowSelect"></param>
        public static void Setting(DataGridView dgv, bool isFullRowSelect = true, bool isReadOnly = true)
        {
            dgv.ReadOnly = isReadOnly;
            dgv.BackgroundColor = Color.FromArgb(207, 221, 238);

            dgv.BorderStyle = BorderStyle.None;

            dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(207, 221, 238);
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ColumnHeadersHeight = 40;
            // Only the last column existing at this moment gets Fill and absorbs leftover width;
            // with zero columns nothing is set, and columns added later keep their own sizing.
            if (dgv.ColumnCount > 0) dgv.Columns[dgv.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgv.RowTemplate.Height = 45;
            dgv.RowHeadersWidth = 60;

            dgv.RowHeadersDefaultCellStyle.BackColor = Color.FromArgb(207, 221, 238);
            dgv.RowHeadersDefaultCellStyle.SelectionBackColor = Color.Cornsilk;
            dgv.RowHeadersDefaultCellStyle.SelectionForeColor = Color.Black;

            dgv.DefaultCellStyle.SelectionBackColor = Color.Cornsilk;
            dgv.DefaultCellStyle.SelectionForeColor = Color.Black;

            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;

            // Header BackColor and ForeColor set above only take effect with header visual styles
            // turned off, otherwise the system theme draws the headers.
            dgv.EnableHeadersVisualStyles = false;
            if (isFullRowSelect) dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Call once per grid: each call subscribes RowPostPaint again, and every subscription
            // paints the row numbers once more.
            dgv.RowPostPaint += new DataGridViewRowPostPaintEventHandler(RowPostPaint);
        }

        public static void AddRows(DataGridView dgv, int num = 10)
        {
            // Adds num empty rows, 10 by default; rows cannot be added this way to a grid that has
            // a DataSource, where the call throws InvalidOperationException.
            dgv.Rows.Add(num);
        }

        public static void AddColumn(DataGridView dgv, string name, string headerText, int width, bool isVisible = true)
        {
            // DataPropertyName equals Name so that a bound DataTable column of that name fills
            // this column; sorting by header click is disabled.
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = headerText;
            col.Visible = isVisible;
            col.Width = width;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgv.Columns.Add(col);
        }


        #region 初始化--根据表【tb_DataGridView】，实际作用为表格赋予代码控制显示/隐藏的初始化

        /// <summary>
        /// Removes all existing columns and rebuilds them from tb_DataGridView rows whose Title
        /// contains the grid's Name, ordered by Sort, which is the DisplayIndex saved by SaveStyle.
        /// </summary>
        public static void InitColumn(DataGridView dgv, bool isFullRowSelect = false, bool isReadOnly = false)
        {
            dgv.Columns.Clear();
            dgv.AllowUserToAddRows = false;
            // With AutoGenerateColumns off, a later bind fills only the configured columns and
            // adds none for other DataTable columns.
            dgv.AutoGenerateColumns = false;
            dgv.ReadOnly = isReadOnly;
            dgv.EditMode = DataGridViewEditMode.EditOnEnter;
            dgv.AllowUserToOrderColumns = true;
            if (isFullRowSelect) dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            else dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;

            StringBuilder sb = new StringBuilder();
            sb.Append(" select *                             ");
            sb.Append(" from  tb_DataGridView                ");
            // Title is matched as a substring, so any Title that merely contains this grid's Name
            // also contributes its rows.
            sb.Append(" where Title like '%" + EscapeSql(dgv.Name) + "%'");
            sb.Append(" order by Sort                        ");

            using (DataTable dt = DBHelper.GetDataTable(sb.ToString()))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.Name = dt.Rows[i]["ColumnName"].ToString();
                    col.DataPropertyName = dt.Rows[i]["ColumnName"].ToString();
                    col.HeaderText = dt.Rows[i]["ColumnText"].ToString();
                    // Width and IsVisible must be non-null: Convert throws on DBNull; IsVisible
                    // may be a bit or the "True"/"False" text that BarCheckItem_Click writes.
                    col.Width = Convert.ToInt32(dt.Rows[i]["Width"]);

                    col.Visible = Convert.ToBoolean(dt.Rows[i]["IsVisible"]);
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;

                    dgv.Columns.Add(col);

                }
            }
        }


        #endregion



        #region 数据绑定

        /// <summary>
        /// Runs the query and binds the result; any exception is reported through MT.Error and
        /// swallowed, so the caller gets no failure signal and the grid keeps its previous data.
        /// </summary>
        public static void Bind(DataGridView dgv, StringBuilder sql)
        {
            try
            {
                using (DataTable dt = DBHelper.GetDataTable(sql.ToString()))
                {
                    dgv.DataSource = dt;
                }
                // Setting this after DataSource has no effect on the current bind and only affects
                // later ones.
                dgv.AutoGenerateColumns = false; //自动产生列
                // Clearing the selection after binding leaves no row highlighted.
                dgv.ClearSelection();//清除选中行
            }
            catch (Exception ex)
            {
                MT.Error("DgvHelper.Bind: " + ex.Message);
            }
        }

        public static void Bind(DataGridView dgv, DataTable dt)
        {
            // Binds the given table as is, with no selection clearing or column setup.
            dgv.DataSource = dt;
        }

        #endregion



        #region 移动 上下

        /// <summary>
        /// 往上移动
        /// </summary>
        public static void MoveUp(DataGridView dgv)
        {
            // Swaps the current row with the one above inside the bound DataTable, so DataSource
            // must be a DataTable whose row order matches the grid's (no sort or filter).
            int row = dgv.CurrentRow.Index;

            if (row <= 0) return;//第一行 

            using (DataTable dt = (DataTable)dgv.DataSource)
            {
                // Both rows are copied into new DataRows field by field before anything is
                // removed, since removal detaches the originals; the reinserted rows therefore
                // have the Added state.
                DataRow dr = dt.NewRow();//UP复制
                for (int i = 0; i < dt.Columns.Count; i++)
                    dr[i] = dt.Rows[row - 1][i];

                DataRow drNew = dt.NewRow();//DOWN复制
                for (int i = 0; i < dt.Columns.Count; i++)
                    drNew[i] = dt.Rows[row][i];

                // The higher index is removed first so the lower index still points at the right
                // row; with row 3, index 3 then 2 are removed, old row 3 goes in at 2 and old row
                // 2 at 3.
                dt.Rows.RemoveAt(row);//删除 UP
                dt.Rows.RemoveAt(row - 1);//删除 DOWN

                dt.Rows.InsertAt(drNew, row - 1);//插入新record

                dt.Rows.InsertAt(dr, row);

                dgv.DataSource = dt;//绑定

                dgv.ClearSelection();//清除选中行
                dgv.Rows[row - 1].Selected = true;//选择显示新排序项
                // The current cell follows the moved row, using the first displayed column so it
                // lands in a visible column.
                dgv.CurrentCell = dgv.Rows[row - 1].Cells[dgv.FirstDisplayedCell.ColumnIndex];
            }
        }

        /// <summary>
        /// 往下移动
        /// </summary>
        public static void MoveDown(DataGridView dgv)
        {
            int row = dgv.CurrentRow.Index;

            // Nothing to do on the last row, since there is no row below to swap with.
            if (dgv.CurrentRow.Index == dgv.RowCount - 1) return;//最后一行 

            using (DataTable dt = (DataTable)dgv.DataSource)
            {
                DataRow dr = dt.NewRow();//DOWN复制
                for (int i = 0; i < dt.Columns.Count; i++)
                    dr[i] = dt.Rows[row][i];

                DataRow drNew = dt.NewRow();//UP复制
                for (int i = 0; i < dt.Columns.Count; i++)
                    drNew[i] = dt.Rows[row + 1][i];

                // Same order rule as MoveUp: with row 1, index 2 then 1 are removed, old row 2 is
                // inserted at 1 and old row 1 at 2.
                dt.Rows.RemoveAt(row + 1);//删除
                dt.Rows.RemoveAt(row);//删除

                dt.Rows.InsertAt(drNew, row);//插入新record
                dt.Rows.InsertAt(dr, row + 1);

                dgv.DataSource = dt;//绑定

                dgv.ClearSelection();//清除选中行
                dgv.Rows[row + 1].Selected = true;//选择显示新排序项
                dgv.CurrentCell = dgv.Rows[row + 1].Cells[dgv.FirstDisplayedCell.ColumnIndex];
            }
        }

        #endregion 移动 上下



        #region 获取

        /// <summary>
        /// 获取当前Id
        /// </summary>
        public static string GetId(DataGridView dgv)
        {
            // Returns the current row's Id wrapped in single quotes for use in SQL, "" when there
            // is no current row, and '' when the cell is null.
            if (dgv.CurrentRow == null) return "";
            return "'" + Convert.ToString(dgv.CurrentRow.Cells["Id"].Value) + "'";
        }

        /// <summary>
        /// 获取选中行Ids
        /// </summary>
        public static string GetIds(DataGridView dgv)
        {
            string ids = "";
            // Builds a comma-separated, quoted list for SQL IN clauses: two selected rows with ids
            // a and b give 'a','b'; with no selection the result is "".
            for (int i = 0; i < dgv.SelectedRows.Count; i++)
            {
                ids += "'" + Convert.ToString(dgv.SelectedRows[i].Cells["Id"].Value) + "'";//Guid加单引号
                if (i < dgv.SelectedRows.Count - 1) ids += ",";
            }
            return ids;
        }

        /// <summary>
        /// Same as GetIds but reads the named column instead of Id.
        /// </summary>
        public static string GetIds(DataGridView dgv, string columnName)
        {
            string ids = "";
            for (int i = 0; i < dgv.SelectedRows.Count; i++)
            {
                ids += "'" + Convert.ToString(dgv.SelectedRows[i].Cells[columnName].Value) + "'";//Guid加单引号
                if (i < dgv.SelectedRows.Count - 1) ids += ",";
            }
            return ids;
        }


        /// <summary>
        /// 获取选中行
        /// </summary>
        public static string GetString(DataGridView dgv, string fieldName)
        {
            // Returns "" when no row is current and "" for a null cell, unlike the row-index
            // overload which returns null.
            return dgv.CurrentRow != null ? Convert.ToString(dgv.CurrentRow.Cells[fieldName].Value) : "";
        }

        public static string GetString(DataGridView dgv, Int32 row, string fieldName)
        {
            // Null and empty cells both yield null rather than "", so callers must check for null.
            object obj = dgv.Rows[row].Cells[fieldName].Value;
            if (string.IsNullOrEmpty(Convert.ToString(obj))) return null;
            return Convert.ToString(obj);
        }

        public static decimal GetDecimal(DataGridView dgv, Int32 row, string fieldName)
        {
            try
            {
                // Empty cells give 0, and the catch also turns unparsable text or a bad row index
                // into 0, so a failure reads the same as a real zero.
                if (string.IsNullOrEmpty(Convert.ToString(dgv.Rows[row].Cells[fieldName].Value))) return 0;
                return Convert.ToDecimal(dgv.Rows[row].Cells[fieldName].Value);
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// 获取选中行
        /// </summary>
        public static decimal GetDecimal(DataGridView dgv, string fieldName)
        {
            try
            {
                // With no current row this first access throws, and the catch returns 0.
                if (string.IsNullOrEmpty(Convert.ToString(dgv.CurrentRow.Cells[fieldName].Value))) return 0;
                return dgv.CurrentRow != null ? Convert.ToDecimal(dgv.CurrentRow.Cells[fieldName].Value) : 0;
            }
            catch
            {
                return 0;
            }
        }

        public static int GetInt(DataGridView dgv, Int32 row, string fieldName)
        {
            try
            {
                // Convert.ToInt32 rounds a decimal 3.5 to 4 and 2.5 to 2, while the text "3.5"
                // throws and falls into the catch, returning 0.
                if (string.IsNullOrEmpty(Convert.ToString(dgv.Rows[row].Cells[fieldName].Value))) return 0;
                return Convert.ToInt32(dgv.Rows[row].Cells[fieldName].Value);
            }
            catch
            {
                return 0;
            }
        }

        public static int GetInt(DataGridView dgv, string fieldName)
        {
            try
            {
                if (string.IsNullOrEmpty(Convert.ToString(dgv.CurrentRow.Cells[fieldName].Value))) return 0;
                return dgv.CurrentRow != null ? Convert.ToInt32(dgv.CurrentRow.Cells[fieldName].Value) : 0;
            }
            catch
            {
                return 0;
            }
        }

        #endregion


        #region 位置
        /// <summary>
        /// x and y are screen coordinates; the result packs indexes, not pixels: X is the row
        /// index, Y the column index, and each stays -1 when the point is in no displayed row or
        /// column, such as a header.
        /// </summary>
        public static Point GetRowFromPoint(DataGridView dgv, int x, int y)
        {
            int rowIndex = -1, columnIndex = -1;
            for (int i = 0; i < dgv.RowCount; i++)
            {
                // Rows that are not displayed give an empty rectangle, which contains no point, so
                // only visible rows can match.
                Rectangle rec = dgv.GetRowDisplayRectangle(i, false);
                if (dgv.RectangleToScreen(rec).Contains(x, y))
                    rowIndex = i;
            }
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                Rectangle rec = dgv.GetColumnDisplayRectangle(i, false);
                if (dgv.RectangleToScreen(rec).Contains(x, y))
                    columnIndex = i;
            }
            return new Point(rowIndex, columnIndex);
        }
        #endregion

        #region 从后向前删除
        /// <summary>
        /// 从后向前删除
        /// </summary>
        public static void DeleteSelectedRows(DataGridView dgv)
        {
            // Removing a row shrinks SelectedRows, so the loop counts down and index i-1 stays
            // valid after each removal.
            for (int i = dgv.SelectedRows.Count; i > 0; i--)
            {
                dgv.Rows.Remove(dgv.SelectedRows[i - 1]);
            }
        }
        #endregion

        #region 记忆列位置 宽度

        /// <summary>
        /// sender must be a DataGridView; one UPDATE per column writes its DisplayIndex as Sort and
        /// its Width, batched with semicolons and sent in a single ExecuteSql call, so a column the
        /// user dragged to the first position gets Sort 0 and comes first in the next InitColumn.
        /// </summary>
        public static void SaveStyle(object sender)
        {
            DataGridView dgv = sender as DataGridView;
            StringBuilder sb = new StringBuilder();
            string col;
            int sort, width;

            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                col = dgv.Columns[i].Name;
                sort = dgv.Columns[i].DisplayIndex;
                width = dgv.Columns[i].Width;

                sb.Append(" update tb_DataGridView set ");
                sb.Append(" Sort              =" + sort + ",");
                sb.Append(" Width             =" + width);
                sb.Append(" where ColumnName  ='" + EscapeSql(col) + "'");
                sb.Append(" and Title like '%" + EscapeSql(dgv.Name) + "%';");
            }
            DBHelper.ExecuteSql(sb);
        }
        #endregion


        #region HeaderMenu显示/隐藏菜单

        /// <summary>
        /// 鼠标右击，表头菜单栏的设置列的显示/隐藏
        /// </summary>
        public static void ShowHeaderMenu(object sender, DevExpress.XtraBars.PopupMenu popupMenu, Point mousePosition)
        {
            DataGridView dgv = sender as DataGridView;
            // Links are cleared so the menu is rebuilt on every call from the grid's current
            // columns.
            popupMenu.ClearLinks();

            var header = new BarHeaderItem();
            header.Caption = "设置列显示或隐藏";
            popupMenu.AddItem(header);

            // One check item per column, after the header item, each checked when its column is
            // visible.
            BarCheckItem[] items = new BarCheckItem[dgv.ColumnCount];

            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                items[i] = new BarCheckItem();
                // Each item carries everything the click handler needs: the grid in Tag, the
                // grid's Name in Description and the column name in Name.
                items[i].Tag = dgv;//用于赋值当前dgv
                items[i].Description = dgv.Name;//用于赋值当前dgv.name 记录按钮点击的设置
                items[i].Name = dgv.Columns[i].Name;
                items[i].Caption = dgv.Columns[i].HeaderText;
                items[i].Checked = dgv.Columns[i].Visible;
                items[i].ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(BarCheckItem_Click);
            }
            popupMenu.AddItems(items);
            popupMenu.ShowPopup(mousePosition);

        }

        /// <summary>
        /// 表头菜单栏的设置列的显示/隐藏  点击事件
        /// </summary>
        private static void BarCheckItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 更新数据库
            StringBuilder sb = new StringBuilder();
            sb.Append(" update tb_DataGridView ");
            // The item's Checked value at the moment of the event is written to IsVisible and
            // applied to the column, keeping table and grid in step; bool.ToString gives "True" or
            // "False", which InitColumn reads back with Convert.ToBoolean.
            sb.Append(" set    IsVisible   ='" + ((BarCheckItem)e.Item).Checked.ToString() + "'");
            sb.Append(" where  ColumnName  ='" + EscapeSql(e.Item.Name) + "'");
            sb.Append(" and    Title like '%" + EscapeSql(e.Item.Description) + "%'");

            (e.Item.Tag as DataGridView).Columns[e.Item.Name].Visible = ((BarCheckItem)e.Item).Checked;

            DBHelper.Update(sb);

        }
        #endregion


        #region 行号
        public static void RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // RowIndex is zero-based, so 1 is added to number rows from 1.
                string rowIdx = (e.RowIndex + 1).ToString(CultureInfo.CurrentUICulture);

                Font font = (sender as DataGridView).DefaultCellStyle.Font;
                SolidBrush brush = new SolidBrush((sender as DataGridView).RowHeadersDefaultCellStyle.ForeColor);
                // The number is drawn 20 pixels right and 4 down from the row's top-left corner,
                // which lies in the row header that Setting makes 60 pixels wide.
                float headerX = e.RowBounds.Location.X + 20;
                float headerY = e.RowBounds.Location.Y + 4;
                e.Graphics.DrawString(rowIdx, font, brush, headerX, headerY);
                // The brush is created and disposed on every paint; paint errors are reported
                // through MT.Error instead of propagating.
                brush.Dispose();
            }
            catch (Exception ex)
            {
                MT.Error("DgvHelper.RowPostPaint: " + ex.Message);
            }
        }
        #endregion


        //dgv编辑状态,弹出窗体的位置
        public static void SetPopupDgvPosition(DataGridView dgvFather, DataGridView dgvChild, DataGridViewCellEventArgs e)
        {
            //rowIndex==-1 columnIndex==-1不执行
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            // 当前 父dgv 位置
            int leftFather = dgvFather.Location.X;
            // Location is relative to the father's container and the cell rectangle is relative to
            // the father, so their sum is in the container's coordinates, and the child must sit
            // in the same container.
            int topFather = dgvFather.Location.Y;

            // 添加dgv 位置偏差
            int leftDiff = dgvFather.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
            // The cell rectangle comes from the cell that raised the event, so the child opens
            // under the clicked cell.
            int topDiff = dgvFather.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;

            // 计算出子dgv位置 根据实际情况出发
            int left = leftFather + leftDiff - 60;
            // With the father at (10, 50) and the cell at (200, 90), left is 10 + 200 - 60 = 150
            // and top is 50 + 90 + 27 = 167.
            int top = topFather + topDiff + 27;

            // 子dgv大小
            dgvChild.Width = dgvFather.Width - 100;
            // The child is 100 pixels narrower than the father; its height is left unchanged.
            dgvChild.Left = left;
            dgvChild.Top = top;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal: a'b becomes
        /// a''b; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null) return value;
            return value.Replace("'", "''");
        }
    }
}
