/*
 * Startup guards and shell helpers. A lock on a file in the temp folder stops a second copy from
 * running. Two checks show an error and return true when the program runs from drive C or its
 * executable has been renamed. GetLocalIP reports the first IPv4 address found, and the Open
 * methods hand their target to the system's default opener, with messages through MT and caught
 * errors through MB.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Avatar
{
    public class SystemHelper
    {
        // 运行期间一直持有的锁（进程结束时释放）
        private static FileStream runingLock;

        /// <summary>
        /// 软件已经在运行时提示并退出（锁定临时目录下的 allafen.lock，第二个进程锁不上）
        /// </summary>
        public static void CheckSoftIsRuning()
        {
            try
            {
                // The file is shared for reading and writing, so a second process can open it and
                // fails only at Lock on the byte already held. Any IOException here, including one
                // from opening the file, is reported as a copy already running.
                runingLock = new FileStream(Path.Combine(Path.GetTempPath(), AHelper.SOFTNAME + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                runingLock.Lock(0, 1);
            }
            catch (IOException)
            {
                MT.Error("软件已经在运行中，请不要重复打开！");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 软件放在 C 盘时提示（C 盘下的程序目录常常不能写入数据库和配置文件）
        /// </summary>
        public static bool IsOnDiskC()
        {
            // Only the startup path's prefix is tested, case-insensitively, so both c:\ and C:\
            // match.
            if (!Application.StartupPath.StartsWith("C:", StringComparison.OrdinalIgnoreCase)) return false;
            MT.Error("请不要把软件放在 C 盘运行！\n\n请把整个软件文件夹复制到其它盘（如 D 盘）后再运行。");
            return true;
        }

        /// <summary>
        /// 程序文件名被修改时提示
        /// </summary>
        public static bool IsModifiedExeName()
        {
            if (string.Equals(Path.GetFileNameWithoutExtension(Application.ExecutablePath), AHelper.SOFTNAME, StringComparison.OrdinalIgnoreCase)) return false;
            MT.Error("程序文件名已被修改，请改回 " + AHelper.SOFTNAME + ".exe 后再运行！");
            return true;
        }

        /// <summary>
        /// 本机IP（第一个非回环的 IPv4 地址）
        /// </summary>
        public static string GetLocalIP()
        {
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                    foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork) return ip.Address.ToString();
                }
            }
            catch (Exception ex)
            {
                MB.ErrorLog("GetLocalIP: " + ex.Message);
            }
            return "127.0.0.1";
        }

        /// <summary>
        /// OpenUrl, OpenFile and OpenFolder all take the same path through Open.
        /// </summary>
        public static void OpenUrl(string url)
        {
            Open(url);
        }

        public static void OpenFile(string path)
        {
            Open(path);
        }

        public static void OpenFolder(string path)
        {
            Open(path);
        }

        //交给系统默认程序打开
        private static void Open(string target)
        {
            // On Unix the target is wrapped in double quotes so a path with spaces reaches
            // xdg-open as one argument. Elsewhere, shell execute lets Windows pick the program by
            // file type or URL scheme.
            try
            {
                // Mono's shell execute on Linux gives up before it reaches the desktop's opener, so there the
                // opener (xdg-open) is run directly.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false });
                else
                    Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                // Errors go to MB.Excp and are not rethrown, so callers get no sign of failure.
                MB.Excp(ex);
            }
        }
    }
}
