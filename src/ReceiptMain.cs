/*
 * Process-wide static holders for the receipt being handled and for one of its detail lines.
 * Because they are static, only one receipt and one line exist at a time, and each field keeps its
 * last value until code overwrites it.
 */
namespace Avatar
{
    /// <summary>
    /// 单据主表：正在保存、修改或打印的单据（各金额另有大写和 15 个逐位字段，供打印模板使用）
    /// </summary>
    public static class ReceiptMain
    {
        public static string Id, ReceiptNo, ReceiptDate, Approve, Accountant, Cashier, Creator, CreateDate, Paytype, MainRemark;
        public static string Status, DataLastEditor, DataLastEditTime;
        /// <summary>
        /// The …Big strings and per-digit strings below are separate fields and are not derived
        /// from these amounts automatically.
        /// </summary>
        public static decimal Total, ActualTotal, Prepay, Unpay;
        public static string TotalBig, ActualTotalBig, PrepayBig, UnpayBig;
        /// <summary>
        /// Each amount has fifteen fields, from 12 down to 1 and then _1 to _3, the same count as
        /// the positions StringHelper.GetDigitOfNumber describes.
        /// </summary>
        public static string Total12, Total11, Total10, Total9, Total8, Total7, Total6, Total5, Total4, Total3, Total2, Total1, Total_1, Total_2, Total_3;
        public static string ActualTotal12, ActualTotal11, ActualTotal10, ActualTotal9, ActualTotal8, ActualTotal7, ActualTotal6, ActualTotal5, ActualTotal4, ActualTotal3, ActualTotal2, ActualTotal1, ActualTotal_1, ActualTotal_2, ActualTotal_3;
        public static string Prepay12, Prepay11, Prepay10, Prepay9, Prepay8, Prepay7, Prepay6, Prepay5, Prepay4, Prepay3, Prepay2, Prepay1, Prepay_1, Prepay_2, Prepay_3;
        public static string Unpay12, Unpay11, Unpay10, Unpay9, Unpay8, Unpay7, Unpay6, Unpay5, Unpay4, Unpay3, Unpay2, Unpay1, Unpay_1, Unpay_2, Unpay_3;
    }

    /// <summary>
    /// 单据明细：正在保存的一行明细
    /// </summary>
    public static class ReceiptDetail
    {
        /// <summary>
        /// Numeric fields start at zero and string fields at null until they are assigned.
        /// </summary>
        public static int Index;
        public static decimal Num, SubTotal, ActualSubTotal;
        public static string NumBig;
        public static string SubTotal12, SubTotal11, SubTotal10, SubTotal9, SubTotal8, SubTotal7, SubTotal6, SubTotal5, SubTotal4, SubTotal3, SubTotal2, SubTotal1, SubTotal_1, SubTotal_2, SubTotal_3;
        public static string ActualSubTotal12, ActualSubTotal11, ActualSubTotal10, ActualSubTotal9, ActualSubTotal8, ActualSubTotal7, ActualSubTotal6, ActualSubTotal5, ActualSubTotal4, ActualSubTotal3, ActualSubTotal2, ActualSubTotal1, ActualSubTotal_1, ActualSubTotal_2, ActualSubTotal_3;
    }
}
