/*
 * Spells decimals in Chinese capital numerals: MoneyToCHS handles 元/角/分 amounts and NumberToCHS
 * handles quantities with any number of decimals. Both hand the whole part to IntegerToCHS. It
 * reads the digits from the left, adds 拾/佰/仟 by place within each group of four, and adds a
 * section name after each group that held a digit.
 */
using System;
using System.Globalization;
using System.Text;

namespace Avatar
{
    /// <summary>
    /// 金额、数量转中文大写
    /// </summary>
    public class RMBHelper
    {
        private const string DIGIT = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] UNIT = { "", "拾", "佰", "仟" };
        private static readonly string[] SECTION = { "", "万", "亿", "兆", "京", "垓", "秭", "穰" };

        /// <summary>
        /// 金额大写，如 123.45 → 壹佰贰拾叁元肆角伍分，100 → 壹佰元整
        /// </summary>
        public static string MoneyToCHS(decimal amount)
        {
            // Rounds the size to whole 分, half away from zero (0.005 → 0.01); the sign is handled
            // separately.
            decimal money = Math.Round(Math.Abs(amount), 2, MidpointRounding.AwayFromZero);
            decimal yuan = decimal.Truncate(money);
            int cents = (int)((money - yuan) * 100), jiao = cents / 10, fen = cents % 10;
            // The minus sign is dropped when rounding leaves zero, so -0.004 gives 零元整.
            StringBuilder sb = new StringBuilder(amount < 0 && money > 0 ? "负" : "");
            // The 元 part is left out only when there are no whole yuan but there are cents: 0.05 →
            // 伍分, while 0 → 零元整.
            if (yuan > 0 || cents == 0) sb.Append(IntegerToCHS(yuan)).Append('元');
            if (cents == 0) return sb.Append('整').ToString();
            if (jiao > 0) sb.Append(DIGIT[jiao]).Append('角');
            else if (yuan > 0) sb.Append('零');
            if (fen > 0) sb.Append(DIGIT[fen]).Append('分');
            return sb.ToString();
        }

        /// <summary>
        /// 数量大写，如 12.5 → 壹拾贰点伍
        /// </summary>
        public static string NumberToCHS(decimal number)
        {
            string s = Math.Abs(number).ToString(CultureInfo.InvariantCulture);
            StringBuilder sb = new StringBuilder(number < 0 ? "负" : "");
            sb.Append(IntegerToCHS(decimal.Truncate(Math.Abs(number))));
            // The decimals come from the invariant string with trailing zeros cut and are never
            // rounded: 12.50 gives 点伍, and 3.0 gives no 点.
            string dec = s.IndexOf('.') < 0 ? "" : s.Substring(s.IndexOf('.') + 1).TrimEnd('0');
            if (dec.Length > 0) sb.Append('点');
            foreach (char c in dec) sb.Append(DIGIT[c - '0']);
            return sb.ToString();
        }

        //整数部分大写，每四位一节（万、亿……），中间连续的零只写一个“零”
        private static string IntegerToCHS(decimal value)
        {
            string s = value.ToString(CultureInfo.InvariantCulture);
            if (s == "0") return "零";
            StringBuilder sb = new StringBuilder();
            bool zero = false, sectionHasDigit = false;
            for (int i = 0; i < s.Length; i++)
            {
                // p is the digit's power of ten. A zero only sets a flag, so one 零 is written
                // before the next non-zero digit and none at the end: 10010 → 壹万零壹拾, and 10 → 壹拾.
                int p = s.Length - 1 - i, d = s[i] - '0';
                if (d == 0) zero = true;
                else
                {
                    if (zero) sb.Append('零');
                    sb.Append(DIGIT[d]).Append(UNIT[p % 4]);
                    zero = false;
                    sectionHasDigit = true;
                }
                // A section name is added only if its group held a digit: 100000000 → 壹亿, not 壹亿万.
                // A decimal has at most 29 digits, which keeps p / 4 within SECTION.
                if (p % 4 == 0 && p > 0)
                {
                    if (sectionHasDigit) sb.Append(SECTION[p / 4]);
                    sectionHasDigit = false;
                }
            }
            return sb.ToString();
        }
    }
}
