using System.Globalization;
using System.Linq;
using Zenvitor.CommUtilities;

namespace Zenvitor.Unlimited
{
    static class LangHelper
    {
        public delegate void LanguageChangedEventHandler();

        /// <summary>Raised after AppSettings.Language has changed.</summary>
        public static event LanguageChangedEventHandler LanguageChanged = delegate { };

        /// <summary>
        /// Takes the stored language, else the system's language when a file ships for it, else
        /// English, and hands it to the shared library.
        /// </summary>
        public static void Initilize()
        {
            string[] shipped = Lang.Languages;
            CultureInfo system = CultureInfo.CurrentUICulture;
            string language = new[] { AppSettings.Language, system.Name, system.TwoLetterISOLanguageName }
                .FirstOrDefault(code => shipped.Contains(code)) ?? Lang.DefaultLanguage;

            AppSettings.Language = language;
            if (CommInfo.AppInfo != null)
                CommInfo.AppInfo.Language = language;
        }

        public static void ChangeLanguage(string language)
        {
            if (language == AppSettings.Language)
                return;

            AppSettings.Language = language;
            LanguageChanged();
        }
    }
}
