// Replacement of the maker's Zenvitor.CommUtilities.FileManager and FileDirectoryHelper: hand an
// address or a folder to the desktop (its browser or file manager): the shell on Windows,
// xdg-open elsewhere.
using System;
using System.Diagnostics;
using System.IO;

namespace Zenvitor.CommUtilities
{
    public static class FileManager
    {
        public static void OpenWebUrl(string url)
        {
            Open(url);
        }

        internal static void Open(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
            else
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false });
        }
    }

    public static class FileDirectoryHelper
    {
        public static void OpenDirectory(string directory)
        {
            if (Directory.Exists(directory))
                FileManager.Open(directory);
        }
    }
}
