/*
 * Static helpers for XML and JSON serialization and for Triple DES encryption of strings.
 * Deserialize and Serializer take a runtime Type and let exceptions reach the caller. The generic
 * methods return null on null input or on any exception. EncryptString returns Base64 ciphertext
 * and DecryptString reverses it given the same Base64 key and IV. Both return an empty string on
 * any failure.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;

namespace SelraRix
{
    public class XmlUtil
    {
        /// <summary>
        /// A new XmlSerializer is built on every call. Malformed XML or a type mismatch throws to
        /// the caller, and the caller must cast the object it gets back.
        /// </summary>
        public static object Deserialize(Type type, string xml)
        {
            using (StringReader sr = new StringReader(xml))
            {
                XmlSerializer xmldes = new XmlSerializer(type);
                return xmldes.Deserialize(sr);
            }
        }

        public static string Serializer(Type type, object obj)
        {
            MemoryStream Stream = new MemoryStream();
            XmlSerializer xml = new XmlSerializer(type);
            xml.Serialize(Stream, obj);
            // Serialize leaves the position at the end of the stream, so without this rewind
            // ReadToEnd would return an empty string.
            Stream.Position = 0;
            StreamReader sr = new StreamReader(Stream);
            string str = sr.ReadToEnd();

            sr.Dispose();
            Stream.Dispose();

            return str;
        }

        /// <summary>
        /// Json序列化
        /// </summary>
        public static string JsonSerialize<T>(T obj) where T : class
        {
            if (obj == null)
            {
                return null;
            }

            try
            {
                // The runtime type of obj, not typeof(T), chooses the contract, so members of a
                // derived instance are written too.
                var ds = new DataContractJsonSerializer(obj.GetType());
                using (MemoryStream mStream = new MemoryStream())
                {
                    ds.WriteObject(mStream, obj);
                    mStream.Position = 0;
                    using (StreamReader sRead = new StreamReader(mStream))
                    {
                        return sRead.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                // A type the contract serializer cannot handle yields null, the same result as
                // null input.
                return null;
            }
        }

        /// <summary>
        /// 反序列化JSON到给定的类型
        /// </summary>
        public static T JsonDeserialize<T>(string strSerialize) where T : class
        {
            if (strSerialize == null)
            {
                return null;
            }

            // Here the contract comes from T, so the JSON must match T's members rather than those
            // of any derived type.
            var ds = new DataContractJsonSerializer(typeof(T));
            try
            {
                // The text is encoded as UTF-8 bytes because the serializer reads only from a
                // stream.
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strSerialize)))
                {
                    var de = (T)ds.ReadObject(stream);
                    return de;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 反序列化XML到给定的类型
        /// </summary>
        public static T XmlDeserialize<T>(string strSerialize) where T : class
        {
            if (strSerialize == null)
            {
                return null;
            }
            try
            {
                using (StringReader sr = new StringReader(strSerialize))
                {
                    XmlSerializer xmldes = new XmlSerializer(typeof(T));
                    return (T)xmldes.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// xml序列化
        /// </summary>
        public static string XmlSerializer<T>(T obj) where T : class
        {
            if (obj == null)
            {
                return null;
            }

            try
            {
                using (var ms = new MemoryStream())
                {
                    // As in JsonSerialize, the runtime type drives the serializer.
                    XmlSerializer xml = new XmlSerializer(obj.GetType());
                    xml.Serialize(ms, obj);
                    ms.Position = 0;
                    using (StreamReader sRead = new StreamReader(ms))
                    {
                        return sRead.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        public static string EncryptString(string Value, string sKey, string sIV)
        {
            try
            {
                SymmetricAlgorithm Algorithm = new TripleDESCryptoServiceProvider();
                // Triple DES accepts a key of 16 or 24 bytes and an 8-byte IV. Other decoded
                // lengths, or text that is not Base64, throw and end in the empty-string result.
                Algorithm.Key = Convert.FromBase64String(sKey);
                Algorithm.IV = Convert.FromBase64String(sIV);
                Algorithm.Mode = CipherMode.ECB;
                // PKCS7 pads to a multiple of 8 bytes. A 5-byte UTF-8 input becomes 8 cipher bytes
                // (12 Base64 characters), while an 8-byte input becomes 16 bytes because a whole
                // padding block is added.
                Algorithm.Padding = PaddingMode.PKCS7;
                ICryptoTransform Transform = Algorithm.CreateEncryptor(Algorithm.Key, Algorithm.IV);
                
                var hSourch = Encoding.UTF8.GetBytes(Value);
                MemoryStream Stream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(Stream, Transform, CryptoStreamMode.Write);
                cStream.Write(hSourch, 0, hSourch.Length);
                // FlushFinalBlock writes the last padded block. Without it the final partial block
                // would never reach the memory stream.
                cStream.FlushFinalBlock();
                cStream.Close();
                // MemoryStream.ToArray still returns the buffer after the crypto stream has closed
                // it.
                return Convert.ToBase64String(Stream.ToArray());
            }
            catch (Exception)
            {
                // Even an empty input encrypts to one padding block, so an empty return here
                // always means failure. A null Value also fails here, inside GetBytes.
                return string.Empty;
            }
        }
        public static string DecryptString(string Value, string sKey, string sIV)
        {
            try
            {
                SymmetricAlgorithm Algorithm = new TripleDESCryptoServiceProvider();
                Algorithm.Key = Convert.FromBase64String(sKey);
                Algorithm.IV = Convert.FromBase64String(sIV);
                Algorithm.Mode = CipherMode.ECB;
                Algorithm.Padding = PaddingMode.PKCS7;
                ICryptoTransform Transform =  Algorithm.CreateDecryptor(Algorithm.Key, Algorithm.IV);
               
                // Value must be Base64 text as produced by EncryptString.
                var hSourch = Convert.FromBase64String(Value);
                MemoryStream Stream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(Stream, Transform,
                CryptoStreamMode.Write);
                cStream.Write(hSourch, 0, hSourch.Length);
                // Stripping the padding happens here. A wrong key or a corrupted ciphertext
                // usually makes it throw, which ends in the catch below.
                cStream.FlushFinalBlock();
                cStream.Close();
                return Encoding.UTF8.GetString(Stream.ToArray());
            }
            catch (Exception)
            {
                // An empty string is also what decrypting an encrypted empty string returns, so
                // here it does not by itself signal failure.
                return string.Empty;
            }

        }
    }
}
