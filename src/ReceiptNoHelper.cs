/*
 * Produces the next unused receipt number from the counter settings in tb_ReceiptNo. GetReceiptNo
 * loads the first settings row into the static fields of ReceiptNo, widens the digit count or
 * resets the counter for a new day as needed, and then calls CreateNewReceiptNo to build a
 * candidate. It repeats the build with ExistsReceiptNo against tb_ReceiptMain until the candidate
 * is unused, then saves the counter state. CreateNewReceiptNo reads only those shared static
 * fields, so they must be loaded before it runs.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

namespace Avatar
{
    public class ReceiptNoHelper
    {
        /*判断单号在数据库中是否存在*/
        public static bool ExistsReceiptNo(string ReceiptNo)
        {
            return DBHelper.Exists("tb_ReceiptMain", "ReceiptNo", ReceiptNo);
        }
        /*创建新的单号*/
        public static void CreateNewReceiptNo()
        {           
            // PadLeft only adds zeros and never truncates, so CurrNum 7 with NumLong 4 gives
            // "0007", while CurrNum 12345 with NumLong 4 stays "12345".
            ReceiptNo.serial = ReceiptNo.CurrNum.ToString().PadLeft(ReceiptNo.NumLong, '0');

            ReceiptNo.yyyyMMdd = DateTime.Now.ToString("yyyyMMdd");
            ReceiptNo.yyMMdd = DateTime.Now.ToString("yyMMdd");
            ReceiptNo.yyyyMM = DateTime.Now.ToString("yyyyMM");
            ReceiptNo.yyMM = DateTime.Now.ToString("yyMM");
            // Style chooses the prefix in front of the serial. For example, style 5 with
            // CustomText "SO" and serial "0007" gives "SO0007". Styles 6 to 9 put CustomText
            // before the date part, and any value outside 1 to 9 gives the bare serial.
            switch (ReceiptNo.Style)
            {
                default:
                    ReceiptNo.NewReceiptNo = ReceiptNo.serial;
                    break;
                case 1:
                    ReceiptNo.NewReceiptNo = ReceiptNo.yyyyMM + ReceiptNo.serial;
                    break;
                case 2:
                    ReceiptNo.NewReceiptNo = ReceiptNo.yyMM + ReceiptNo.serial;
                    break;
                case 3:
                    ReceiptNo.NewReceiptNo = ReceiptNo.yyyyMMdd + ReceiptNo.serial;
                    break;
                case 4:
                    ReceiptNo.NewReceiptNo = ReceiptNo.yyMMdd + ReceiptNo.serial;
                    break;
                case 5:
                    ReceiptNo.NewReceiptNo = ReceiptNo.CustomText + ReceiptNo.serial;
                    break;
                case 6:
                    ReceiptNo.NewReceiptNo = ReceiptNo.CustomText + ReceiptNo.yyyyMM + ReceiptNo.serial;
                    break;
                case 7:
                    ReceiptNo.NewReceiptNo = ReceiptNo.CustomText + ReceiptNo.yyMM + ReceiptNo.serial;
                    break;
                case 8:
                    ReceiptNo.NewReceiptNo = ReceiptNo.CustomText + ReceiptNo.yyyyMMdd + ReceiptNo.serial;
                    break;
                case 9:
                    ReceiptNo.NewReceiptNo = ReceiptNo.CustomText + ReceiptNo.yyMMdd + ReceiptNo.serial;
                    break;
            }
        }
        /*生成新单号*/
        public static string GetReceiptNo()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select *  ");
            strSql.Append(" from   tb_ReceiptNo ");

            using (DataTable dt = DBHelper.GetDataTable(strSql.ToString()))
            {
                // Only the first row of tb_ReceiptNo is read, so the table is expected to hold at
                // least one row.
                ReceiptNo.CustomText = dt.Rows[0]["CustomText"].ToString();
                ReceiptNo.Style = Convert.ToInt32(dt.Rows[0]["Style"]);
                ReceiptNo.NumLong = Convert.ToInt32(dt.Rows[0]["NumLong"]);
                ReceiptNo.OverAgain = Convert.ToBoolean(dt.Rows[0]["OverAgain"]);
                // An empty CurrDay falls back to today, so the day-change reset below cannot
                // trigger on this call.
                if (string.IsNullOrEmpty(dt.Rows[0]["CurrDay"].ToString()))
                    ReceiptNo.CurrDay = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                else
                    ReceiptNo.CurrDay = Convert.ToInt32(dt.Rows[0]["CurrDay"].ToString());
                ReceiptNo.CurrNum = Convert.ToInt32(dt.Rows[0]["CurrNum"]);
            }
            // This widens the digit count by one when the counter has outgrown it. For example,
            // CurrNum 10000 with NumLong 4 becomes NumLong 5, and the wider value is saved below.
            if (ReceiptNo.CurrNum.ToString().Length > ReceiptNo.NumLong)
                ReceiptNo.NumLong++;

            // Dates are held as yyyyMMdd integers, so numeric order matches calendar order. The
            // counter restarts at 1 only when OverAgain is set and the stored day is earlier than
            // today.
            if (ReceiptNo.OverAgain && (ReceiptNo.CurrDay < Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"))))
                ReceiptNo.CurrNum = 1;

            // Stamping today means a later call on the same day will not reset the counter again.
            ReceiptNo.CurrDay = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));

            CreateNewReceiptNo();

            // On each collision the counter is bumped and the number rebuilt, until a number not
            // yet in tb_ReceiptMain is found.
            while (true)
            {
                if (ExistsReceiptNo(ReceiptNo.NewReceiptNo))
                {//存在
                    ReceiptNo.CurrNum++;
                    CreateNewReceiptNo();
                }
                else
                {
                    break;
                }
            }

            // The saved CurrNum is the number just returned, not the next one. A later call
            // rebuilds the same number and moves past it only once a tb_ReceiptMain row holds it.
            strSql.Clear();
            strSql.Append(" update tb_ReceiptNo set ");
            strSql.Append(" NumLong =" + ReceiptNo.NumLong.ToString());
            strSql.Append(",CurrDay =" + ReceiptNo.CurrDay.ToString());
            strSql.Append(",CurrNum =" + ReceiptNo.CurrNum.ToString());

            DBHelper.Update(strSql);

            return ReceiptNo.NewReceiptNo;
        }//public static string GetReceiptNo()
    }
}
