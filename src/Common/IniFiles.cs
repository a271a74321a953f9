using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// An ini file of sections and key=value lines (SysConfig.ini). Every call reads the file
    /// again, so what another call wrote is always seen.
    /// </summary>
    public class IniFiles
    {
        private readonly string path;

        public IniFiles(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// One row per section that has keys, one column per key found in any section; a missing
        /// file gives a table without rows.
        /// </summary>
        public DataTable GetAllIniInfo()
        {
            DataTable dt = new DataTable("IniInfo");
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> section in Read(path))
            {
                if (section.Value.Count == 0)
                {
                    continue;
                }
                DataRow row = dt.NewRow();
                foreach (KeyValuePair<string, string> pair in section.Value)
                {
                    if (!dt.Columns.Contains(pair.Key))
                    {
                        dt.Columns.Add(pair.Key, typeof(string));
                    }
                    row[pair.Key] = pair.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Adds the section to the ini file at iniPath when it is not there yet.
        /// </summary>
        public void AddSeaction_user(string section, string iniPath)
        {
            List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections = Read(iniPath);
            if (Find(sections, section) == null)
            {
                sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(section, new List<KeyValuePair<string, string>>()));
                Write(iniPath, sections);
            }
        }

        /// <summary>
        /// Sets the key of the section, adding the section or the key when missing.
        /// </summary>
        public void WriteString(string section, string key, string value)
        {
            List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections = Read(path);
            List<KeyValuePair<string, string>> pairs = Find(sections, section);
            if (pairs == null)
            {
                pairs = new List<KeyValuePair<string, string>>();
                sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(section, pairs));
            }
            int index = pairs.FindIndex(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
            KeyValuePair<string, string> pair = new KeyValuePair<string, string>(key, value ?? "");
            if (index >= 0)
            {
                pairs[index] = pair;
            }
            else
            {
                pairs.Add(pair);
            }
            Write(path, sections);
        }

        private static List<KeyValuePair<string, string>> Find(List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections, string section)
        {
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> s in sections)
            {
                if (string.Equals(s.Key, section, StringComparison.OrdinalIgnoreCase))
                {
                    return s.Value;
                }
            }
            return null;
        }

        private static List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Read(string iniPath)
        {
            List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            if (!File.Exists(iniPath))
            {
                return sections;
            }
            List<KeyValuePair<string, string>> current = null;
            foreach (string raw in File.ReadAllLines(iniPath, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = new List<KeyValuePair<string, string>>();
                    sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(line.Substring(1, line.Length - 2).Trim(), current));
                    continue;
                }
                int eq = line.IndexOf('=');
                if (current != null && eq > 0)
                {
                    current.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
                }
            }
            return sections;
        }

        private static void Write(string iniPath, List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> section in sections)
            {
                sb.AppendFormat("[{0}]\r\n", section.Key);
                foreach (KeyValuePair<string, string> pair in section.Value)
                {
                    sb.AppendFormat("{0}={1}\r\n", pair.Key, pair.Value);
                }
            }
            File.WriteAllText(iniPath, sb.ToString(), Encoding.UTF8);
        }
    }
}
