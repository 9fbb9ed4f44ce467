/*
 * Computes MD5 digests as hex strings from text, a file, a stream or a byte buffer. Every overload
 * except GetStringMD5 formats its result through GetMD5String.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace EvneTra
{
    /// <summary>
    ///  安全加密相关类
    /// </summary>
    public class SecurityHelper
    {
        //用于保存密码文件
        public static string GetStringMD5(string text)
        {
            // The text is encoded with Encoding.Default, so the digest of non-ASCII text depends
            // on the machine's default code page.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(text));

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "x2" gives lowercase hex, while GetMD5String gives uppercase. Bytes 0x0A 0xFF
                // come out as "0aff" here and "0AFF" there.
                builder.AppendFormat("{0:x2}", hash[i]);
            }

            return builder.ToString();
        }
        /// <summary>
        /// 对文件进行Md5校验
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetMD5(string path)
        {
            try
            {
                using (System.IO.Stream read = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    return GetMD5(read);
                }
            }
            catch (Exception ex)
            {
                // On any failure the exception text is returned in place of a digest, so a caller
                // comparing digests sees a mismatch instead of an exception.
                return ex.ToString();
            }
        }
        public static string GetMD5(System.IO.Stream s)
        {
            byte[] hash_byte;
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {

                // The hash covers the stream from its current position to its end.
                hash_byte = md5.ComputeHash(s);
            }

            return GetMD5String(hash_byte);
        }

        public static string GetMD5(byte[] buffer)
        {
            byte[] hash_byte;
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {

                hash_byte = md5.ComputeHash(buffer);
            }

            return GetMD5String(hash_byte);
        }
        public static string GetMD5(byte[] buffer, int offset, int count)
        {
            byte[] hash_byte;
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {

                hash_byte = md5.ComputeHash(buffer, offset, count);
            }

            return GetMD5String(hash_byte);
        }
        private static string GetMD5String(byte[] hash_byte)
        {
            string resule = BitConverter.ToString(hash_byte);
            // BitConverter joins the bytes as "0A-FF"; removing the dashes leaves "0AFF".
            resule = resule.Replace("-", "");

            return resule;
        }
    }
}
