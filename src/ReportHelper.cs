/*
 * Prints or previews the selected receipt or receipts through FastReport and records each print.
 * PrintReport loads the default template, then queries company data, a tb_Translate row, the
 * tb_ReceiptMain rows named by ReceiptMain.Id and, unless excluded, their detail lines into one
 * DataSet. It binds the template's optional bands Data1 to Data6 to those tables. ReportPrinted is
 * subscribed to the report's ReportPrinted event. It increments the print count for the same Id
 * list and refreshes the list form.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;

using System.Data;

using FastReport;

namespace Avatar
{    
    public class ReportHelper
    {
        //打印
        public static void PrintReport()
        {//打印报表            
            // Nothing can be printed until a receipt is selected, so the method stops here with a
            // message.
            if (string.IsNullOrEmpty(ReceiptMain.Id))
            {
                MT.Error("请先单击选择单据");
                return;
            }

            Report report = new Report();
            // The handler is attached before printing, so the print record is written through the
            // report's ReportPrinted event.
            report.ReportPrinted += ReportPrinted;
            StringBuilder sql = new StringBuilder();
            ArrayList sqlArr = new ArrayList();

            sql.Append(" select *               ");
            sql.Append(" from   tb_Template     ");
            // Sorting IsDefault descending puts the default template first, and only row 0 is
            // loaded.
            sql.Append(" order by IsDefault desc");
           
            using (DataTable tab = DBHelper.GetDataTable(sql))
            {
                // With no templates, the template editor is opened inside the main window and
                // printing stops.
                if (tab.Rows.Count == 0)
                {
                    MT.Error("没有模板，请先创建模板");

                    FrmTemplate frm = new FrmTemplate();
                    frm.MdiParent = FrmMain.Instance;
                    frm.Show();

                    return;
                }

                report.LoadFromString(tab.Rows[0]["Content"].ToString());
            }            

            sql.Clear();
            sql.Append(" select *         ");
            sql.Append(" from  tb_Company ");
            sqlArr.Add(sql.ToString());

            sql.Clear();
            sql.Append(" select *           ");
            sql.Append(" from  tb_Translate ");
            sql.Append(" where Id = '00000000-0000-0000-0000-000000000002'");
            sqlArr.Add(sql.ToString());

            sql.Clear();
            sql.Append(" select *                    ");
            sql.Append(" from   tb_ReceiptMain       ");
            sql.Append(" where  Id in (" + ReceiptMain.Id + ")");
            sqlArr.Add(sql.ToString());

            // The detail query is added only when AHelper.SOFTNO is absent from
            // ALLHelper.REPORT_NO_DETAIL.
            if (Array.IndexOf(ALLHelper.REPORT_NO_DETAIL, AHelper.SOFTNO) == -1)
            {
                sql.Clear();
                sql.Append(" select *                ");
                sql.Append(" from   tb_ReceiptDetail ");
                sql.Append(" where  Id in (" + ReceiptMain.Id + ")");
                sql.Append(" order  by [index]       ");
                sqlArr.Add(sql.ToString());
            }

            string[] tableName;
            // The names pair with the queries by position, so three queries mean no Detail table
            // is registered.
            if (sqlArr.Count == 3)
                tableName = new string[] { "Com", "Tran", "Master" };
            else
                tableName = new string[] { "Com", "Tran", "Master", "Detail" };

            using (DataSet ds = DBHelper.GetDataSet(sqlArr, tableName))
            {
                // Registering the DataSet lets the bands below find each table by its name from
                // tableName.
                report.RegisterData(ds, true);

                // Each band is optional in a template and is bound only if present. Data1, Data3
                // and Data5 take master rows, while Data2, Data4 and Data6 take detail rows.
                DataBand data1 = (DataBand)report.FindObject("Data1");
                if (data1 != null)
                {
                    data1.DataSource = report.GetDataSource("Master");
                }

                DataBand data2 = (DataBand)report.FindObject("Data2");
                if (data2 != null)
                {
                    data2.DataSource = report.GetDataSource("Detail");
                   
                    // Linking detail to master on Id makes each master record print only the
                    // detail lines sharing its Id.
                    data2.Relation = new FastReport.Data.Relation();
                    data2.Relation.ParentColumns = new string[] { "Id" };
                    data2.Relation.ParentDataSource = report.GetDataSource("Master");

                    data2.Relation.ChildColumns = new string[] { "Id" };
                    data2.Relation.ChildDataSource = report.GetDataSource("Detail");
                }                

                DataBand data3 = (DataBand)report.FindObject("Data3");
                if (data3 != null)
                {
                    data3.DataSource = report.GetDataSource("Master");
                }

                DataBand data4 = (DataBand)report.FindObject("Data4");
                if (data4 != null)
                {
                    data4.DataSource = report.GetDataSource("Detail");
                    
                    data4.Relation = new FastReport.Data.Relation();
                    data4.Relation.ParentColumns = new string[] { "Id" };
                    data4.Relation.ParentDataSource = report.GetDataSource("Master");

                    data4.Relation.ChildColumns = new string[] { "Id" };
                    data4.Relation.ChildDataSource = report.GetDataSource("Detail");
                }

                DataBand data5 = (DataBand)report.FindObject("Data5");
                if (data5 != null)
                {
                    data5.DataSource = report.GetDataSource("Master");
                }

                DataBand data6 = (DataBand)report.FindObject("Data6");
                if (data6 != null)
                {
                    data6.DataSource = report.GetDataSource("Detail");

                    data6.Relation = new FastReport.Data.Relation();
                    data6.Relation.ParentColumns = new string[] { "Id" };
                    data6.Relation.ParentDataSource = report.GetDataSource("Master");

                    data6.Relation.ChildColumns = new string[] { "Id" };
                    data6.Relation.ChildDataSource = report.GetDataSource("Detail");
                }
               
                try
                {
                    // A copy count of zero or less is raised to 1, and the corrected value is
                    // written back to Setting.
                    if (Setting.PrintCopies <= 0)
                        Setting.PrintCopies = 1;

                    report.PrintSettings.Copies = Setting.PrintCopies;

                    // Preview prepares the report and shows it within the main window. Otherwise
                    // the report prints straight away without a printer dialog.
                    if (ALLHelper.IsPreview)
                    {
                        report.Prepare();
                        report.ShowPrepared(FrmMain.Instance);
                    }
                    else
                    {
                        report.PrintSettings.ShowDialog = false;
                        report.Print();
                    }
                }
                catch (Exception ex)
                {
                    MB.Excp(ex);
                }

            }//using (DataSet ds = DBHelper.GetDataSet(sqlArr, tableName))            
            
        }//public static void PrintReport()

        /// <summary>
        /// Runs after the report has printed. It adds one to PrintCount and stamps the current user
        /// and time on every receipt in the Id list.
        /// </summary>
        public static void ReportPrinted(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ReceiptMain.Id)) return;

            StringBuilder sql = new StringBuilder();

            // Doubling single quotes keeps the name valid inside the quoted SQL literal. A null
            // name concatenates as empty text, giving ''.
            string username = CurrentUser.Username == null ? null : CurrentUser.Username.Replace("'", "''");

            sql.Append(" update tb_ReceiptMain  set  ");
            sql.Append(" PrintCount    =PrintCount + 1,");
            sql.Append(" PrintLastMan  ='" + username + "',");
            sql.Append(" PrintLastTime ='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            sql.Append(" where  Id in (" + ReceiptMain.Id + ")");
            DBHelper.Update(sql);

            // The receipt list is rebound so the new print count and last printer appear at once.
            FrmList.Instance.BindReceiptMain();
        }              
    }//public class ReportHelper
}
