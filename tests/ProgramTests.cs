/*
 * Tests start-up, exit, auto-start and single-copy behaviour. Most tests drive the program in this
 * process through Ui.RunProgram and then read its log. The auto-start and single-copy tests launch
 * Unlimited.exe under mono as separate processes. Copies started with the same name share one
 * config folder, so they share a settings file and a log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NUnit.Framework;
using Zenvitor.CommUtilities;
using Zenvitor.WinAPI;

namespace Zenvitor.Unlimited.Tests
{
    public class ProgramTests
    {
        [Test]
        public void Start_OpensMainWindowWithHeaderAndLogs()
        {
            Ui.RunProgram(main =>
            {
                Assert.That(main.Visible && main.Header.Visible, Is.True);
                // The header must sit at the main window's top-left corner and span its full
                // width.
                Assert.That(main.Header.Bounds.Location, Is.EqualTo(main.Location));
                Assert.That(main.Header.Width, Is.EqualTo(main.Width));
                Assert.That(CommInfo.AppInfo.Language, Is.EqualTo(AppSettings.Language));
                Assert.That(CommInfo.UrlInfo.Order, Is.EqualTo(Urls.Purchase));
            });

            string log = TestEnvironment.ReadShared(TestEnvironment.LogFile);
            StringAssert.Contains("App starting...", log);
            StringAssert.Contains("App type is: Normal", log);
        }

        [Test]
        public void Exit_SavesSettingsDisposesAndLogsFailuresAsText()
        {
            Ui.RunProgram(main =>
            {
                AppSettings.OneKeyInstall = true;
                // The handler removes itself before throwing, so only the next paint fails; a
                // later repaint during exit does not throw again.
                PaintEventHandler fail = null;
                fail = delegate
                {
                    main.Paint -= fail;
                    throw new InvalidOperationException("bad value {name}");
                };
                main.Paint += fail;
                // Invalidate followed by DoEvents makes the paint, and so the exception, happen
                // now, before the window is closed.
                main.Invalidate();
                Application.DoEvents();
                Ui.Exit(main);
            });

            // Exiting clears CommInfo.AppInfo.
            Assert.That(CommInfo.AppInfo, Is.Null);
            // Reloading from disk shows that OneKeyInstall was written during exit, not just kept
            // in memory.
            AppSettings.Load();
            Assert.That(AppSettings.OneKeyInstall, Is.True);
            string log = TestEnvironment.ReadShared(TestEnvironment.LogFile);
            StringAssert.Contains("Thread Exception: System.InvalidOperationException: bad value {name}", log);
            StringAssert.EndsWith("App exited." + Environment.NewLine, log);
            // The flag is reset and saved so later tests start from the stored default.
            AppSettings.OneKeyInstall = false;
            AppSettings.Save();
        }

        [Test]
        public void AutoStart_StartsInNotificationAreaWithoutMainWindow()
        {
            using (Process copy = StartCopy("autostart", "autoStart"))
            {
                WaitForLog("autostart", "App type is");
                copy.Kill();
            }
            // The log is read only after the copy is killed.
            StringAssert.Contains("Auto stared.", TestEnvironment.ReadShared(LogOf("autostart")));

            // The in-process run takes the auto-start path; RunProgram's finally resets the flag.
            Program.StartedWithWindows = true;
            // With dismissTrial false, no pending OnceShown waits for a trial reminder; a pending
            // wait for a form that never shows would end in a TimeoutException after 30 seconds.
            Ui.RunProgram(main =>
            {
                Assert.That(main.Visible || main.Header.Visible, Is.False);
                Assert.That(main.notifyIcon.Visible, Is.True);
            }, dismissTrial: false);
        }

        [Test]
        public void OneCopy_SecondCopyHandsOverAndExits()
        {
            using (Process first = StartCopy("onecopy", "autoStart"))
            {
                WaitForLog("onecopy", "App type is");
                // The second copy starts only after the first has written its window handle into
                // the shared Settings.ini.
                TestEnvironment.WaitFor(() => TestEnvironment.ReadShared(SettingsOf("onecopy")).Contains("MainWindowHandle="), "the window handle");

                using (Process second = StartCopy("onecopy"))
                {
                    Assert.That(second.WaitForExit(60000), Is.True);
                    // The second copy exits with code 1 while the first keeps running.
                    Assert.That(second.ExitCode, Is.EqualTo(1));
                }
                Assert.That(first.HasExited, Is.False);
                first.Kill();
                first.WaitForExit();
            }

            // A copy started after the first was killed must keep running. It logs into the same
            // file, so its start is seen when "App type is" appears a second time.
            using (Process next = StartCopy("onecopy", "autoStart"))
            {
                TestEnvironment.WaitFor(() => CountInLog("onecopy", "App type is") == 2, "the next copy");
                Assert.That(next.HasExited, Is.False);
                next.Kill();
            }
        }

        [Test]
        public void OneCopy_ShowMainWindowTextShowsTheHiddenWindow()
        {
            Ui.RunProgram(main =>
            {
                main.Hide();
                IntPtr text = Marshal.StringToHGlobalUni("SHOW_MAIN_WINDOW");
                IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Win32.COPYDATASTRUCT)));
                // cbData is the byte size of the UTF-16 text with its terminator: 16 characters ×
                // 2 + 2 = 34.
                Marshal.StructureToPtr(new Win32.COPYDATASTRUCT { cbData = 34, lpData = text }, lParam, false);
                // WndProc is protected, so it is reached through reflection. The hidden window
                // gets the same WM_COPYDATA message another copy would send.
                Ui.Call(main, typeof(Form), "WndProc", Message.Create(main.Handle, Win32.WM_COPYDATA, IntPtr.Zero, lParam));
                // Both buffers are freed only after the call has returned, since the handler reads
                // them during it.
                Marshal.FreeHGlobal(lParam);
                Marshal.FreeHGlobal(text);

                Assert.That(main.Visible && main.Header.Visible, Is.True);
            });
        }

        static string ConfigOf(string name) { return Path.Combine(TestEnvironment.Root, name); }
        static string SettingsOf(string name) { return Path.Combine(ConfigOf(name), "Zenvitor", "Unlimited", "Settings.ini"); }
        static string LogOf(string name) { return Path.Combine(ConfigOf(name), "Zenvitor", "Unlimited", "Logs", "Unlimited.log"); }

        static int CountInLog(string name, string text)
        {
            // Splitting on the text gives one more part than there are matches. A log holding it
            // twice splits into 3 parts, giving 2; a missing log reads as "", giving 0.
            return TestEnvironment.ReadShared(LogOf(name)).Split(new[] { text }, StringSplitOptions.None).Length - 1;
        }

        static void WaitForLog(string name, string text)
        {
            TestEnvironment.WaitFor(() => CountInLog(name, text) > 0, text);
        }

        /// <summary>Starts the program as its own process, with its own app-data and temporary folder.</summary>
        static Process StartCopy(string name, params string[] args)
        {
            string exe = Path.Combine(TestContext.CurrentContext.TestDirectory, "Unlimited.exe");
            // The exe path is quoted so spaces in it survive; args are passed space-separated.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { UseShellExecute = false };
            // Copies with the same name get one config and temp folder. CreateDirectory also makes
            // the folder exist before the copy starts.
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = ConfigOf(name);
            info.EnvironmentVariables["TMPDIR"] = Directory.CreateDirectory(ConfigOf(name)).FullName;
            return Process.Start(info);
        }
    }
}
