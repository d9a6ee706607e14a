// Replacement of the maker's Zenvitor.CommUtilities.AutoRunHelper: the per-user start-up entry
// (the Run key of the current user's registry; Mono keeps it in its own registry files), which
// starts the program with the "autoStart" argument.
using System;
using System.IO;
using Microsoft.Win32;

namespace Zenvitor.CommUtilities
{
    public static class AutoRunHelper
    {
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>The program that this process runs.</summary>
        static string ProgramPath
        {
            get { return Environment.GetCommandLineArgs()[0]; }
        }

        static string EntryName
        {
            get { return Path.GetFileNameWithoutExtension(ProgramPath); }
        }

        public static void SetAutoRun(bool autoRun)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (autoRun)
                    key.SetValue(EntryName, "\"" + ProgramPath + "\" autoStart");
                else if (key.GetValue(EntryName) != null)
                    key.DeleteValue(EntryName);
            }
        }

        public static bool IsAutoRun()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                return key != null && key.GetValue(EntryName) != null;
            }
        }
    }
}
