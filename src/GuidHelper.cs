/*
 * Makes new GUID strings, wrapped in single quotes unless isAddSymbol is false, and parses strings
 * with the Guid constructor, which throws FormatException on malformed text.
 */
namespace Avatar {
	using System;

	public class GuidHelper {
		/// <summary>
		/// 生成新的Guid，isAddSymbol为true时两边加单引号
		/// </summary>
		public static string NewGuid(bool isAddSymbol = true) {
			if (isAddSymbol) {
				return "'" + Guid.NewGuid().ToString() + "'";
			}
			return Guid.NewGuid().ToString();
		}

		/// <summary>
		/// new Guid(指定string);
		/// </summary>
		/// <returns></returns>
		public static Guid ToGuid(string str) {
			return new Guid(str);
		}
	}
}
