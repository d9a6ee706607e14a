/*
 * Keeps every setting as text in one in-memory dictionary, which the typed properties read through
 * GetValue with a default and write into directly. Nothing reaches disk until Save runs, except
 * the window handle, which SetMainWindowHandle saves at once. Until Load has run, every getter
 * returns its default. Booleans round-trip as bool.ToString's "True" or "False".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Zenvitor.Unlimited
{
    /// <summary>
    /// The program's settings, kept as "Key=Value" lines in Settings.ini in the per-user app-data
    /// folder. Load reads them, Save writes every value back.
    /// </summary>
    static class AppSettings
    {
        /// <summary>
        /// Maps each key to the raw text after its '='. Keys are case-sensitive, so "language" in
        /// the file does not feed Language.
        /// </summary>
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// UnlimitedWrapper also builds its default folders under this path, e.g.
        /// ApplicationData\Zenvitor\Unlimited\Downloads.
        /// </summary>
        public static readonly string UserAppDataPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zenvitor", App.Name);

        static string SettingsFile
        {
            get { return Path.Combine(UserAppDataPath, "Settings.ini"); }
        }

        public static string AppType
        {
            get { return GetValue("AppType", "Normal"); }
        }

        public static string Language
        {
            get { return GetValue("Language", ""); }
            set { values["Language"] = value; }
        }

        public static bool CloseToTray
        {
            // A missing key gives "True". A stored text that bool.Parse rejects (it ignores case)
            // throws here rather than falling back to the default.
            get { return bool.Parse(GetValue("CloseToTray", bool.TrueString)); }
            set { values["CloseToTray"] = value.ToString(); }
        }

        public static bool OneKeyInstall
        {
            get { return bool.Parse(GetValue("OneKeyInstall", bool.FalseString)); }
            set { values["OneKeyInstall"] = value.ToString(); }
        }

        public static string DownloadDir
        {
            get { return GetValue("DownloadDir", ""); }
            set { values["DownloadDir"] = value; }
        }

        public static string InstallDir
        {
            get { return GetValue("InstallDir", ""); }
            set { values["InstallDir"] = value; }
        }

        public static void Load()
        {
            // Clearing first means Load also drops any value set since the last Save that the file
            // does not hold.
            values.Clear();
            if (!File.Exists(SettingsFile))
                return;

            foreach (string line in File.ReadAllLines(SettingsFile))
            {
                // Splits at the first '=', so "DownloadDir=C:\a=b" keeps "C:\a=b" as the value. A
                // line with no '=' (-1) or starting with one (0) is skipped, and a repeated key
                // keeps its last value.
                int split = line.IndexOf('=');
                if (split > 0)
                    values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(UserAppDataPath);
            // Writes the whole dictionary, so keys that Load read but no property uses are written
            // back too.
            File.WriteAllLines(SettingsFile, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        /// <summary>
        /// Records the running copy's main window and saves it at once, so that a second copy's
        /// GetMainWindowHandle finds it.
        /// </summary>
        public static void SetMainWindowHandle(IntPtr handle)
        {
            // Stored as a decimal 64-bit number, so a handle of either pointer size fits.
            values["MainWindowHandle"] = handle.ToInt64().ToString();
            Save();
        }

        public static IntPtr GetMainWindowHandle()
        {
            // Gives IntPtr.Zero when no handle is stored. A second copy sees a handle only after
            // its Load has read the file.
            return new IntPtr(long.Parse(GetValue("MainWindowHandle", "0")));
        }

        static string GetValue(string key, string defaultValue)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
