/*
 * Runs the app's startup and shutdown in a fixed order. It sets up logging and catch-all exception
 * logging, reads the command line, loads settings, and exits early if another instance already
 * holds the single-instance mutex. It then sets DPI awareness and hands the main window, app and
 * URL details to CommInfo before running the message loop on MainForm.Instance. CommInfo's app and
 * URL details are rebuilt on every language change. After the loop ends, settings are saved, the
 * mutex is released and CommInfo is disposed, in that order.
 */
using System;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.WinAPI;
using log4net;
using System.Globalization;

namespace Zenvitor.Unlimited
{
    static class Program
    {
        static ILog log;
        public static bool Exiting { get; set; }
        public static bool StartedWithWindows { get; set; }

        [STAThread]
        static void Main()
        {
            Environment.SetEnvironmentVariable("UnlimitedAppDataPath", AppSettings.UserAppDataPath);
            log = LogManager.GetLogger("MainLog");
            // Must run before any window or control is created, because WinForms rejects this call
            // afterwards. With CatchException, exceptions on the UI thread go to
            // Application_ThreadException, which only logs them, so the message loop keeps
            // running.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // The domain handler only logs. The runtime still ends the process after an unhandled
            // exception on a non-UI thread.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>(TaskScheduler_UnobservedTaskException);

            log.Info("App starting...");
            LogEnvironmentInfo(log);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //parse cmd lines
            ParseCmdLines(Environment.GetCommandLineArgs(), log);

            //load settings
            AppSettings.Load();

            //check program running
            CheckProgramUnique();

            log.Info("App type is: " + AppSettings.AppType);

            Account.SubscribePassportMessage();
            
            //adjust DPI awareness
            // Set before GetCommWindowInfo makes the main window and the image table, so both see
            // the real DPI.
            DpiHelper.SetDpiAware();

            // GetCommWindowInfo reads MainForm.Instance.Handle, which creates the main window's
            // handle here, before Application.Run. GetCommAppInfo may then hide that same form's
            // notify icon and taskbar button.
            CommInfo.Init(GetCommWindowInfo(), GetCommAppInfo(), GetCommUrlInfo());

            //init lang
            LangHelper.Initilize();
            // Only the app and URL info are rebuilt, so the new AppSettings.Language reaches
            // CommInfo. The window info keeps the handle and icon taken at startup. Each rebuild
            // re-runs the CreateTrackSetupData check.
            LangHelper.LanguageChanged += delegate()
            {
                CommInfo.AppInfo = GetCommAppInfo();
                CommInfo.UrlInfo = GetCommUrlInfo();
            };

            try
            {
                // An exception escaping the loop is logged, and the shutdown steps below still
                // run.
                Application.Run(MainForm.Instance);
            }
            catch (Exception exc)
            {
                log.Error("Fatal error: " + exc.ToString());
            }

            AppSettings.Save();
            SingleInstance.ReleaseMutex();
            CommInfo.Dispose();
            log.InfoFormat("App exited.");
        }

        static void LogEnvironmentInfo(ILog log)
        {
            log.InfoFormat("System: {0} {1}, {2}."
                , Environment.OSVersion.ToString()
                , Environment.Is64BitOperatingSystem ? "64bit" : "32bit"
                , CultureInfo.InstalledUICulture.Name);
            log.InfoFormat("App: {0}, {1}."
                , App.ProductNameOnServer
                , App.Version);
            log.InfoFormat("CommandLine: {0}.", Environment.CommandLine);
        }

        static void CheckProgramUnique()
        {
            // Any exception from the mutex or the window message is swallowed, and startup then
            // goes on as if this were the only instance.
            try
            {
                // False means another process owns the mutex. That instance's window, whose handle
                // comes from AppSettings, is asked to show itself, and this process ends with code
                // 1. A zero handle skips the message but not the exit.
                if (!SingleInstance.CreateMutex())
                {
                    //send args
                    IntPtr handle = AppSettings.GetMainWindowHandle();
                    if (handle != IntPtr.Zero)
                    {
                        Win32.SendArgs(handle, "SHOW_MAIN_WINDOW");
                    }

                    Environment.Exit(1);
                }
            }
            catch 
            { }
        }

        static void ParseCmdLines(string[] args, ILog log)
        {
            // Starts at 1 because element 0 of GetCommandLineArgs is the program path. The test is
            // a case-sensitive substring match, so "-autoStartup" sets the flag but "autostart"
            // does not.
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i].Contains("autoStart"))
                {
                    StartedWithWindows = true;
                    log.Info("Auto stared.");
                }
            }
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (log != null)
            {
                log.Error("Thread Exception: " + e.Exception.ToString());
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (log != null)
            {
                log.Error("Domain Exception: " + e.ExceptionObject.ToString());
            }
        }

        static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            if (log != null)
            {
                log.Error("TaskScheduler Exception: " + e.Exception.ToString());
            }
            // Marks the exception observed so the runtime's unobserved-task-exception policy does
            // not escalate it after logging.
            e.SetObserved();
        }
        
        static CommWindowInfo GetCommWindowInfo()
        {
            CommWindowInfo commWindowInfo = new CommWindowInfo();
            commWindowInfo.Handle = MainForm.Instance.Handle;
            commWindowInfo.Icon = ResMgr.Table.AppIcon;
            return commWindowInfo;
        }
        
        static CommAppInfo GetCommAppInfo()
        {
            CommAppInfo commAppInfo = new CommAppInfo()
            {
                AppID = CommProduct.enumProductID.Unlimited,
                Version = App.Version,
                Language = AppSettings.Language,
                ActivateType = enumAppActivateType.Unlimited
            };

            if (commAppInfo.CreateTrackSetupData)
            {
                MainForm.Instance.HideNotifyIcon();
                MainForm.Instance.ShowInTaskbar = false;
            }
            return commAppInfo;
        }

        static CommUrlInfo GetCommUrlInfo()
        {
            // Order and Renew both point at Urls.Purchase.
            return new CommUrlInfo() { Home = Urls.Home, Order = Urls.Purchase, Renew = Urls.Purchase, Forum = Urls.Forum };
        }
    }
}
