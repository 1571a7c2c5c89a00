/*
 * Picks one digit of an amount at a time for the boxes on printed receipts.
 */
using System;
using System.Globalization;

namespace Avatar
{
    public class StringHelper
    {
        /// <summary>
        /// 金额某一位上的数字，供打印单据的逐位方格使用：位置从右数，1/2/3 为厘/分/角，4 为元（个位），15 为千亿位；
        /// 高于最高位的位置为空，负数在最高位之上一位显示 "-"
        /// </summary>
        public static string GetDigitOfNumber(decimal number, int position)
        {
            // Works on the magnitude rounded to three places with the point removed, so positions
            // must start at 1. For -1234.5 the string is "1234500": position 1 → "0", 4 → "4", 7 →
            // "1", 8 → "-", and 9 → "".
            string digits = Math.Round(Math.Abs(number), 3, MidpointRounding.AwayFromZero).ToString("0.000", CultureInfo.InvariantCulture).Replace(".", "");
            if (position <= digits.Length) return digits[digits.Length - position].ToString();
            if (position == digits.Length + 1 && number < 0) return "-";
            return "";
        }
    }
}
