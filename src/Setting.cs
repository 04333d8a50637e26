/*
 * Reads the settings file's name=value pairs into a dictionary when constructed, lets callers read
 * and replace them by SetVars member, and rewrites the whole file on WriteSetting. Keys are the
 * enum member's name as text, so a renamed member no longer finds its stored value.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace renroFen
{
    public enum SetVars
    {
        LastMedia
    }

    /// <summary>
    /// Settings that last between runs, kept as "name=value" lines in renroFen/setting.txt under
    /// the user's application data folder (~/.config under Mono).
    /// </summary>
    public class Setting
    {
        private Dictionary<string, string> m_Values = new Dictionary<string, string>();

        public Setting()
        {
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    // Splits at the first '=', so "LastMedia=a=b.flv" stores "a=b.flv". Lines
                    // without '=' or starting with it are skipped, and a later duplicate name
                    // replaces an earlier one.
                    int i = line.IndexOf('=');
                    if (i > 0)
                    {
                        m_Values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                }
            }
        }

        private static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "renroFen", "setting.txt"); }
        }

        /// <summary>
        /// Null for a name that is not stored.
        /// </summary>
        public string this[SetVars name]
        {
            get
            {
                string value;
                return m_Values.TryGetValue(name.ToString(), out value) ? value : null;
            }
            set { m_Values[name.ToString()] = value; }
        }

        public void WriteSetting()
        {
            // WriteAllLines needs the folder to exist already; CreateDirectory does nothing if it
            // does.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            var lines = new List<string>();
            foreach (var pair in m_Values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }
    }
}
