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
        private static string key = "CHANGEME";

        //动态密码启动模块
        public static bool CheckDynamicPassword(string tips = "")
        {
            string title = "动态密码 - " + DateTime.Now.ToString("HH:mm:ss");//每分钟一变
            string str = MB.InputBox(tips, "", title, -1, -1);//真密码获取
            bool saf = GetDynamicPassword() == str;
            if (saf == false)
            {
                MT.Error("动态密码错误");
            }
            return saf;
        }

        //得到当前的动态密码	
        public static string GetDynamicPassword()
        {
            string a = DateTime.Now.ToString("HHmm");
            char[] b = a.ToCharArray();
            Array.Reverse(b);
            string input = new string(b);
            return input;
        }

        //加密算法	
        public static String Encrypt(string str)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                byte[] temp1 = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] temp2 = temp1;
                byte[] buffer = Encoding.UTF8.GetBytes(str);

                DESCryptoServiceProvider provider1 = new DESCryptoServiceProvider();
                provider1.Mode = CipherMode.ECB;
                provider1.Padding = PaddingMode.Zeros;

                MemoryStream ms_Encrypt = new MemoryStream();
                CryptoStream cs_Encrypt = new CryptoStream(ms_Encrypt, provider1.CreateEncryptor(temp1, temp2), CryptoStreamMode.Write);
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
                byte[] temp1 = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] temp2 = temp1;
                byte[] buffer = new byte[str.Length / 2];
                for (int i = 0; i < str.Length / 2; i++)
                {
                    int temp3 = Convert.ToInt32((str.Substring(i * 2, 2)), 16);
                    buffer[i] = (byte)temp3;
                }

                DESCryptoServiceProvider provider2 = new DESCryptoServiceProvider();
                provider2.Mode = CipherMode.ECB;
                provider2.Padding = PaddingMode.Zeros;

                MemoryStream ms_Encrypt = new MemoryStream();
                CryptoStream cs_Encrypt = new CryptoStream(ms_Encrypt, provider2.CreateDecryptor(temp1, temp2), CryptoStreamMode.Write);
                cs_Encrypt.Write(buffer, 0, buffer.Length);
                cs_Encrypt.FlushFinalBlock();
                result = Encoding.UTF8.GetString(ms_Encrypt.ToArray()).TrimEnd(new char[] { '\0' });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return result;
        }
    }
}
