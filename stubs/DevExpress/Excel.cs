// Stand-in for the DevExpress controls, written from this program's callers: the Excel data source (reads the first
// worksheet of an .xls/.xlsx, or a CSV file, into a DataTable) and the grid's .xls export, both through NPOI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.DataAccess.Excel
{
    public abstract class ExcelSourceOptionsBase
    {
        public bool SkipEmptyRows { get; set; } = true;
        public bool UseFirstRowAsHeader { get; set; } = true;
    }

    public class ExcelSourceOptions : ExcelSourceOptionsBase { }

    public class CsvSourceOptions : ExcelSourceOptionsBase
    {
        public char ValueSeparator { get; set; } = ',';
    }

    public class ExcelDataSource : Component, IListSource
    {
        DataTable table = new DataTable();
        internal event EventHandler Filled;
        public string Name { get; set; }
        public string FileName { get; set; }
        public ExcelSourceOptionsBase SourceOptions { get; set; } = new ExcelSourceOptions();
        public void Fill()
        {
            table = ExcelFile.Read(FileName, SourceOptions ?? new ExcelSourceOptions());
            Filled?.Invoke(this, EventArgs.Empty);
        }
        bool IListSource.ContainsListCollection => false;
        IList IListSource.GetList() => table.DefaultView;
    }

    static class ExcelFile
    {
        internal static DataTable Read(string file, ExcelSourceOptionsBase options)
        {
            var rows = options is CsvSourceOptions csv ? ReadCsv(file, csv.ValueSeparator) : ReadSheet(file);
            bool Empty(object v) => v == null || v as string == "";
            if (options.SkipEmptyRows) rows = rows.Where(r => !r.All(Empty)).ToList();
            var table = new DataTable();
            int n = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
            object[] header = options.UseFirstRowAsHeader && rows.Count > 0 ? rows[0] : null;
            if (header != null) rows.RemoveAt(0);
            for (int i = 0; i < n; i++)
            {
                string name = header != null && i < header.Length && !Empty(header[i]) ? Convert.ToString(header[i]).Trim() : "Column" + (i + 1);
                for (int k = 1; table.Columns.Contains(name); k++) name = name.TrimEnd("0123456789_".ToCharArray()) + "_" + k;
                var types = rows.Where(r => i < r.Length && !Empty(r[i])).Select(r => r[i].GetType()).Distinct().ToList();
                table.Columns.Add(name, types.Count == 1 ? types[0] : typeof(string));
            }
            foreach (var r in rows)
            {
                var row = table.NewRow();
                for (int i = 0; i < r.Length; i++)
                    if (!Empty(r[i])) row[i] = table.Columns[i].DataType == typeof(string) ? Convert.ToString(r[i]) : r[i];
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table;
        }

        static List<object[]> ReadSheet(string file)
        {
            IWorkbook wb;
            using (var fs = File.OpenRead(file)) wb = WorkbookFactory.Create(fs);
            var sheet = wb.GetSheetAt(0);
            var rows = new List<object[]>();
            for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
            {
                var row = sheet.GetRow(i);
                rows.Add(row == null ? new object[0] : Enumerable.Range(0, Math.Max((int)row.LastCellNum, 0)).Select(k => Value(row.GetCell(k))).ToArray());
            }
            return rows;
        }

        static object Value(ICell cell)
        {
            if (cell == null) return null;
            var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric: return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.String: return cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                default: return null;
            }
        }

        static List<object[]> ReadCsv(string file, char sep)
        {
            var rows = new List<object[]>();
            var row = new List<object>();
            var cell = new StringBuilder();
            string s = File.ReadAllText(file);
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    if (c != '"') cell.Append(c);
                    else if (i + 1 < s.Length && s[i + 1] == '"') { cell.Append('"'); i++; }
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == sep) { row.Add(cell.ToString()); cell.Clear(); }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < s.Length && s[i + 1] == '\n') i++;
                    row.Add(cell.ToString()); cell.Clear();
                    rows.Add(row.ToArray()); row.Clear();
                }
                else cell.Append(c);
            }
            if (cell.Length > 0 || row.Count > 0) { row.Add(cell.ToString()); rows.Add(row.ToArray()); }
            return rows;
        }

        // The visible columns of the view under their captions, then its rows in view order, then the footer summaries.
        internal static void Write(ColumnView view, string file)
        {
            var wb = new HSSFWorkbook();
            var sheet = wb.CreateSheet("Sheet1");
            var dates = wb.CreateCellStyle();
            dates.DataFormat = wb.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
            var cols = view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            var head = sheet.CreateRow(0);
            for (int i = 0; i < cols.Count; i++)
            {
                head.CreateCell(i).SetCellValue(cols[i].Caption);
                sheet.SetColumnWidth(i, Math.Min(255 * 256, Math.Max(cols[i].Width, 40) * 40));
            }
            for (int r = 0; r < view.RowCount; r++)
            {
                var row = sheet.CreateRow(r + 1);
                for (int i = 0; i < cols.Count; i++)
                {
                    var cell = row.CreateCell(i);
                    switch (view.GetRowCellValue(r, cols[i]))
                    {
                        case null: case DBNull _: break;
                        case bool b: cell.SetCellValue(b); break;
                        case DateTime d: cell.SetCellValue(d); cell.CellStyle = dates; break;
                        case string s: cell.SetCellValue(s); break;
                        case IConvertible v when v.GetTypeCode() >= TypeCode.SByte && v.GetTypeCode() <= TypeCode.Decimal: cell.SetCellValue(v.ToDouble(null)); break;
                        case object o: cell.SetCellValue(o.ToString()); break;
                    }
                }
            }
            if (cols.Any(c => c.SummaryText() != ""))
            {
                var row = sheet.CreateRow(view.RowCount + 1);
                for (int i = 0; i < cols.Count; i++) row.CreateCell(i).SetCellValue(cols[i].SummaryText());
            }
            using (var fs = File.Create(file)) wb.Write(fs);
        }
    }
}
