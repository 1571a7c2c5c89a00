/*
 * Checks GcHelper and the program's internal lookup helper on DevExpress grids bound to the test
 * database. Each control is hosted on a shown form so it has a handle and has processed its
 * messages before the asserts. The tests cover reading selected receipt ids and soft-deleting
 * those receipts, reading decimal cells, and a customer GridLookUpEdit that fills from its row,
 * filters as text is typed and keeps a number absent from its list. The lookup helper is reached
 * through reflection on the program's assembly by type name.
 */
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Avatar.Tests
{
    // The grid and lookup helpers on bound DevExpress grids: selected receipts, the customer lookup.
    public class GridTests : ProgramTest
    {
        private static Form Show(params Control[] controls)
        {
            // A plain host form; DoEvents then runs pending messages so the grids lay out their
            // rows.
            var form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // GLueHelper is internal to the program.
        private static object Glue(string method, params object[] args) =>
            typeof(GcHelper).Assembly.GetType("Avatar.GLueHelper").GetMethod(method).Invoke(null, args);

        [Fact]
        public void DeleteBySelectSoftDeletesTheSelectedReceiptsAndDropsTheirRows()
        {
            // Three undeleted receipts, a, b and c, ordered by ReceiptNo as NOa, NOb, NOc.
            foreach (var id in new[] { "a", "b", "c" })
                DBHelper.ExecuteSql("insert into tb_ReceiptMain (Id, ReceiptNo, IsDeleted) values ('" + id + "', 'NO" + id + "', 0)");
            var gv = new GridView { Name = "gvList" };
            var gc = new GridControl { MainView = gv };
            Show(gc);
            GcHelper.Setting(gc);
            GcHelper.AddColumn(gv, "Id", "编号", false);
            GcHelper.AddColumn(gv, "ReceiptNo", "单号");
            GcHelper.Bind(gc, new StringBuilder("select Id, ReceiptNo from tb_ReceiptMain where IsDeleted = 0 order by ReceiptNo"));
            // With nothing selected GetIds gives an empty string, and the delete call that follows
            // leaves every row, as the later counts show.
            Assert.Equal("", GcHelper.GetIds(gv));
            ReceiptHelper.DeleteReceiptBySelect(gv);

            gv.SelectRow(0);
            gv.SelectRow(2);
            // Ids of selected rows are quoted and comma-joined in row order.
            Assert.Equal("'a','c'", GcHelper.GetIds(gv));
            ReceiptHelper.DeleteReceiptBySelect(gv);
            // The deleted receipts leave the grid but stay in the table, flagged IsDeleted = 1.
            Assert.Equal(1, gv.RowCount);
            Assert.Equal("b", gv.GetRowCellValue(0, "Id"));
            // GetId now returns the one remaining row's id, quoted the same way.
            Assert.Equal("'b'", GcHelper.GetId(gv));
            Assert.Equal(2L, DBHelper.GetDataTable("select count(*) from tb_ReceiptMain where IsDeleted = 1 and Id in ('a', 'c')").Rows[0][0]);
        }

        [Fact]
        public void CellDecimalsReadNegativeAndEmptyValues()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("Price");
            // Prices are stored as text; "-3.5" must read as a negative decimal and the empty cell
            // as 0.
            dt.Rows.Add("-3.5");
            dt.Rows.Add("");
            var gv = new GridView();
            var gc = new GridControl { MainView = gv, DataSource = dt };
            Show(gc);
            Assert.Equal(-3.5m, GcHelper.GetDecimal(gv, 0, 0));
            Assert.Equal(0m, GcHelper.GetDecimal(gv, 1, 0));
        }

        [Fact]
        public void CustomerLookupFillsFromItsRowFiltersWhileTypingAndKeepsNewNumbers()
        {
            // Clearing first makes the two inserted customers the whole lookup list.
            DBHelper.ExecuteSql("delete from tb_Customer");
            DBHelper.ExecuteSql("insert into tb_Customer (Id, CustomerNo, CustomerName, CustomerPhone) values ('1', 'T01', '甲公司', '5550001'), ('2', 'T02', '乙公司', '5550002')");
            var glue = new GridLookUpEdit();
            glue.Properties.PopupView = new GridView();
            var other = new TextBox();
            Show(glue, other);
            // The last argument is passed as true; the column names and captions pair up by
            // position.
            Glue("InitColumn", glue, new[] { "CustomerNo", "CustomerName", "CustomerPhone" }, new[] { "客户编号", "客户名称", "客户电话" }, true);
            // CustomerNo is the value field, so the text typed into the editor is matched against
            // customer numbers.
            Glue("Bind", glue, new StringBuilder("select * from tb_Customer order by CustomerNo"), "CustomerNo", null);

            glue.Text = "T02";
            // Text equal to a number selects its row, and GetCellValue reads the name from it;
            // empty text gives an empty string.
            Assert.Equal("乙公司", Glue("GetCellValue", glue, "CustomerName"));
            glue.Text = "";
            Assert.Equal("", Glue("GetCellValue", glue, "CustomerName"));

            glue.Focus();
            // Typing into the focused mask box filters the popup view: 甲 matches one customer by
            // name.
            glue.MaskBox.Text = "甲";
            Application.DoEvents();
            Assert.Equal(1, glue.Properties.View.RowCount);
            // 0002 appears only in the phone 5550002, so the filter also searches the phone
            // column.
            glue.MaskBox.Text = "0002";
            Application.DoEvents();
            Assert.Equal("T02", glue.Properties.View.GetRowCellValue(0, "CustomerNo"));

            glue.MaskBox.Text = "T09";
            // Leaving with an unknown number keeps it as both EditValue and Text instead of
            // clearing it.
            other.Focus();
            Application.DoEvents();
            Assert.Equal("T09", glue.EditValue);
            Assert.Equal("T09", glue.Text);
            Assert.Equal("", Glue("GetCellValue", glue, "CustomerName"));
            // No name is found for T09, and the view grows to three rows.
            Assert.Equal(3, glue.Properties.View.RowCount);
        }
    }
}
