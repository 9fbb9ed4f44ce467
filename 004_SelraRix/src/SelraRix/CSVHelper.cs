using System;
using System.Data;
using System.IO;
using System.Text;

namespace SelraRix
{
    /// <summary>
    /// The device key file (DecodeKey.dat): a CSV table with a header line and one row per device,
    /// columns PuId, Key (the key as Base64 of its UTF-8 text) and Arithmetic (the cipher name).
    /// </summary>
    public static class CSVHelper
    {
        private static readonly string[] KeyColumns = { "PuId", "Key", "Arithmetic" };

        /// <summary>Reads the table; null when the file does not exist or cannot be read.</summary>
        public static DataTable OpenCSV(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            try
            {
                string[] lines = File.ReadAllLines(filePath, Encoding.UTF8);
                if (lines.Length == 0)
                {
                    return null;
                }
                DataTable dt = new DataTable();
                foreach (string column in lines[0].Split(','))
                {
                    dt.Columns.Add(column.Trim());
                }
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Trim().Length > 0)
                    {
                        dt.Rows.Add(lines[i].Split(','));
                    }
                }
                return dt;
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>Writes the table, header line first; the folder is created when missing.</summary>
        public static void SaveCSV(DataTable dt, string filePath)
        {
            string dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            StringBuilder text = new StringBuilder();
            string[] names = new string[dt.Columns.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = dt.Columns[i].ColumnName;
            }
            text.AppendLine(string.Join(",", names));
            foreach (DataRow row in dt.Rows)
            {
                text.AppendLine(string.Join(",", Array.ConvertAll(row.ItemArray, item => item.ToString())));
            }
            File.WriteAllText(filePath, text.ToString(), Encoding.UTF8);
        }

        /// <summary>The text of Base64 data in the given encoding; the input itself when it is not Base64.</summary>
        public static string DecodeBase64(string codeName, string text)
        {
            try
            {
                return Encoding.GetEncoding(codeName).GetString(Convert.FromBase64String(text));
            }
            catch (FormatException)
            {
                return text;
            }
        }

        /// <summary>The value in the column of the device's row; "" when the table or the row is missing.</summary>
        public static string FindDataTable(DataTable dt, string puId, string column)
        {
            if (dt == null)
            {
                return "";
            }
            foreach (DataRow row in dt.Rows)
            {
                if (row["PuId"].ToString() == puId)
                {
                    return row[column].ToString();
                }
            }
            return "";
        }

        /// <summary>Sets the device's key (kept as Base64) and cipher, adding its row and the table when missing.</summary>
        public static void BindDataTable(ref DataTable dt, string puId, string key, string arithmetic)
        {
            if (dt == null)
            {
                dt = new DataTable();
                foreach (string column in KeyColumns)
                {
                    dt.Columns.Add(column);
                }
            }
            string base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(key));
            foreach (DataRow row in dt.Rows)
            {
                if (row["PuId"].ToString() == puId)
                {
                    row["Key"] = base64;
                    row["Arithmetic"] = arithmetic;
                    return;
                }
            }
            dt.Rows.Add(puId, base64, arithmetic);
        }

        /// <summary>Removes the device's row.</summary>
        public static void DelDataTable(ref DataTable dt, string puId)
        {
            if (dt == null)
            {
                return;
            }
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (dt.Rows[i]["PuId"].ToString() == puId)
                {
                    dt.Rows.RemoveAt(i);
                }
            }
        }

        // The manager's user, group and resource tables, in CSV files the user picks.

        /// <summary>The table of a CSV file the user picks; null when none is picked or it cannot be read.</summary>
        public static DataTable OpenCSV()
        {
            using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Filter = "CSV (*.csv)|*.csv|*.*|*.*";
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? OpenCSV(dialog.FileName) : null;
            }
        }

        /// <summary>The organisation table the user picks; header names stay as written, quotes included.</summary>
        public static DataTable OpenUserGroupCSV()
        {
            return OpenCSV();
        }

        /// <summary>The folder the user picks to save into; "" when none is picked.</summary>
        public static string getOpenFilePath()
        {
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : "";
            }
        }

        /// <summary>Adds a row with values[i] in column columns[i], adding the columns the table lacks.</summary>
        public static void BindDataTable(DataTable dt, string[] columns, string[] values)
        {
            foreach (string column in columns)
            {
                if (!dt.Columns.Contains(column))
                {
                    dt.Columns.Add(column);
                }
            }
            DataRow row = dt.NewRow();
            for (int i = 0; i < columns.Length && i < values.Length; i++)
            {
                row[columns[i]] = values[i];
            }
            dt.Rows.Add(row);
        }
    }
}
