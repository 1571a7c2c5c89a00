/*
 * Provides a clock-based unlock prompt and a reversible DES text cipher. CheckDynamicPassword
 * compares the user's input with GetDynamicPassword, which is derived from the current minute.
 * Encrypt and Decrypt share the static key and mirror each other: UTF-8 text is DES-encrypted in
 * ECB mode with zero padding and written as uppercase hex, and Decrypt parses that hex and strips
 * trailing NUL characters.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using System.Net.NetworkInformation;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;

namespace Avatar
{
    public class DESHelper
    {
        /// <summary>
        /// Only the first eight characters are used, as UTF-8, so it must hold at least eight
        /// single-byte characters to give DES its 8-byte key.
        /// </summary>
        private static string key = "CHANGEME";

        //动态密码启动模块
        public static bool CheckDynamicPassword(string tips = "")
        {
            string title = "动态密码 - " + DateTime.Now.ToString("HH:mm:ss");//每分钟一变
            string str = MB.InputBox(tips, "", title, -1, -1);//真密码获取
            // The expected password is computed after input, so a minute change while typing makes
            // a correct entry fail.
            bool isRight = GetDynamicPassword() == str;
            if (isRight == false)
            {
                MT.Error("动态密码错误");
            }
            return isRight;
        }

        //得到当前的动态密码	
        public static string GetDynamicPassword()
        {
            // The hour and minute digits are reversed; for example, 14:35 gives 1435 and so 5341.
            char[] hhmm = DateTime.Now.ToString("HHmm").ToCharArray();
            Array.Reverse(hhmm);
            return new string(hhmm);
        }

        //加密算法	
        public static String Encrypt(string str)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] buffer = Encoding.UTF8.GetBytes(str);

                DESCryptoServiceProvider provider1 = new DESCryptoServiceProvider();
                provider1.Mode = CipherMode.ECB;
                // Zero padding lets Decrypt recover the text by trimming trailing NULs, so
                // plaintext that ends in NULs loses them.
                provider1.Padding = PaddingMode.Zeros;

                MemoryStream ms_Encrypt = new MemoryStream();
                CryptoStream cs_Encrypt = new CryptoStream(ms_Encrypt, provider1.CreateEncryptor(keyBytes, keyBytes), CryptoStreamMode.Write);
                cs_Encrypt.Write(buffer, 0, buffer.Length);
                cs_Encrypt.FlushFinalBlock();
                foreach (byte dd in ms_Encrypt.ToArray())
                {
                    sb.AppendFormat("{0:X2}", dd);// X2 指定大写方式
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return sb.ToString();
        }

        //解密算法
        public static string Decrypt(string str)
        {
            string result = "";
            try
            {
                byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                // Each two hex characters become one byte, for example 3F becomes 63; an odd
                // trailing character is dropped.
                byte[] buffer = new byte[str.Length / 2];
                for (int i = 0; i < str.Length / 2; i++)
                {
                    buffer[i] = (byte)Convert.ToInt32(str.Substring(i * 2, 2), 16);
                }

                DESCryptoServiceProvider provider2 = new DESCryptoServiceProvider();
                provider2.Mode = CipherMode.ECB;
                provider2.Padding = PaddingMode.Zeros;

                MemoryStream ms_Decrypt = new MemoryStream();
                CryptoStream cs_Decrypt = new CryptoStream(ms_Decrypt, provider2.CreateDecryptor(keyBytes, keyBytes), CryptoStreamMode.Write);
                cs_Decrypt.Write(buffer, 0, buffer.Length);
                cs_Decrypt.FlushFinalBlock();
                result = Encoding.UTF8.GetString(ms_Decrypt.ToArray()).TrimEnd(new char[] { '\0' });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return result;
        }
    }
}
