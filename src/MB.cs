namespace Avatar {
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Reflection;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// Message boxes, input box and text-file logging for the UI.
	/// </summary>
	public class MB {
		/// <summary>
		/// 窗体异常处理
		/// </summary>
		/// <param name="ex"></param>
		public static void Excp(Exception ex) {
			StackTrace trace = new StackTrace();
			// Frame 1 is the caller of Excp, so the box names the method that caught the
			// exception.
			StackFrame frame = trace.GetFrame(1);
			MethodBase methodBase = frame.GetMethod();
			string fromClass = methodBase.ReflectedType.Name;// 调用的方法是在哪个类中   
			MessageBox.Show(
				"Oh on!\n\n【Class】" + fromClass + "\n\n【Method】" + methodBase.Name + "\n\n【Error】" + ex.Message,
				"抱歉，出问题了",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error
			);
		}

		/// <summary>
		/// 把内容输出到Log目录下的文本文件，方便查看（主要用于调试）
		/// </summary>
		/// <param name="str"></param>
		public static void Log(string str) {
			string filePath = AppDomain.CurrentDomain.BaseDirectory + "Log";
			if (!Directory.Exists(filePath))
				Directory.CreateDirectory(filePath);

			// Uses full-width colons, since ':' is not allowed in Windows file names; each file is
			// named to the millisecond, and calls within the same millisecond append to it.
			filePath = filePath + "\\" + DateTime.Now.ToString("yyyy-MM-dd_HH：mm：ss.fff") + ".txt";
			StreamWriter _logWriter = new StreamWriter(filePath, true);
			_logWriter.WriteLine(str);
			_logWriter.Close();
		}

		/// <summary>
		/// 日志记录
		/// </summary>
		/// <param name="sb"></param>
		public static void Log(StringBuilder sb) {
			Log(sb.ToString());
		}

		/// <summary>
		/// 日志
		/// </summary>
		/// <param name="str"></param>
		public static void ErrorLog(string str) {
			// A relative path, so this Log folder is under the current working directory, which
			// can differ from the BaseDirectory used by Log.
			if (!Directory.Exists("Log")) {
				Directory.CreateDirectory("Log");
			}

			string path = string.Format("Error_{0}{1}", DateTime.Now.ToString("yyyy-MM-dd"), ".txt");
			// Appends, so all errors from one day go into one file.
			using (StreamWriter sw = new StreamWriter("Log\\" + path, true)) {
				sw.WriteLine("************************************" + DateTime.Now.ToString("HH:mm:ss") + "************************************");
				sw.WriteLine(str);
				sw.WriteLine("");
				sw.Close();
			}
		}

		/// <summary>
		/// 带jm确定，返回bool
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static bool Ask(string str) {
			if (MessageBox.Show(str, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// 带jm确定
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static void Info(string str) {
			MessageBox.Show(str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 带jm确定
		/// </summary>
		/// <param name="stringBuilder"></param>
		/// <returns></returns>
		public static void Info(StringBuilder stringBuilder) {
			MessageBox.Show(stringBuilder.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void Error(string str) {
			MessageBox.Show(str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e) {
			try {
				Exception ex = (Exception)e.ExceptionObject;
				ErrorLog(ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
			} catch (Exception ex1) {
				ErrorLog("CurrentDomain_UnhandledException: " + ex1.Message);
				// The app exits only when logging the exception itself fails.
				System.Windows.Forms.Application.Exit();
			}
		}

		public static string InputBox(string Prompt, string DefaultResponse = "", string Title = "", int XPos = -1, int YPos = -1) {
			// The VB InputBox returns an empty string on Cancel, so Cancel cannot be told apart
			// from an empty entry.
			return Microsoft.VisualBasic.Interaction.InputBox(Prompt, Title, DefaultResponse, XPos, YPos);
		}
	}
}
