using System;
using System.Collections.Generic;
using System.IO;

namespace ObreRel.C3D.ProjectExplorer
{
    /// <summary>
    /// Reads and writes an INI settings file ([Section] lines followed by key=value lines), as
    /// the layout templates of DisplayOptions use it. Keys and sections match without regard to
    /// case. Each WriteValue goes to the disk at once; other lines of the file are kept.
    /// </summary>
    internal sealed class SettingsReader
    {
        private readonly string path;
        private readonly List<string> lines;

        internal SettingsReader(string path)
        {
            this.path = path;
            lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        /// <summary>
        /// Returns the value of key in section, or an empty string when either is missing.
        /// </summary>
        internal string ReadValueInSection(string section, string key)
        {
            int sectionEnd;
            int index = FindKey(section, key, out sectionEnd);
            if (index < 0)
                return "";
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets key in section to value (adding the section or key when missing) and saves the file.
        /// </summary>
        internal void WriteValue(string section, string key, string value)
        {
            int sectionEnd;
            int index = FindKey(section, key, out sectionEnd);
            string line = key + "=" + value;
            if (index >= 0)
                lines[index] = line;
            else if (sectionEnd >= 0)
                lines.Insert(sectionEnd, line);
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(line);
            }
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Returns the line index of key in the first section named section, or -1. sectionEnd is
        /// the index after the last key line of that section, or -1 when the section is missing.
        /// </summary>
        private int FindKey(string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string text = lines[i].Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    if (inSection)
                        return -1;
                    inSection = string.Equals(text.Substring(1, text.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        sectionEnd = i + 1;
                    continue;
                }
                if (!inSection || text.Length == 0 || text.StartsWith(";"))
                    continue;
                sectionEnd = i + 1;
                int equals = text.IndexOf('=');
                if (equals > 0 && string.Equals(text.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
