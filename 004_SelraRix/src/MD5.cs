/*
 * Produces MD5 hex digests of UTF-8 text and of file contents. A single provider is created in the
 * static constructor and shared by the text methods under a lock. If creating it throws, md5 stays
 * null and both text methods hand the work to JnMD5 instead. The file method builds its own
 * provider on each call.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

public class MD5Encrypt
{
    private static MD5 md5 = null;

    static MD5Encrypt()
    {
        //System.Security.Cryptography.MD5CryptoServiceProvider 不是FIPS认证的程序集，在启用FIPS策略的系统上会创建失败
        try
        {
            md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            md5.Initialize();
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            md5 = null;
        }
    }

    public static string GetMd5String16(string strText)
    {
        if (md5 == null)
        {
            return JnMD5.JnMD5String16(strText);
        }
        byte[] retval;
        lock (md5)
        {
            retval = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strText));
        }
        // Takes the middle 8 of the 16 hash bytes (indexes 4–11), so the result is 16 uppercase
        // hex characters once BitConverter's dashes are removed.
        return BitConverter.ToString(retval, 4, 8).Replace("-", ""); //16
    }

    public static string GetMd5String32(string strText)
    {
        if (md5 == null)
        {
            return JnMD5.JnMD5String32(strText);
        }
        byte[] retval;
        lock (md5)
        {
            retval = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strText));
        }
        return BitConverter.ToString(retval).Replace("-", ""); //32
    }

    public static string GetMD5HashFromFile(string fileName)
    {
        try
        {
            System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            System.Security.Cryptography.MD5 fileMd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

            byte[] retval = fileMd5.ComputeHash(file);

            file.Close();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retval.Length; i++)
            {
                // x2 gives two lowercase digits per byte, so this 32-character result differs in
                // case from GetMd5String32.
                sb.Append(retval[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
        }
    }

}
