using System;
using System.Collections.Generic;
using System.IO;

namespace TCD_Utility
{
    /// <summary>
    /// Texts of the user interface, read from Language.ini beside the program. The file is read
    /// once; a missing section or key gives "".
    /// </summary>
    public static class Language
    {
        private static Dictionary<string, string> texts;

        public static string GetValue(string section, string key)
        {
            if (texts == null)
            {
                texts = new Dictionary<string, string>();
                string current = "";
                foreach (string raw in File.ReadAllLines(App.app.Path + "Language.ini"))
                {
                    string line = raw.Trim();
                    int equals = line.IndexOf('=');
                    if (line.StartsWith("[") && line.EndsWith("]"))
                        current = line.Substring(1, line.Length - 2);
                    else if (equals > 0 && !line.StartsWith(";"))
                        texts[current + "/" + line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
            string value;
            return texts.TryGetValue(section + "/" + key, out value) ? value : "";
        }
    }
}
