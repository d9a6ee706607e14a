// Replacement of the maker's Zenvitor.CommUtilities.Fonts: the program's fonts in pixel sizes,
// in a family that suits the current language.
using System.Collections.Generic;
using System.Drawing;

namespace Zenvitor.CommUtilities
{
    public static class Fonts
    {
        static readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();

        public static Font Font12 { get { return Get(12); } }
        public static Font Font14 { get { return Get(14); } }
        public static Font Font16 { get { return Get(16); } }

        static Font Get(int pixels)
        {
            var language = CommInfo.AppInfo == null ? null : CommInfo.AppInfo.Language;
            string family = language != null && language.StartsWith("zh") ? "Microsoft YaHei" : "Segoe UI";
            string key = family + pixels;
            Font font;
            if (!fonts.TryGetValue(key, out font))
            {
                font = new Font(family, pixels, GraphicsUnit.Pixel);
                fonts[key] = font;
            }
            return font;
        }
    }
}
