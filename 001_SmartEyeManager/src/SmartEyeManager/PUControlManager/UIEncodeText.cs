/*
 * Converts between raw bytes, UTF-8 text and space-separated hex strings for display and for
 * sending. Hex input is stripped of spaces, checked and parsed two characters per byte, and the
 * bytes can then be decoded as UTF-8. BytesToString_HexUI uses a flag to pick hex or text output.
 * Failures give back an empty string, or a null array with an error flag, rather than an
 * exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// UI界面编码转换类
    /// </summary>
    class UIEncodeText
    {
        /// <summary>
        /// 将要发送的数据转换为待发送的字节组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] UIStringToBytes(string data)
        {
            return Encoding.UTF8.GetBytes(data);
        }

        /// <summary>
        /// 将Byte数组转换字符串（文本格式）
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string BytesToUIString(byte[] data)
        {
            try
            {
                // Encoding.UTF8 turns invalid byte sequences into replacement characters instead
                // of throwing, while null data throws ArgumentNullException, which is logged here
                // and turned into an empty string.
                return Encoding.UTF8.GetString(data);
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Error(string.Format("转换异常: {0}", ex.Message));
                return string.Empty;
            }
        }

        /// <summary>
        /// 将Byte数组转换字符串（Hex格式）
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string BytesToHexString(byte[] data)
        {
            // BitConverter.ToString gives uppercase pairs joined by dashes, so {0x0A, 0xFF}
            // becomes "0A-FF" and then "0A FF".
            return BitConverter.ToString(data).Replace('-', ' ');
        }

        /// <summary>
        /// Hex格式字符串转换为文本
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string HexStringToUIString(string input)
        {
            bool is_error = true;
            // The out call overwrites the initial true, so only a failed parse leads to the empty
            // result.
            byte[] res = HexStringToBytes(input, out is_error);
            if (is_error)
            {
                return string.Empty;
            }
            return BytesToUIString(res);
        }

        /// <summary>
        /// Hex格式字符串转换为Byte数组
        /// </summary>
        /// <param name="strHex">十六进制字符串</param>
        /// <returns>转换后的字节数组（若失败返回null）</returns>
        public static byte[] HexStringToBytes(string strHex, out bool isError)
        {
            isError = false;
            // Only spaces are removed, so a tab or a line break later fails the character check.
            // For example, "48 69" becomes "4869".
            strHex = strHex.Replace(" ", "");

            // 检查字符串的长度是否是偶数
            if (strHex.Length % 2 != 0)
            {
                // 长度为奇数，不可以转换，返回null
                isError = true;
                // For example, "486" has three digits and cannot form whole bytes.
                return null;
            }

            // 存放Hex有效字符
            string hexString = "0123456789abcdefABCDEF";

            int n;
            // 检验输入的每一个字符
            foreach (char c in strHex)
            {
                // c为无效字符
                if (!hexString.Contains(c))
                {
                    isError = true;
                    return null;
                }
            }

            // 经过上面的检验字符串只包含Hex字符
            byte[] result = new byte[strHex.Length / 2];

            // 进行转换
            for (n = 0; n < strHex.Length; n += 2)
            {
                // Each two-character pair fills index n/2, so "4869" gives 0x48 from n=0 and 0x69
                // from n=2.
                if (!byte.TryParse(strHex.Substring(n, 2), NumberStyles.HexNumber, null, out result[n / 2]))
                {
                    result[n / 2] = 0;
                    break;
                }
            }

            // 转换结束
            return result;
        }

        #region 按照界面显示转换

        /// <summary>
        /// 将Byte数组按界面格式转换字符串（Hex或文本格式）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string BytesToString_HexUI(byte[] input, bool hex_UI_string = false)
        {
            // With the default false, the bytes are decoded as UTF-8 text.
            if (hex_UI_string)
            {
                return BytesToHexString(input);
            }
            else
            {
                return BytesToUIString(input);
            }
        }

        #endregion
    }
}
