/*
 * Reads and writes settings in Windows INI files through the kernel32 private-profile functions,
 * using Config.ini in the application base folder unless a file path is given. Typed getters read
 * the raw text into a 255-character buffer, return the default when it is empty and otherwise
 * convert it; typed writers store the value's ToString text. Section and key names are listed by
 * splitting null-separated buffers, and clearing works by writing null keys or values, which the
 * API treats as deletes.
 */
namespace Avatar {
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Runtime.InteropServices;

	public abstract class IniHelper {
		/// <summary>
		/// Used whenever myFile is null or empty.
		/// </summary>
		public static string DefaultFile = AppDomain.CurrentDomain.BaseDirectory + "Config.ini";

		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string defVal, Byte[] retVal, int size, string filePath);

		/// <summary>
		/// 在软件运行目录底下自动生成文件夹folderName
		/// </summary>
		private static void AutoCreatePath(string folderName) {
			string directory = AppDomain.CurrentDomain.BaseDirectory + folderName;
			if (!System.IO.Directory.Exists(directory))
				System.IO.Directory.CreateDirectory(directory);
		}

		public static string GetString(string section, string key, string defValue = "", string myFile = null) {
			// Values longer than 254 characters are cut off, since the API truncates to the buffer
			// size including the terminator.
			StringBuilder temp = new StringBuilder(255);
			if (string.IsNullOrEmpty(myFile))
				GetPrivateProfileString(section, key, "", temp, 255, DefaultFile);
			else
				GetPrivateProfileString(section, key, "", temp, 255, myFile);
			// A missing key and a key set to an empty value both return defValue.
			if (temp.ToString().Length > 0)
				return temp.ToString();
			else
				return defValue;
		}

		public static bool GetBoolean(string section, string key, bool defValue = false, string myFile = null) {
			StringBuilder temp = new StringBuilder(255);
			if (string.IsNullOrEmpty(myFile))
				GetPrivateProfileString(section, key, "", temp, 255, DefaultFile);
			else
				GetPrivateProfileString(section, key, "", temp, 255, myFile);

			// Only TRUE in any letter case reads as true, matching the True written by
			// WriteBoolean; any other text, such as 1 or yes, reads as false.
			if (temp.ToString().Length == 0)
				return defValue;

			else if (temp.ToString().ToUpper() == "TRUE")
				return true;
			else
				return false;
		}

		public static int GetInt(string section, string key, int defValue = -1, string myFile = null) {
			StringBuilder temp = new StringBuilder(255);
			if (string.IsNullOrEmpty(myFile))
				GetPrivateProfileString(section, key, "", temp, 255, DefaultFile);
			else
				GetPrivateProfileString(section, key, "", temp, 255, myFile);
			// Non-numeric text throws FormatException rather than falling back to defValue.
			if (temp.ToString().Length > 0)
				return Convert.ToInt32(temp.ToString());
			else
				return defValue;
		}

		/// <summary>
		/// defValue is an int widened to float; parsing uses the current culture, as does the
		/// ToString in WriteFloat.
		/// </summary>
		public static float GetFloat(string section, string key, int defValue = -1, string myFile = null) {
			StringBuilder temp = new StringBuilder(255);
			if (string.IsNullOrEmpty(myFile))
				GetPrivateProfileString(section, key, "", temp, 255, DefaultFile);
			else
				GetPrivateProfileString(section, key, "", temp, 255, myFile);
			if (temp.ToString().Length > 0)
				return Convert.ToSingle(temp.ToString());
			else
				return defValue;
		}

		public static decimal GetDecimal(string section, string key, int defValue = -1, string myFile = null) {
			StringBuilder temp = new StringBuilder(255);
			if (string.IsNullOrEmpty(myFile))
				GetPrivateProfileString(section, key, "", temp, 255, DefaultFile);
			else
				GetPrivateProfileString(section, key, "", temp, 255, myFile);
			if (temp.ToString().Length > 0)
				return Convert.ToDecimal(temp.ToString());
			else
				return defValue;
		}

		/// <summary>
		/// Writing creates the file, section or key when it is missing.
		/// </summary>
		public static void WriteString(string section, string key, string value, string myFile = null) {
			if (string.IsNullOrEmpty(myFile))
				WritePrivateProfileString(section, key, value, DefaultFile);
			else
				WritePrivateProfileString(section, key, value, myFile);
		}

		public static void WriteBoolean(string section, string key, bool value, string myFile = null) {
			if (string.IsNullOrEmpty(myFile))
				WritePrivateProfileString(section, key, value.ToString(), DefaultFile);
			else
				WritePrivateProfileString(section, key, value.ToString(), myFile);
		}

		public static void WriteInt(string section, string key, int value, string myFile = null) {
			if (string.IsNullOrEmpty(myFile))
				WritePrivateProfileString(section, key, value.ToString(), DefaultFile);
			else
				WritePrivateProfileString(section, key, value.ToString(), myFile);
		}

		public static void WriteFloat(string section, string key, float value, string myFile = null) {
			if (string.IsNullOrEmpty(myFile))
				WritePrivateProfileString(section, key, value.ToString(), DefaultFile);
			else
				WritePrivateProfileString(section, key, value.ToString(), myFile);
		}

		public static void WriteDecimal(string section, string key, decimal value, string myFile = null) {
			if (string.IsNullOrEmpty(myFile))
				WritePrivateProfileString(section, key, value.ToString(), DefaultFile);
			else
				WritePrivateProfileString(section, key, value.ToString(), myFile);
		}

		public static List<string> GetAllSections(string myFile = null) {
			List<string> result = new List<string>();
			// With a null section the API fills the buffer with section names, each ending in a
			// null byte, and returns the count excluding the final terminator. For "A\0B\0\0" it
			// returns 4, and the loop cuts "A" at index 1 and "B" at index 3. The bytes are ANSI
			// because the imports use the default character set, hence Encoding.Default.
			Byte[] buf = new Byte[65536];
			int length = 0;
			if (string.IsNullOrEmpty(myFile))
				length = GetPrivateProfileString(null, null, null, buf, buf.Length, DefaultFile);
			else
				length = GetPrivateProfileString(null, null, null, buf, buf.Length, myFile);
			int j = 0;
			for (int i = 0; i < length; i++)
				if (buf[i] == 0) {
					result.Add(Encoding.Default.GetString(buf, j, i - j));
					j = i + 1;
				}
			return result;
		}

		public static List<string> GetAllKeys(string section, string myFile = null) {
			List<string> result = new List<string>();
			// A null key makes the API list the key names of the section, in the same
			// null-separated form that GetAllSections splits.
			Byte[] buf = new Byte[65536];
			int length = 0;
			if (string.IsNullOrEmpty(myFile))
				length = GetPrivateProfileString(section, null, null, buf, buf.Length, DefaultFile);
			else
				length = GetPrivateProfileString(section, null, null, buf, buf.Length, myFile);
			int j = 0;
			for (int i = 0; i < length; i++)
				if (buf[i] == 0) {
					result.Add(Encoding.Default.GetString(buf, j, i - j));
					j = i + 1;
				}
			return result;
		}

		/// <summary>
		/// 清空整个ini文件
		/// </summary>
		/// <param name="myFile"></param>
		public static void ClearAllSection(string myFile = null) {
			// Each section is deleted first; the final call with section, key and value all null
			// makes the API flush its cached copy of the file.
			foreach (string section in GetAllSections(myFile))
				ClearSection(section, myFile);
			if (string.IsNullOrEmpty(myFile))
				WriteString(null, null, null, DefaultFile);
			else
				WriteString(null, null, null, myFile);
		}

		/// <summary>
		/// 清空某个段落
		/// </summary>
		/// <param name="section"></param>
		/// <param name="myFile"></param>
		public static void ClearSection(string section, string myFile = null) {
			// A null key deletes the whole section together with all its keys.
			if (string.IsNullOrEmpty(myFile))
				WriteString(section, null, null, DefaultFile);
			else
				WriteString(section, null, null, myFile);
		}

		/// <summary>
		/// 删除某个key
		/// </summary>
		/// <param name="section"></param>
		/// <param name="key"></param>
		/// <param name="myFile"></param>
		public static void DeleteKey(string section, string key, string myFile = null) {
			// A null value deletes just this key.
			if (string.IsNullOrEmpty(myFile))
				WriteString(section, key, null, DefaultFile);
			else
				WriteString(section, key, null, myFile);
		}
	}
}
