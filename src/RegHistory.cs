/*
 * Static fields for one registration record; ComputerName starts as this machine's name and
 * AddRegHistory stores it.
 */
using System;

namespace Avatar
{
    /// <summary>
    /// 注册记录（tb_RegHistory）
    /// </summary>
    public static class RegHistory
    {
        public static string Id, Machine, License;
        public static DateTime CreateDate;
        public static string ComputerName = Environment.MachineName;
    }
}
