using System.Reflection;

namespace Zenvitor.Unlimited
{
    static class App
    {
        public const string Name = "Unlimited";
        public const string ProductNameOnServer = "Zenvitor Unlimited";

        public static string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
    }

    /// <summary>
    /// The product's web pages, in the site of the current language.
    /// </summary>
    static class Urls
    {
        const string Site = "https://www.zenvitor.com/";

        static string Base
        {
            get
            {
                string language = AppSettings.Language;
                bool english = string.IsNullOrEmpty(language) || language == Zenvitor.CommUtilities.Lang.DefaultLanguage;
                return Site + (english ? "" : language.ToLowerInvariant() + "/") + "unlimited/";
            }
        }

        public static string Home { get { return Base; } }
        public static string Purchase { get { return Base + "buy.html"; } }
        public static string Forum { get { return Site + "forum/"; } }
    }

    /// <summary>
    /// The folders that the download and install engine works in: the saved settings, else a
    /// default folder in the per-user app-data folder.
    /// </summary>
    static class UnlimitedWrapper
    {
        public static string DownloadDir
        {
            get { return OrDefault(AppSettings.DownloadDir, "Downloads"); }
        }

        public static string InstallDir
        {
            get { return OrDefault(AppSettings.InstallDir, "Programs"); }
        }

        static string OrDefault(string dir, string defaultName)
        {
            return string.IsNullOrEmpty(dir) ? System.IO.Path.Combine(AppSettings.UserAppDataPath, defaultName) : dir;
        }
    }
}
