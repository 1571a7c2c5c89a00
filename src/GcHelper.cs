/*
 * Configures DevExpress grids and moves data in and out of them. Setting clears every view's
 * columns, so AddColumn calls must come after it; the AddColumn overloads all funnel into the
 * seven-parameter one. Bind fills the grid from SQL through DBHelper, either as one table or as a
 * master table with a detail table related by Id, and BindFromExcel loads a spreadsheet instead.
 * Other helpers read focused or selected rows, export to .xls and keep per-view layouts as XML
 * under the Layout folder.
 */
namespace Avatar {
	using DevExpress.Data;
	using DevExpress.DataAccess.Excel;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Diagnostics;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	public abstract class GcHelper {
		/// <summary>
		/// 初始化Gc
		/// </summary>
		public static void Setting(GridControl gc, bool isEditable = false) {
			// Every view must be a GridView; the as cast gives null for any other kind and the
			// next member access throws.
			for (int i = 0; i < gc.ViewCollection.Count; i++) {
				(gc.ViewCollection[i] as GridView).Columns.Clear();
				(gc.ViewCollection[i] as GridView).OptionsView.ColumnAutoWidth = false;
				(gc.ViewCollection[i] as GridView).OptionsView.BestFitMode = GridBestFitMode.Full;

				//是否能编辑
				(gc.ViewCollection[i] as GridView).OptionsFind.AlwaysVisible = !isEditable;
				(gc.ViewCollection[i] as GridView).OptionsBehavior.Editable = isEditable;
				(gc.ViewCollection[i] as GridView).OptionsSelection.MultiSelect = true;
				// Editable grids select individual cells; read-only grids select whole rows and
				// keep the find panel always shown.
				if (isEditable) {
					(gc.ViewCollection[i] as GridView).OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
				} else {
					(gc.ViewCollection[i] as GridView).OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
				}
			}
		}

		private static void CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
		}

		#region 表格操作

		/// <summary>
		/// 给batton添加全选
		/// </summary>
		public static void InitSelectButton(SimpleButton btnSelect, GridView gv) {
			// The caption doubles as the toggle state: "全选" (select all) selects every row and
			// becomes "全不选"; any other caption clears the selection and resets to "全选".
			if (btnSelect.Text == "全选") {
				btnSelect.Text = "全不选";
				gv.SelectAll();
			} else {
				btnSelect.Text = "全选";
				gv.ClearSelection();
			}
		}

		/// <summary>
		/// gridview 加入列
		/// </summary>
		/// <param name="gv">gridview</param>
		/// <param name="name">字段</param>
		/// <param name="caption">标题</param>
		/// <param name="formatString">类型</param>
		/// <param name="summaryType">0.总数 1.最小值 2.最大值 3.计数 4.平均数 5.自定义 6.无</param>
		/// <param name="visible">是否显示</param>
		public static void AddColumn(GridView gv, string name, string caption, string formatString, int summaryType, bool visible, bool isImportForm = false) {
			//加列
			gv.Columns.Add(new GridColumn() {
				Name = name,
				FieldName = name,
				Caption = caption,
				Visible = visible,
				Tag = isImportForm,
			});

			//格式化
			if (formatString != null) {
				// Name and FieldName are the same string, so the column just added is found by it;
				// a null formatString keeps the default display format.
				gv.Columns[name].DisplayFormat.FormatString = formatString;
			}

			// The footer is shown for every column added, even when its summary is None.
			gv.OptionsView.ShowFooter = true;

			// Codes 0 to 5 map to Sum, Min, Max, Count, Average and Custom; 6 and any other value,
			// such as 7, give None.
			switch (summaryType) {
				case 0: gv.Columns[name].SummaryItem.SummaryType = SummaryItemType.Sum; break;
				case 1: gv.Columns[name].SummaryItem.SummaryType = SummaryItemType.Min; break;
				case 2: gv.Columns[name].SummaryItem.SummaryType = SummaryItemType.Max; break;
				case 3: gv.Columns[name].SummaryItem.SummaryType = SummaryItemType.Count; break;
				case 4: gv.Columns[name].SummaryItem.SummaryType = SummaryItemType.Average; break;
				case 5: gv.Columns[name].SummaryItem.SummaryType = SummaryItemType.Custom; break;
				case 6: gv.Columns[name].SummaryItem.SummaryType = SummaryItemType.None; break;
				default: gv.Columns[name].SummaryItem.SummaryType = SummaryItemType.None; break;
			}
		}

		/// <summary>
		/// gridview 加入列
		/// </summary>
		/// <param name="gv">gridview</param>
		/// <param name="name">字段</param>
		/// <param name="caption">标题</param>
		public static void AddColumn(GridView gv, string name, string caption, bool visible = true) {
			// A call with three strings, such as AddColumn(gv, "Qty", "Quantity"), resolves to
			// this overload: no format, no summary and isImportForm false.
			AddColumn(gv, name, caption, null, 6, visible);
		}

		/// <summary>
		/// gridview 加入列
		/// </summary>
		/// <param name="gv">gridview</param>
		/// <param name="name">字段</param>
		/// <param name="caption">标题</param>
		/// <param name="summaryType">0.总数 1.最小值 2.最大值 3.计数 4.平均数 5.自定义 6.无</param>
		public static void AddColumn(GridView gv, string name, string caption, int summaryType) {
			AddColumn(gv, name, caption, null, summaryType, true);
		}

		/// <summary>
		/// gridview 加入列
		/// </summary>
		/// <param name="gv">gridview</param>
		/// <param name="name">字段</param>
		/// <param name="caption">标题</param>
		/// <param name="formatString">类型</param>
		public static void AddColumn(GridView gv, string name, string caption, string formatString) {
			AddColumn(gv, name, caption, formatString, 6, true);
		}

		/// <summary>
		/// gridview 加入列
		/// </summary>
		/// <param name="gv">gridview</param>
		/// <param name="caption">字段及标题</param>
		/// <param name="summaryType">0.总数 1.最小值 2.最大值 3.计数 4.平均数 5.自定义 6.无</param>
		/// <param name="isImportForm">是否是导入专用属性</param>
		public static void AddColumn(GridView gv, string caption, int summaryType = 6, bool isImportForm = true) {
			// The caption is also the field name, and isImportForm defaults to true here but to
			// false in the full overload, so the flag stored in Tag differs between the two.
			AddColumn(gv, caption, caption, null, summaryType, true, isImportForm);
		}

		/// <summary>
		/// 绑定
		/// </summary>
		public static void Bind(GridControl gc, StringBuilder sql) {
			// The query result replaces the data source; the views are then best-fitted and left
			// with nothing selected.
			gc.DataSource = DBHelper.GetDataTable(sql.ToString());
			for (int i = 0; i < gc.ViewCollection.Count; i++) {
				(gc.ViewCollection[i] as GridView).BestFitColumns();
				(gc.ViewCollection[i] as GridView).ClearSelection();
			}
		}

		/// <summary>
		/// 绑定 主从表gc用（参数两条查询共用）
		/// </summary>
		public static void Bind(GridControl gc, StringBuilder sqlMaster, StringBuilder sqlDetail, params DbParameter[] parms) {
			// The same parms go to both queries, so they must cover the parameters of both SQL
			// texts.
			DataSet dsMaster = DBHelper.GetDataSet(sqlMaster.ToString(), parms);
			dsMaster.Tables[0].TableName = "Master";

			DataSet dsDetail = DBHelper.GetDataSet(sqlDetail.ToString(), parms);
			DataTable dtDetail = dsDetail.Tables[0];
			dtDetail.TableName = "Detail";
			// A DataTable can belong to only one DataSet, so the detail table leaves its own set
			// before joining the master's.
			dsDetail.Tables.Remove(dtDetail);
			dsMaster.Tables.Add(dtDetail);

			// Both tables need an Id column; each master row's children are the detail rows with
			// its Id, and with createConstraints false, duplicate master Ids or unmatched detail
			// rows raise no error.
			DataRelation relation = new DataRelation("单据明细", dsMaster.Tables["Master"].Columns["Id"], dsMaster.Tables["Detail"].Columns["Id"], false);
			dsMaster.Relations.Add(relation);
			// Only the master table is bound; detail rows reach the grid through the relation.
			gc.DataSource = dsMaster.Tables["Master"];

			for (int i = 0; i < gc.ViewCollection.Count; i++) {
				(gc.ViewCollection[i] as GridView).BestFitColumns();
			}
		}

		/// <summary>
		/// 从Excel导入数据
		/// </summary>
		public static string BindFromExcel(GridControl gc) {
			//导入文件
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Excel文件|*.xls;*.xlsx";
			dlg.InitialDirectory = Path.Combine(Application.StartupPath, "Excel");

			// On cancel the data source stays as it was, yet the views are still best-fitted and
			// the dialog's unset FileName is returned.
			if (dlg.ShowDialog() == DialogResult.OK) {
				ExcelDataSource excel = new ExcelDataSource();
				excel.FileName = dlg.FileName;
				excel.SourceOptions = new ExcelSourceOptions();
				// Empty spreadsheet rows are kept, and the first row supplies the column names.
				excel.SourceOptions.SkipEmptyRows = false;
				excel.SourceOptions.UseFirstRowAsHeader = true;
				gc.DataSource = excel;
				excel.Fill();
			}

			for (int i = 0; i < gc.ViewCollection.Count; i++) {
				(gc.ViewCollection[i] as GridView).BestFitColumns();
			}

			return dlg.FileName;
		}

		/// <summary>
		/// 获取焦点行的Id
		/// </summary>
		/// <param name="gv">GridView</param>
		/// <returns>焦点行Id</returns>
		public static string GetId(GridView gv) {
			// A focused handle of -1 gives an empty string; otherwise the Id comes back in single
			// quotes, so Id 42 gives "'42'" and a null cell gives "''".
			if (gv.FocusedRowHandle == -1) {
				return "";
			} else {
				return "'" + Convert.ToString(gv.GetRowCellValue(gv.FocusedRowHandle, "Id")) + "'";
			}
		}

		/// <summary>
		/// 获取焦点行列的值
		/// </summary>
		/// <param name="gv">GridView</param>
		/// <param name="fieldName">列名称</param>
		/// <returns>焦点行Id</returns>
		public static string GetString(GridView gv, string fieldName) {
			return Convert.ToString(gv.GetRowCellValue(gv.FocusedRowHandle, fieldName));
		}

		/// <summary>
		/// 获取焦点行列的值
		/// </summary>
		/// <param name="gv">GridView</param>
		/// <param name="row">行</param>
		/// <param name="col">列</param>
		/// <returns>焦点行Id</returns>
		public static string GetString(GridView gv, int row, int col) {
			// col indexes the Columns collection, not the visible order, so hidden or moved
			// columns can make it differ from what is shown.
			return Convert.ToString(gv.GetRowCellValue(row, gv.Columns[col]));
		}

		/// <summary>
		/// 获取焦点行列的值
		/// </summary>
		/// <param name="gv">GridView</param>
		/// <param name="row">行</param>
		/// <param name="col">列</param>
		/// <returns>焦点行Id</returns>
		public static decimal GetDecimal(GridView gv, int row, int col) {
			// A null or empty cell gives 0.
			string value = gv.GetRowCellValue(row, gv.Columns[col])?.ToString();
			// A whitespace-only cell also gives 0; other text goes through Convert.ToDecimal in
			// the current culture, so non-numeric text throws FormatException.
			return string.IsNullOrWhiteSpace(value) ? 0 : Convert.ToDecimal(value);
		}

		/// <summary>
		/// 获取选中行的Id
		/// </summary>
		/// <param name="gv">GridView</param>
		/// <returns>选中行Id</returns>
		public static string GetIds(GridView gv) {
			string ret = "";
			// Each selected Id is quoted and comma-joined in the order GetSelectedRows returns, so
			// Ids 7 and 9 give "'7','9'" and an empty selection gives an empty string.
			int[] rowIndexs = gv.GetSelectedRows();
			for (int i = 0; i < rowIndexs.Length; i++) {
				ret += "'" + gv.GetRowCellValue(rowIndexs[i], "Id") + "'";
				if (i < rowIndexs.Length - 1) {
					ret += ",";
				}
			}
			return ret;
		}

		#region 展开/折叠/保存布局/还原布局/删除布局

		/// <summary>
		/// 保存布局
		/// </summary>
		/// <param name="gc"></param>
		public static void SaveLayout(GridControl gc) {
			// Each view saves to Layout\<view Name>.xml under the startup folder, so views that
			// share a Name share one file.
			string path = Application.StartupPath + "\\Layout\\";
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
			for (int i = 0; i < gc.ViewCollection.Count; i++) {
				gc.ViewCollection[i].SaveLayoutToXml(string.Format("{0}{1}.xml", path, gc.ViewCollection[i].Name), OptionsLayoutBase.FullLayout);
			}
		}

		/// <summary>
		/// 还原布局
		/// </summary>
		/// <param name="gc"></param>
		public static void RestoreLayout(GridControl gc) {
			string fileName = "";
			for (int i = 0; i < gc.ViewCollection.Count; i++) {
				// This path must match the one SaveLayout builds; a view with no saved file keeps
				// its current layout.
				fileName = string.Format("{0}\\Layout\\{1}.xml", Application.StartupPath, gc.ViewCollection[i].Name);
				if (File.Exists(fileName)) {
					gc.ViewCollection[i].RestoreLayoutFromXml(fileName, OptionsLayoutBase.FullLayout);
				}
			}
		}

		/// <summary>
		/// 删除布局
		/// </summary>
		/// <param name="gc"></param>
		public static void DeleteLayout(GridControl gc) {
			string fileName = "";
			for (int i = 0; i < gc.ViewCollection.Count; i++) {
				// Only the file is removed; the view's current layout stays, apart from its
				// columns being best-fitted again.
				fileName = string.Format("{0}\\Layout\\{1}.xml", Application.StartupPath, gc.ViewCollection[i].Name);
				if (File.Exists(fileName))
					File.Delete(fileName);
				(gc.ViewCollection[i] as GridView).BestFitColumns();
			}
		}

		public static void ExpandedAllRows(GridView gvMaster) {
			for (int i = 0; i < gvMaster.RowCount; i++)
				gvMaster.SetMasterRowExpanded(i, true);
		}

		public static void CollapseAllRows(GridView gvMaster) {
			for (int i = 0; i < gvMaster.RowCount; i++)
				gvMaster.SetMasterRowExpanded(i, false);
		}

		#endregion 展开/折叠/保存布局/还原布局/删除布局

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="gc"></param>
		/// <param name="fileNamePrex"></param>
		/// <param name="autoOpen"></param>
		public static void Export(GridControl gc, string fileNamePrex, bool autoOpen = true) {
			// The suggested name is the prefix, then a 14-digit year-to-second stamp, then .xls.
			string fileName = fileNamePrex + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "导出Excel";
			dlg.Filter = "Excel文件(*.xls)|*.xls";
			dlg.FileName = fileName;
			if (dlg.ShowDialog() == DialogResult.OK) {
				// Nothing is written on cancel; after an export MT.Ok is called, and the file goes
				// to SystemHelper.OpenFile only when autoOpen is set.
				gc.ExportToXls(dlg.FileName);
				MT.Ok("导出成功");
				if (autoOpen)
					SystemHelper.OpenFile(dlg.FileName);
			}
		}

		#endregion 表格操作
	}
}
