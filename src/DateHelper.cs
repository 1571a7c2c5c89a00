/*
 * Stateless date and time helpers: check whether a string converts to a date, format elapsed time
 * from a Stopwatch or a TimeSpan as short text, and name today's weekday in Chinese.
 */
using System;
using System.Diagnostics;

namespace Avatar
{
    public class DateHelper
    {
        /// <summary>
        /// 验证是否为日期类型
        /// </summary>
        public static bool IsDateTime(string str)
        {
            // Parsing follows the current culture, and any conversion exception gives false. A
            // null string converts to DateTime.MinValue, so null gives true.
            try
            {
                Convert.ToDateTime(str);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="stopwatch"></param>
        /// <returns></returns>
        public static string FormatTime(Stopwatch stopwatch)
        {
            // Only non-zero hour, minute and second parts are shown, each followed by a space: 1h
            // 0m 5s gives "1 时 5 秒 ". Days are dropped because Hours is 0–23. Under one second
            // only milliseconds appear, so zero gives "0 毫秒".
            string val = "";
            if (stopwatch.Elapsed.Hours > 0) val += stopwatch.Elapsed.Hours.ToString() + " 时 ";
            if (stopwatch.Elapsed.Minutes > 0) val += stopwatch.Elapsed.Minutes.ToString() + " 分 ";
            if (stopwatch.Elapsed.Seconds > 0) val += stopwatch.Elapsed.Seconds.ToString() + " 秒 ";
            if (val.Length == 0) val += stopwatch.Elapsed.Milliseconds.ToString() + " 毫秒";
            return val;
        }

        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public static string FormatTime(TimeSpan timeSpan)
        {
            // For a non-negative span under one day, the first eight characters are hh:mm:ss, so
            // 01:02:03.5 gives "01:02:03".
            return timeSpan.ToString().Substring(0, 8);
        }

        /// <summary>
        /// 获取星期
        /// </summary>
        /// <returns></returns>
        public static string GetWeek()
        {
            string DayValue = string.Empty;
            // The default covers Saturday. Uses local time.
            switch (DateTime.Now.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    DayValue = "星期日";
                    break;

                case DayOfWeek.Monday:
                    DayValue = "星期一";
                    break;

                case DayOfWeek.Tuesday:
                    DayValue = "星期二";
                    break;

                case DayOfWeek.Wednesday:
                    DayValue = "星期三";
                    break;

                case DayOfWeek.Thursday:
                    DayValue = "星期四";
                    break;

                case DayOfWeek.Friday:
                    DayValue = "星期五";
                    break;

                default:
                    DayValue = "星期六";
                    break;
            }

            return DayValue;
        }
    }
}
