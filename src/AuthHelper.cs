/*
 * Runs a seven-day trial from a first-run time stored in the ini file as an invariant-format
 * string. CreateTrialTime writes that time only once, and GetTrialDays reports the full seven days
 * until a time is stored.
 */
using System;
using System.Globalization;

namespace Avatar
{
    /// <summary>
    /// 试用期：首次运行时间记在 Config.ini [Main] TrialTime
    /// </summary>
    public class AuthHelper
    {
        private const int TRIAL_DAYS = 7;
        private const string FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 记录首次运行时间，已有记录时不再改动
        /// </summary>
        public static void CreateTrialTime()
        {
            if (IniHelper.GetString("Main", "TrialTime", "").Length == 0)
                IniHelper.WriteString("Main", "TrialTime", DateTime.Now.ToString(FORMAT, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// 剩余试用天数 = 7 - 首次运行以来的整天数
        /// </summary>
        public static int GetTrialDays()
        {
            string trialTime = IniHelper.GetString("Main", "TrialTime", "");
            if (trialTime.Length == 0) return TRIAL_DAYS;
            //记录被改成无法识别或未来的时间：试用结束
            DateTime start;
            if (!DateTime.TryParseExact(trialTime, FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out start) || start > DateTime.Now)
                return 0;
            // Elapsed time is cut to whole days, so 2.9 days after the start gives 7 - 2 = 5. Once
            // more than seven days have passed, the result goes negative.
            return TRIAL_DAYS - (int)(DateTime.Now - start).TotalDays;
        }
    }
}
