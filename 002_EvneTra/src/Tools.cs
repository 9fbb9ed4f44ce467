/*
 * Saves and loads objects of any data-contract type to and from files with DataContractSerializer,
 * and creates nested directories one level at a time. Serialization and deserialization failures
 * are written to Trace and not thrown, while file I/O errors propagate to the caller.
 */
using System;
using System.IO;
using System.Runtime.Serialization;//所需命名空间
using System.Diagnostics;
using BrariDex;


namespace EvneTra
{
    public class Tools
    {
        /// <summary>
        /// 序列化一个实例对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">序列化对象</param>
        public static void BinarySerializer<T>(T obj, String filename)
        {
            using (MemoryStream mStream = new MemoryStream())
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));//创建序列化器
                try
                {
                    // The object is serialized into memory first, so a SerializationException
                    // returns before FileMode.Create can truncate an existing file.
                    serializer.WriteObject(mStream, obj);
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    Trace.WriteLine(ex);
                    return;
                }
                using (Stream fStream = new FileStream(filename,
                                                        FileMode.Create,
                                                        FileAccess.Write))
                {
                    mStream.WriteTo(fStream);
                }
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        public static T BinaryDeserialize<T>(String filename)
        {
            // A missing file gives default(T), null for reference types, just as a failed read
            // does.
            if (!File.Exists(filename))
            {
                return default(T);
            }
            T reObj = default(T);
            using (Stream fStream = new FileStream(filename,
                                                    FileMode.Open,
                                                    FileAccess.Read))
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));//创建序列化器
                try
                {
                    reObj = (T)serializer.ReadObject(fStream);
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    // Only SerializationException is caught here; other exceptions from ReadObject
                    // or the file open reach the caller.
                    Trace.WriteLine(ex);
                }
            }
            return reObj;
        }

        /// <summary>
        /// 创建目录，支持多级目录创建
        /// </summary>
        /// <param name="path"></param>
        public static void CreateDir(string path)
        {
            // Only backslashes split the path. For "C:\a\b" the loop builds "C:\", then "C:\a\",
            // then "C:\a\b\", creating each level that does not exist yet.
            string[] paths = path.Split(char.Parse("\\"));
            string directory = "";
            // An existing full path skips the whole walk.
            if (!Directory.Exists(path))
            {
                foreach (string p in paths)
                {
                    directory += p + "\\";
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                }
            }
        }
    };
}
