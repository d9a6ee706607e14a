// Replacement of the maker's Zenvitor.CommUtilities.Lang: reads the program's language files
// (Languages/<code>.lang beside the program, one "Key=Value" a line) and gives the string of the
// language that CommInfo.AppInfo names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Zenvitor.CommUtilities
{
    public static class Lang
    {
        public const string DefaultLanguage = "en";

        static readonly Dictionary<string, Dictionary<string, string>> tables =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"); }
        }

        /// <summary>The codes of the languages whose files ship with the program.</summary>
        public static string[] Languages
        {
            get
            {
                return Directory.GetFiles(Folder, "*.lang")
                    .Select(Path.GetFileNameWithoutExtension).OrderBy(code => code).ToArray();
            }
        }

        public static string Get(string key)
        {
            var language = CommInfo.AppInfo == null ? null : CommInfo.AppInfo.Language;
            return GetIn(string.IsNullOrEmpty(language) ? DefaultLanguage : language, key);
        }

        public static string Get(string key, bool addColon, bool toUpper)
        {
            string text = Get(key);
            if (addColon)
                text += ":";
            return toUpper ? text.ToUpper() : text;
        }

        /// <summary>The string of one language; a key that its file lacks gives the key.</summary>
        public static string GetIn(string language, string key)
        {
            string text;
            return Load(language).TryGetValue(key, out text) ? text : key;
        }

        static Dictionary<string, string> Load(string language)
        {
            lock (tables)
            {
                Dictionary<string, string> table;
                if (!tables.TryGetValue(language, out table))
                {
                    table = new Dictionary<string, string>();
                    string file = Path.Combine(Folder, language + ".lang");
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int split = line.IndexOf('=');
                            if (split > 0 && !line.StartsWith("#"))
                                table[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                        }
                    }
                    tables[language] = table;
                }
                return table;
            }
        }
    }
}
