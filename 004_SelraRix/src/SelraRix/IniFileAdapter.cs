/*
 * Keeps each file's lines in a cache keyed by path, ignoring case, and every public call first
 * passes through Load, which reads the file again when its last-write time on disk differs from
 * the cached one. Reads scan the cached lines; writes edit them through SetLine and then rewrite
 * the whole file with Save. The dictionary lock guards the cache itself, and the lock on each
 * IniFile guards its lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelraRix
{
    /// <summary>
    /// Reads and writes "[section] key=value" files (config.ini, Language\*.lang). A file is read once
    /// and kept until it is written or changes on disk.
    /// </summary>
    public static class IniFileAdapter
    {
        private class IniFile
        {
            /// <summary>
            /// UTC last-write time of the file when its lines were read or saved; DateTime.MinValue
            /// stands for a file that did not exist.
            /// </summary>
            public DateTime lastWrite;
            public List<string> lines = new List<string>();
        }

        private static readonly Dictionary<string, IniFile> files = new Dictionary<string, IniFile>(StringComparer.OrdinalIgnoreCase);

        private static IniFile Load(string fileName)
        {
            lock (files)
            {
                IniFile ini;
                // A missing file is cached with no lines. If the file appears later, its real
                // timestamp differs from MinValue, so it is read then.
                DateTime lastWrite = File.Exists(fileName) ? File.GetLastWriteTimeUtc(fileName) : DateTime.MinValue;
                if (!files.TryGetValue(fileName, out ini) || ini.lastWrite != lastWrite)
                {
                    ini = new IniFile();
                    ini.lastWrite = lastWrite;
                    if (lastWrite != DateTime.MinValue)
                    {
                        ini.lines.AddRange(File.ReadAllLines(fileName, Encoding.UTF8));
                    }
                    files[fileName] = ini;
                }
                return ini;
            }
        }

        private static bool IsSection(string line, string section)
        {
            string t = line.Trim();
            // Brackets and the name inside them are trimmed and compared ignoring case, so "[ Main
            // ]" matches "main". "[]" gives an empty name instead of failing.
            return t.StartsWith("[") && t.EndsWith("]") && string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Index of the key's line in the section, or -1; end is the index after the section's last line.
        /// </summary>
        private static int FindKey(IniFile ini, string section, string key, out int sectionLine, out int end)
        {
            // Only the first header with the section's name is searched; keys under a repeated
            // header of the same name are not found here.
            sectionLine = -1;
            end = ini.lines.Count;
            for (int i = 0; i < ini.lines.Count; i++)
            {
                string t = ini.lines[i].Trim();
                if (sectionLine < 0)
                {
                    if (IsSection(t, section))
                    {
                        sectionLine = i;
                    }
                    continue;
                }
                // Any line starting with "[" ends the section, so end points at the next header.
                // When the section is the file's last, end stays at the line count.
                if (t.StartsWith("["))
                {
                    end = i;
                    return -1;
                }
                int eq = t.IndexOf('=');
                // A line needs a non-empty name before "=" and must not start with ";". For ";
                // a=1" the comment marker excludes it, and "=x" is skipped because eq is 0.
                if (eq > 0 && !t.StartsWith(";") && string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The value of key in section, at most size - 1 characters; defaultValue when the file, the
        /// section or the key is absent.
        /// </summary>
        public static string GetIniKeyValue(string section, string key, string defaultValue, int size, string fileName)
        {
            IniFile ini = Load(fileName);
            lock (ini)
            {
                int sectionLine, end;
                int i = FindKey(ini, section, key, out sectionLine, out end);
                string value = defaultValue;
                if (i >= 0)
                {
                    string line = ini.lines[i];
                    // The value is everything after the first "=", so "url=a=b" yields "a=b".
                    value = line.Substring(line.IndexOf('=') + 1).Trim();
                }
                // The default is cut the same way as a found value. With size 4, "abcdef" becomes
                // "abc"; a size of 0 or less leaves the value whole.
                if (value != null && size > 0 && value.Length > size - 1)
                {
                    value = value.Substring(0, size - 1);
                }
                return value;
            }
        }

        /// <summary>
        /// Sets key in section, adding the section and the file where they are absent.
        /// </summary>
        public static bool WriteIniKeyValue(string section, string key, string value, string fileName)
        {
            IniFile ini = Load(fileName);
            lock (ini)
            {
                SetLine(ini, section, key, value);
                return Save(ini, fileName);
            }
        }

        /// <summary>
        /// Every key and value of a section (empty when the file or the section is absent).
        /// </summary>
        public static Dictionary<string, string> GetIniSection(string section, string fileName)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            IniFile ini = Load(fileName);
            lock (ini)
            {
                bool inSection = false;
                foreach (string line in ini.lines)
                {
                    string t = line.Trim();
                    if (t.StartsWith("["))
                    {
                        // Every header with the section's name switches collection back on, so
                        // repeated sections are merged and a later key overwrites an earlier one.
                        // Lines before the first header are never collected.
                        inSection = IsSection(t, section);
                        continue;
                    }
                    int eq = t.IndexOf('=');
                    if (inSection && eq > 0 && !t.StartsWith(";"))
                    {
                        values[t.Substring(0, eq).Trim()] = t.Substring(eq + 1).Trim();
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Sets every key of values in section, in one write of the file.
        /// </summary>
        public static bool WriteIniSection(string section, Dictionary<string, string> values, string fileName)
        {
            IniFile ini = Load(fileName);
            lock (ini)
            {
                foreach (KeyValuePair<string, string> item in values)
                {
                    SetLine(ini, section, item.Key, item.Value);
                }
                return Save(ini, fileName);
            }
        }

        private static void SetLine(IniFile ini, string section, string key, string value)
        {
            int sectionLine, end;
            int i = FindKey(ini, section, key, out sectionLine, out end);
            string line = key + "=" + value;
            if (i >= 0)
            {
                // The whole line is replaced by "key=value", so the key's original spacing and
                // case are lost.
                ini.lines[i] = line;
            }
            else if (sectionLine >= 0)
            {
                // Steps back over blank lines at the section's end. For "[A]", "x=1", "", "[B]",
                // end moves from 3 to 2 and "y=2" goes right after "x=1", keeping the blank line
                // before "[B]".
                while (end > sectionLine + 1 && ini.lines[end - 1].Trim().Length == 0)
                {
                    end--;
                }
                ini.lines.Insert(end, line);
            }
            else
            {
                // A missing section is appended at the end of the file, with no blank line before
                // it.
                ini.lines.Add("[" + section + "]");
                ini.lines.Add(line);
            }
        }

        private static bool Save(IniFile ini, string fileName)
        {
            try
            {
                string dir = Path.GetDirectoryName(fileName);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllLines(fileName, ini.lines.ToArray(), Encoding.UTF8);
                // Recording the new timestamp stops the next Load from reading back the file that
                // was just written.
                ini.lastWrite = File.GetLastWriteTimeUtc(fileName);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }
    }
}
