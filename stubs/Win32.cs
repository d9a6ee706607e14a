// Stand-in for the maker's Zenvitor.WinAPI.Win32 messaging: on Windows SendArgs hands the text to
// the window as WM_COPYDATA; where there is no user32 (Mono on Linux) it hands nothing and does
// not throw.
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.WinAPI
{
    public static class Win32
    {
        public const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>The text travels as a null-terminated UTF-16 string.</summary>
        public static void SendArgs(IntPtr handle, string text)
        {
            var data = new COPYDATASTRUCT { cbData = (text.Length + 1) * 2, lpData = Marshal.StringToHGlobalUni(text) };
            try
            {
                SendMessage(handle, WM_COPYDATA, IntPtr.Zero, ref data);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
            finally
            {
                Marshal.FreeHGlobal(data.lpData);
            }
        }
    }
}
