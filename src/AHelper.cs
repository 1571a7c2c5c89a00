/*
 * Holds static application settings: a product number and name, a backup folder path and a
 * trial-limit message.
 */
namespace Avatar {
	public class AHelper {
		public const string URL_Taobao = "https://store.example/item.htm?id=000000000000";
		public static int SOFTNO = 13;
		public static string SOFTNAME = "allafen";
		public static string BACKUP_PATH = @"D:\allafen（备份目录）";
		public static string TRIAL = "未注册限制：试用7天，保存10笔单据";
	}
}
