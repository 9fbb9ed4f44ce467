/*
 * Writes a dictionary of objects into a binary .resources file and reads it back, either whole or
 * by one name. Every key is stored with a leading underscore, which Pack adds, GetAllResources
 * strips and SearchResource adds before comparing, so the three methods only agree on files
 * written this way. Failures are caught inside each method and show up as false or null.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Collections;

namespace SelraRix
{
    /// <summary>
    /// 程序内部资源打包类
    /// </summary>
    public static class ResourcePacker
    {
        /// <summary>
        /// 打包资源
        /// </summary>
        /// <param name="objCollection">资源集合</param>
        /// <param name="targetFilePath">目标资源文件</param>
        /// <param name="overwrite">是否覆盖目标资源文件,默认为true</param>
        /// <returns>true表示成功,false表示失败</returns>
        public static bool Pack(IDictionary<string, object> objCollection, string targetFilePath, bool overwrite = true)
        {
            bool success;
            try
            {
                if (overwrite)
                {
                    // When overwrite is true the old file is deleted first; this happens before
                    // the writer is created, so a later failure still leaves the old file gone.
                    FileOperation.FileDelete(targetFilePath);
                }

                using (ResourceWriter rw = new ResourceWriter(targetFilePath))
                {
                    foreach (KeyValuePair<string, object> kv in objCollection)
                    { rw.AddResource("_" + kv.Key, kv.Value); }
                    rw.Generate();
                    rw.Close();
                }
                success = true;
            }
            catch (Exception ex)
            {
                // Any failure, including a null collection, is printed to the console and reported
                // only as false.
                Console.WriteLine(ex.Message);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 获得特定资源文件中的所有可读资源
        /// </summary>
        /// <param name="targetFilePath">目标资源文件路径</param>
        /// <returns>若为null表示失败,否则为字典集合</returns>
        public static Dictionary<string, object> GetAllResources(string targetFilePath)
        {
            Dictionary<string, object> resIndicates = null;
            try
            {
                using (ResourceReader rr = new ResourceReader(targetFilePath))
                {
                    // Created before enumeration begins, so an exception while reading entries
                    // returns the entries read so far, not null; null means the file could not be
                    // opened.
                    resIndicates = new Dictionary<string, object>();
                    foreach (DictionaryEntry item in rr)
                    {
                        // Substring(1) removes the underscore Pack added: "_logo" comes back as
                        // "logo".
                        resIndicates.Add(((string)item.Key).Substring(1), item.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resIndicates;
        }

        /// <summary>
        /// 查找指定的资源文件中是否包含特定的资源
        /// </summary>
        /// <param name="resName">资源名称</param>
        /// <param name="targetFilePath">目标资源文件路径</param>
        /// <returns>null表示失败或者没有找到,否则要查找的资源</returns>
        public static object SearchResource(string resName, string targetFilePath)
        {
            object searchResult = null;
            try
            {
                using (ResourceReader rr = new ResourceReader(targetFilePath))
                {
                    foreach (DictionaryEntry entry in rr)
                    {
                        // Linear scan that stops at the first matching name.
                        if ((string)entry.Key == ("_" + resName))
                        {
                            searchResult = entry.Value;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return searchResult;
        }
    }
}
