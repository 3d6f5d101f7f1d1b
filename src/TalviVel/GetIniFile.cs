/*
 * The constructor parses the whole file into a case-insensitive map from section name to a
 * case-insensitive NameValueCollection, and the getters then read only that map. Lines are trimmed
 * first. A bracketed line opens or reopens a section, and a key=value line is stored only under
 * the current section. After Dispose empties the map, GetStrValue and GetIntValue give their
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace TalviVel
{
    /// <summary>
    /// Reads an INI file once: [section] lines, key=value lines and ; comment lines. Sections and
    /// keys are case-insensitive; a missing file, section or key gives the default.
    /// </summary>
    public class GetIniFile : IDisposable
    {
        private Dictionary<string, NameValueCollection> m_Sections = new Dictionary<string, NameValueCollection>(StringComparer.OrdinalIgnoreCase);

        public GetIniFile(string path)
        {
            if (!File.Exists(path))
                return;
            NameValueCollection section = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A repeated header reuses the existing collection, so both blocks merge: [A]
                    // x=1 followed later by [A] y=2 gives A with x and y.
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!m_Sections.TryGetValue(name, out section))
                    {
                        section = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
                        m_Sections[name] = section;
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                // Lines before the first header are dropped, as are lines with no '=' or with '='
                // first, which would make an empty key.
                if (section == null || eq <= 0)
                    continue;
                string key = line.Substring(0, eq).Trim();
                // As with Windows profile files, the first occurrence of a key wins.
                if (section[key] == null)
                    section[key] = line.Substring(eq + 1).Trim();
            }
        }

        public string GetStrValue(string section, string key, string defaultValue)
        {
            NameValueCollection values;
            if (m_Sections.TryGetValue(section, out values) && values[key] != null)
                return values[key];
            return defaultValue;
        }

        public int GetIntValue(string section, string key, int defaultValue)
        {
            int value;
            // A missing key gives null to TryParse, which fails, so the default is returned; a
            // value such as "abc" does the same.
            return int.TryParse(GetStrValue(section, key, null), out value) ? value : defaultValue;
        }

        public void GetAllValue(string section, ref NameValueCollection values)
        {
            NameValueCollection found;
            if (m_Sections.TryGetValue(section, out found))
                values.Add(found);
        }

        public void Dispose()
        {
            m_Sections.Clear();
        }
    }
}
