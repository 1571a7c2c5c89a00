// The maker's registration-key algorithm is not in these source files, and none is invented here:
// CheckInputLicense refuses every key and CheckRegResult checks the saved key the same way, so the
// program always runs in trial mode (7 days, 10 receipts).
using System;
using System.Data.SQLite;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace Avatar
{
    /// <summary>
    /// 机器码、注册码与注册记录
    /// </summary>
    public class RegMachineHelper
    {
        /// <summary>
        /// 验证是否注册（用已保存的注册码验证）
        /// </summary>
        public static bool CheckRegResult()
        {
            // Whatever is stored under License1 goes through the same check as a key typed by the
            // user.
            return CheckInputLicense(GetSavedLicense());
        }

        /// <summary>
        /// 验证注册码：注册码算法不在源文件中，任何注册码都不通过
        /// </summary>
        public static bool CheckInputLicense(string license)
        {
            return false;
        }

        /// <summary>
        /// 机器码：本机硬件和系统标识的摘要，形如 XXXXXXXX-XXXXXXXX
        /// </summary>
        public static string GetMachine()
        {
            StringBuilder sb = new StringBuilder(Environment.MachineName);
            // Any WMI failure is swallowed; values appended before the failure stay in the string.
            // The code therefore depends on the computer name, the processor and baseboard
            // properties, and /etc/machine-id when present, so renaming the computer changes it.
            try
            {
                // A null property value appends nothing.
                foreach (string wql in new[] { "select ProcessorId from Win32_Processor", "select SerialNumber from Win32_BaseBoard" })
                    foreach (ManagementObject mo in new ManagementObjectSearcher(wql).Get())
                        foreach (PropertyData pd in mo.Properties) sb.Append(pd.Value);
            }
            catch (Exception)
            {
                //非 Windows 系统没有 WMI
            }
            if (File.Exists("/etc/machine-id")) sb.Append(File.ReadAllText("/etc/machine-id").Trim());
            using (MD5 md5 = MD5.Create())
            {
                // The MD5 of the UTF-8 bytes gives 32 uppercase hex digits once BitConverter's
                // dashes are removed. The first 16 are split into two groups of eight: hex
                // 0123456789ABCDEF… gives 01234567-89ABCDEF.
                string hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()))).Replace("-", "");
                return hex.Substring(0, 8) + "-" + hex.Substring(8, 8);
            }
        }

        public static string GetSavedLicense()
        {
            // Reads key License1 in section Main, passing an empty string as the default.
            return IniHelper.GetString("Main", "License1", "");
        }

        public static void SaveInputLicense(string license)
        {
            // Writes the same section and key that GetSavedLicense reads, so the saved key is what
            // CheckRegResult checks later.
            IniHelper.WriteString("Main", "License1", license);
        }

        /// <summary>
        /// 系统信息
        /// </summary>
        public static void GetSystemInfo()
        {
            // Sets the same value the RegHistory field is initialised with.
            RegHistory.ComputerName = Environment.MachineName;
        }

        /// <summary>
        /// 注册记录表不存在时创建
        /// </summary>
        public static void AddRegHistoryTable()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" create table tb_RegHistory ( ");
            sb.Append(" Id           TEXT PRIMARY KEY,");
            sb.Append(" CreateDate   DATETIME,");
            sb.Append(" Machine      TEXT,");
            sb.Append(" License      TEXT,");
            sb.Append(" ComputerName TEXT)");
            // The column names match the insert in AddRegHistory.
            DBHelper.CreateTable("tb_RegHistory", sb);
        }

        /// <summary>
        /// 添加注册记录
        /// </summary>
        public static void AddRegHistory()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" insert into tb_RegHistory (Id, CreateDate, Machine, License, ComputerName) ");
            sb.Append(" values (@Id, @CreateDate, @Machine, @License, @ComputerName)");
            // Single quotes are trimmed from both ends of Id, and a null Id stays null. CreateDate
            // is stored as text, so an unset date writes DateTime.MinValue in this pattern.
            DBHelper.Insert(sb,
                new SQLiteParameter("@Id", RegHistory.Id?.Trim('\'')),
                new SQLiteParameter("@CreateDate", RegHistory.CreateDate.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@Machine", RegHistory.Machine),
                new SQLiteParameter("@License", RegHistory.License),
                new SQLiteParameter("@ComputerName", RegHistory.ComputerName));
        }
    }
}
