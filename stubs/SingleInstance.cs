// Replacement of the maker's Zenvitor.WinAPI.SingleInstance: the single-copy hold is a lock on a
// file in the temporary folder (FileStream.Lock reaches other processes under Mono too).
using System;
using System.IO;

namespace Zenvitor.WinAPI
{
    public static class SingleInstance
    {
        static FileStream lockFile;

        /// <summary>True when this process holds the lock; false while another copy holds it.</summary>
        public static bool CreateMutex()
        {
            if (lockFile != null)
                return true;

            string path = Path.Combine(Path.GetTempPath(), AppDomain.CurrentDomain.FriendlyName + ".lock");
            var stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                stream.Lock(0, 1);
            }
            catch (IOException)
            {
                stream.Dispose();
                return false;
            }
            lockFile = stream;
            return true;
        }

        public static void ReleaseMutex()
        {
            if (lockFile == null)
                return;
            lockFile.Unlock(0, 1);
            lockFile.Dispose();
            lockFile = null;
        }
    }
}
