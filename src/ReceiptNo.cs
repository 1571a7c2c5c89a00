/*
 * Process-wide static fields for the numbering rule, its date pieces and the new receipt number.
 */
namespace Avatar
{
    /// <summary>
    /// 单据编号规则（tb_ReceiptNo）及生成的新单号
    /// </summary>
    public static class ReceiptNo
    {
        public static string CustomText;
        public static int Style, NumLong, CurrDay, CurrNum;
        public static bool OverAgain;
        public static string serial, yyyyMMdd, yyMMdd, yyyyMM, yyMM, NewReceiptNo;
    }
}
