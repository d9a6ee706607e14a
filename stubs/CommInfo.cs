// Replacement of the maker's Zenvitor.CommUtilities.CommInfo: holds the window, app and URL
// information that the program hands to its shared library.
using System;
using System.Drawing;

namespace Zenvitor.CommUtilities
{
    public static class CommInfo
    {
        public static CommAppInfo AppInfo { get; set; }
        public static CommUrlInfo UrlInfo { get; set; }

        public static void Init(CommWindowInfo windowInfo, CommAppInfo appInfo, CommUrlInfo urlInfo)
        {
            AppInfo = appInfo;
            UrlInfo = urlInfo;
        }

        public static void Dispose()
        {
            AppInfo = null;
            UrlInfo = null;
        }
    }

    public class CommWindowInfo
    {
        public IntPtr Handle { get; set; }
        public Icon Icon { get; set; }
    }

    public class CommAppInfo
    {
        public CommProduct.enumProductID AppID { get; set; }
        public string Version { get; set; }
        /// <summary>The language whose strings Lang and Fonts give.</summary>
        public string Language { get; set; }
        public enumAppActivateType ActivateType { get; set; }
        public bool CreateTrackSetupData { get; set; }
    }

    public class CommUrlInfo
    {
        public string Home { get; set; }
        public string Order { get; set; }
        public string Renew { get; set; }
        public string Forum { get; set; }
    }

    public static class CommProduct
    {
        public enum enumProductID { Unlimited }
    }

    public enum enumAppActivateType { Unlimited }
}
