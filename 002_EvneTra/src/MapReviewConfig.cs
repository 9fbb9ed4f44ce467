/*
 * Keeps a list of PU IDs and a "show all" flag in static state, mirrored to a two-line text file:
 * IDs joined by '|' on the first line, and the SHOW_ALL marker on the second when the flag is set.
 * InitConfigPath must run before any other member, because it creates the list and sets the file
 * path they all use. Every change rewrites the whole file through WriteConfig.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EvneTra
{
    class MapReviewConfig
    {
        private static ArrayList m_array_puid;
        private static string m_configFilePath;
        private const string szConfigFileName = "mapConfigName";
        private static bool m_showAll;
        private const string SHOW_ALL_PU = "SHOW_ALL";
        private static string createPath(string prePath)
        {
            // Adds a separator only when one is missing, e.g. "C:\data" becomes
            // "C:\data/mapConfigName".
            if (!prePath.EndsWith("/") && !prePath.EndsWith("\\"))
            {
                prePath += "/";
            }
            return prePath + szConfigFileName;
        }
        public static bool InitConfigPath(string szlocalFilePath)
        {
            m_array_puid = new ArrayList();
            m_configFilePath = createPath(szlocalFilePath);
            
            // Creates an empty file on first use so the reader below can open it; exceptions from
            // the check or the creation are discarded.
            try
            {
                if (!File.Exists(m_configFilePath))
                {
                    FileStream fs = File.Create(m_configFilePath);
                    fs.Close();
                }
            }
            catch
            {
            }

            using (StreamReader sr = new StreamReader(m_configFilePath, Encoding.Default))
            {
                string content = sr.ReadLine();
                if (content != null)
                {
                    // Empty segments are skipped, so "a||b|" loads just a and b; duplicate IDs in
                    // the file are kept.
                    string[] param = content.Split('|');
                    foreach (string szpuid in param)
                    {
                        if (szpuid.Length > 0)
                        {
                            m_array_puid.Add(szpuid);
                        }
                    }
                }
                String szSubContent = sr.ReadLine();
                // A missing second line reads as null and leaves the flag false.
                m_showAll = (szSubContent == SHOW_ALL_PU);
            }

            return true;
        }

        public static Boolean CheckPuIdExist(string sPuId)
        {
            // Linear, case-sensitive scan of the loaded IDs.
            foreach (string szpuid in m_array_puid)
            {
                if (sPuId == szpuid)
                {
                    return true;
                }
            }
            return false;
        }

        public static void AddPuIdForGpsShow(string sPuId)
        {
            bool bExist = false;
            foreach (string szpuid in m_array_puid)
            {
                if (sPuId == szpuid)
                {
                    bExist = true;
                    break;
                }
            }
            if (!bExist)
            {
                m_array_puid.Add(sPuId);
            }
            // The file is rewritten even when the ID was already present.
            WriteConfig();
        }

        public static void RemovePuIdForGpsShow(string sPuId)
        {
            bool bExist = false;
            foreach (string szpuid in m_array_puid)
            {
                if (sPuId == szpuid)
                {
                    bExist = true;
                    break;
                }
            }
            if (bExist)
            {
                // Only the first matching entry is removed, and the file is written only when
                // something changed.
                m_array_puid.Remove(sPuId);
                WriteConfig();
            }
        }

        public static Boolean CheckShowAll()
        {
            return m_showAll;
        }

        public static void ChangeShowAll(bool bShow)
        {
            m_showAll = bShow;
            WriteConfig();
        }

        private static void WriteConfig()
        {
            string content = "";
            foreach (string szpuid in m_array_puid)
            {
                content += szpuid + "|";
            }

            // Removes the trailing separator; an empty list writes an empty first line.
            content = content.Trim('|');

            // Passing false for append replaces the previous contents entirely.
            using (StreamWriter sw = new StreamWriter(m_configFilePath, false, Encoding.Default))
            {
                sw.WriteLine(content);
                if (m_showAll)
                {
                    sw.WriteLine(SHOW_ALL_PU);
                }
            }
        }
    }
}
