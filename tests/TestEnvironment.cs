using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

[assembly: Apartment(ApartmentState.STA)]

namespace Zenvitor.Unlimited.Tests
{
    /// <summary>
    /// The run's own folders. Mono reads the per-user folders and PATH once, so tests/run gives
    /// the process its own HOME and app-data folder and a desktop opener (xdg-open) that only
    /// records in HOME/opened.txt what it was handed.
    /// </summary>
    [SetUpFixture]
    public class TestEnvironment
    {
        public static string Root { get; private set; }
        public static string OpenedFile { get { return Path.Combine(Environment.GetEnvironmentVariable("HOME"), "opened.txt"); } }
        public static string LogFile { get { return Path.Combine(AppSettings.UserAppDataPath, "Logs", "Unlimited.log"); } }

        [OneTimeSetUp]
        public void SetUp()
        {
            Root = Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "copies")).FullName;
            Environment.SetEnvironmentVariable("UnlimitedAppDataPath", AppSettings.UserAppDataPath);
        }

        public static string ReadShared(string path)
        {
            if (!File.Exists(path))
                return "";
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        /// <summary>Waits, handling the UI thread's messages, until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            for (var watch = Stopwatch.StartNew(); !condition(); Thread.Sleep(50))
            {
                Application.DoEvents();
                if (watch.Elapsed > TimeSpan.FromSeconds(60))
                    Assert.Fail("Timed out waiting for " + what);
            }
        }

        /// <summary>Handles the UI thread's messages for half a second: under X the window manager
        /// answers a move late, and an answer to an earlier move would undo a later one.</summary>
        public static void Settle()
        {
            for (var watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 500; Thread.Sleep(50))
                Application.DoEvents();
        }
    }

    /// <summary>Drives the program's windows from timers on the UI thread.</summary>
    static class Ui
    {
        static readonly List<System.Windows.Forms.Timer> pending = new List<System.Windows.Forms.Timer>();
        static Exception failure;

        /// <summary>Runs act once on the first visible form of type T, in whatever loop shows it.</summary>
        public static void OnceShown<T>(Action<T> act) where T : Form
        {
            // Mono starts a timer only on a thread that already has a message queue.
            Application.DoEvents();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            pending.Add(timer);
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                Stop(timer);
                form.BeginInvoke((Action)(() => Catch(act, form)));
            };
            timer.Start();
        }

        /// <summary>
        /// Runs Program.Main as the program starts, on a thread of its own (Mono carries state from
        /// one message loop to the next on a thread). Once the forms awaited with OnceShown have
        /// been handled and no dialog is open, whileRunning gets the main window, and then the
        /// program is exited. The trial reminder is closed unless trial handles it.
        /// </summary>
        public static void RunProgram(Action<MainForm> whileRunning, bool dismissTrial = true, Action<TrialReminderForm> trial = null)
        {
            failure = null;
            var thread = new Thread(() =>
            {
                if (dismissTrial || trial != null)
                    OnceShown(trial ?? (form => form.DoClose()));
                // Mono fires timers only once the main form has loaded, which a hidden start never
                // does, so the program is driven from its idle time.
                var watch = Stopwatch.StartNew();
                EventHandler idle = null;
                idle = delegate
                {
                    bool waiting = pending.Count > 0 || Application.OpenForms.Cast<Form>().Any(form => form.Modal);
                    if (waiting && watch.Elapsed < TimeSpan.FromSeconds(30))
                        return;
                    Application.Idle -= idle;
                    MainForm main = MainForm.Instance;
                    // Posted, not run here: a loop that is quit from its idle time may go on waiting.
                    main.BeginInvoke((Action)delegate
                    {
                        if (waiting)
                        {
                            failure = new TimeoutException(pending.Count + " awaited forms; open: " + string.Join(", ",
                                Application.OpenForms.Cast<Form>().Select(form => form.GetType().Name)));
                            Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList().ForEach(form => form.Close());
                        }
                        else
                        {
                            Catch(whileRunning, main);
                        }
                        if (!main.IsDisposed)
                            Exit(main);
                    });
                };
                Application.Idle += idle;
                try
                {
                    typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
                catch (TargetInvocationException e)
                {
                    failure = failure ?? e.InnerException;
                }
                finally
                {
                    Application.Idle -= idle;
                    pending.ToList().ForEach(Stop);
                    Program.Exiting = Program.StartedWithWindows = false;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static void Exit(MainForm main)
        {
            Program.Exiting = true;
            main.Close();
        }

        /// <summary>Runs a dialog's Show call with act done on the dialog once it shows.</summary>
        public static TResult ShowWith<TForm, TResult>(Func<TResult> show, Action<TForm> act) where TForm : Form
        {
            failure = null;
            OnceShown(act);
            TResult result = show();
            pending.ToList().ForEach(Stop);
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
            return result;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, Type declaringType, string method, params object[] args)
        {
            return declaringType.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        public static void Mouse(Control control, string handler, System.Drawing.Point point, MouseButtons button = MouseButtons.Left)
        {
            Call(control, typeof(Control), handler, new MouseEventArgs(button, 1, point.X, point.Y, 0));
        }

        public static System.Drawing.Point Center(object form, string rectMethod)
        {
            var rect = (System.Drawing.Rectangle)form.GetType().GetMethod(rectMethod,
                BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            return new System.Drawing.Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        static void Catch<T>(Action<T> act, T form) where T : Form
        {
            try
            {
                act(form);
            }
            catch (Exception e)
            {
                failure = failure ?? (e is TargetInvocationException ? e.InnerException : e);
                if (!(form is MainForm) && !form.IsDisposed)
                    form.Close();
            }
        }

        static void Stop(System.Windows.Forms.Timer timer)
        {
            timer.Stop();
            pending.Remove(timer);
            timer.Dispose();
        }
    }
}
