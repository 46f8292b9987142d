using System;
using System.Collections.Generic;
using System.IO;

namespace RegTable
{
    /// <summary>
    /// Reads and writes an ini file as text: [section] lines, each followed by its key=value lines.
    /// </summary>
    public class IniFile
    {
        private string path;

        public IniFile(string iniPath)
        {
            path = iniPath;
        }

        /// <summary>
        /// Creates the file when it is missing. An existing key is set in place, a new key goes at
        /// the end of its section, and a new section at the end of the file.
        /// </summary>
        public void WriteIni(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                string name = SectionName(line);
                if (name != null)
                {
                    inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        end = i + 1;
                }
                else if (inSection)
                {
                    if (IsKey(line, key))
                    {
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(path, lines.ToArray());
                        return;
                    }
                    if (line.Length > 0)
                        end = i + 1;
                }
            }
            if (end < 0)
            {
                lines.Add("[" + section + "]");
                end = lines.Count;
            }
            lines.Insert(end, key + "=" + value);
            File.WriteAllLines(path, lines.ToArray());
        }

        /// <summary>
        /// Gives def when the file, the section or the key is missing.
        /// </summary>
        public string ReadIni(string section, string key, string def)
        {
            if (!File.Exists(path))
                return def;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                string name = SectionName(line);
                if (name != null)
                    inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && IsKey(line, key))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return def;
        }

        /// <summary>
        /// The name inside a [section] line, or null for any other line.
        /// </summary>
        private static string SectionName(string line)
        {
            return line.StartsWith("[") && line.EndsWith("]") ? line.Substring(1, line.Length - 2).Trim() : null;
        }

        private static bool IsKey(string line, string key)
        {
            int eq = line.IndexOf('=');
            return eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }
    }
}
