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
            DateTime start;
            if (!DateTime.TryParseExact(IniHelper.GetString("Main", "TrialTime", ""), FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                start = DateTime.Now;
            return TRIAL_DAYS - (int)(DateTime.Now - start).TotalDays;
        }
    }
}
