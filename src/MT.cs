/*
 * Static wrappers that show a blocking OK message box, captioned and iconed either as an error or
 * as information.
 */
using System.Windows.Forms;

namespace Avatar
{
    /// <summary>
    /// 模态提示框
    /// </summary>
    public class MT
    {
        public static void Error(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Ok(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
