/*
 * A window is created only through Instance, which builds a new one once the old one is disposed.
 * The constructor sets up the tray menu and notification icon, and menu texts are filled in as
 * each menu opens, so a language change needs no rebuild. Closing either hides to the tray or
 * marks Program.Exiting. A second copy reaches this window through the handle saved in AppSettings
 * and asks it to show with WM_COPYDATA.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.WinAPI;

namespace Zenvitor.Unlimited
{
    /// <summary>
    /// The program's main window: it acts on the header's buttons, keeps the notification-area
    /// icon and the main menu, records its handle for a second copy and shows itself when that
    /// copy asks, and reminds of the trial when it first shows.
    /// </summary>
    public class MainForm : MainFrameForm
    {
        /// <summary>
        /// The text a second copy sends to ask this window to show; the comparison is exact, case
        /// included.
        /// </summary>
        const string ShowMainWindowArg = "SHOW_MAIN_WINDOW";

        static MainForm instance;

        /// <summary>The one main window; a new one once the last has been closed.</summary>
        public static MainForm Instance
        {
            get
            {
                // Closing a shown form disposes it, so the next call builds a fresh window with
                // its own tray icon. A hidden window is reused.
                if (instance == null || instance.IsDisposed)
                    instance = new MainForm();
                return instance;
            }
        }

        internal readonly NotifyIcon notifyIcon;
        internal readonly ContextMenuStrip trayMenu = new ContextMenuStrip();
        internal readonly ContextMenuStrip mainMenu = new ContextMenuStrip();
        readonly ToolStripMenuItem showMainWindowItem;
        readonly ToolStripMenuItem exitItem;

        /// <summary>A copy started with the system stays in the notification area.</summary>
        bool startHidden = Program.StartedWithWindows;

        MainForm()
        {
            // Set once at construction: the account alert shows while no account is logged in.
            Header.ShowAccountAlert = !Account.IsLogged;

            showMainWindowItem = AddMenuItem(trayMenu.Items, ResMgr.Table.ShowMainWinMenuNormal,
                ResMgr.Table.ShowMainWinMenuHover, delegate { ShowMainWindow(); });
            exitItem = AddMenuItem(trayMenu.Items, ResMgr.Table.ExitMenuNormal,
                ResMgr.Table.ExitMenuHover, delegate { ExitProgram(); });
            // The texts follow the language that is current when the menu opens.
            trayMenu.Opening += delegate
            {
                showMainWindowItem.Text = Lang.Get("ShowMainWindow");
                exitItem.Text = Lang.Get("Exit");
            };

            // Made visible at once, so the tray icon appears even when the window starts hidden.
            notifyIcon = new NotifyIcon { Icon = ResMgr.Table.AppIcon, Text = App.Name, ContextMenuStrip = trayMenu, Visible = true };
            notifyIcon.DoubleClick += delegate { ShowMainWindow(); };
        }

        public void HideNotifyIcon()
        {
            notifyIcon.Visible = false;
        }

        public void ShowMainWindow()
        {
            Show();
            // Show alone leaves a minimized window minimized, so it is restored before being
            // activated.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        void ExitProgram()
        {
            // Set before Close so that OnFormClosing does not turn this close into a hide.
            Program.Exiting = true;
            Close();
        }

        protected override void OnHeaderButtonClick(MainHeaderForm.ButtonId btnId)
        {
            base.OnHeaderButtonClick(btnId);
            switch (btnId)
            {
                case MainHeaderForm.ButtonId.Close:
                    // Goes through Close, and so through OnFormClosing's choice between hiding and
                    // exiting.
                    Close();
                    break;
                case MainHeaderForm.ButtonId.Menu:
                    ShowMainMenu();
                    break;
                case MainHeaderForm.ButtonId.Account:
                    // Account and Message open the same account display, with index 0 or 1.
                    Account.Display(0);
                    break;
                case MainHeaderForm.ButtonId.Message:
                    Account.Display(1);
                    break;
            }
        }

        /// <summary>
        /// Closing hides the window to the notification area when the settings say so; any other
        /// close exits the program.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only a user close with CloseToTray on and no exit under way is cancelled. Any other
            // close reason falls through and marks the program as exiting.
            if (!Program.Exiting && AppSettings.CloseToTray && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            else
            {
                Program.Exiting = true;
            }
        }

        void ShowMainMenu()
        {
            // Rebuilt on every open, so the texts, language list and check mark follow the current
            // language.
            mainMenu.Items.Clear();
            AddMenuItem(mainMenu.Items, ResMgr.Table.MainMenuSettingsNormal, ResMgr.Table.MainMenuSettingsHover,
                delegate { ShowSettings(); }).Text = Lang.Get("Settings");

            var languageItem = AddMenuItem(mainMenu.Items, ResMgr.Table.MainMenuLangNormal, ResMgr.Table.MainMenuLangHover, null);
            languageItem.Text = Lang.Get("Language");
            foreach (string code in Lang.Languages)
            {
                // Each handler captures its own copy of the code.
                string language = code;
                // Each language's name comes from that language's own strings, and the current
                // language is checked.
                languageItem.DropDownItems.Add(new ToolStripMenuItem(Lang.GetIn(code, "LanguageName"), null,
                    delegate { LangHelper.ChangeLanguage(language); }) { Checked = code == AppSettings.Language });
            }

            Rectangle rect = Header.MenuButtonRect;
            // Opens left-aligned just under the header's menu button.
            mainMenu.Show(Header, new Point(rect.Left, rect.Bottom));
        }

        void ShowSettings()
        {
            using (var settingsForm = new SettingsForm())
            {
                // The settings form is disposed by the using block once the modal dialog returns.
                ShowMasked(() => settingsForm.ShowDialog(this));
            }
        }

        static ToolStripMenuItem AddMenuItem(ToolStripItemCollection items, Image normal, Image hover, EventHandler click)
        {
            // Created with no text; callers set it afterwards.
            var item = new ToolStripMenuItem(null, normal, click);
            item.MouseEnter += delegate { item.Image = hover; };
            item.MouseLeave += delegate { item.Image = normal; };
            items.Add(item);
            return item;
        }

        protected override void SetVisibleCore(bool value)
        {
            // Only the first show attempt is turned into a hide. A copy started with Windows stays
            // in the tray until ShowMainWindow, and later shows work normally.
            if (startHidden)
            {
                startHidden = false;
                value = false;
            }
            base.SetVisibleCore(value);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs each time a handle is created, so the saved handle stays current; this also
            // writes the settings file.
            AppSettings.SetMainWindowHandle(Handle);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // BeginInvoke defers the reminder until OnShown has returned, so the window is on
            // screen before the modal reminder opens.
            if (!Account.IsActivated)
                BeginInvoke((Action)(() => ShowMasked(() => TrialReminderForm.WarnTrial(this))));
        }

        /// <summary>A second copy hands its request over as WM_COPYDATA.</summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Win32.WM_COPYDATA)
            {
                // lParam points to a COPYDATASTRUCT, and its lpData is read as a zero-terminated
                // UTF-16 string.
                var data = (Win32.COPYDATASTRUCT)m.GetLParam(typeof(Win32.COPYDATASTRUCT));
                if (Marshal.PtrToStringUni(data.lpData) == ShowMainWindowArg)
                    ShowMainWindow();
            }
            // Every message, WM_COPYDATA included, still reaches the base handler.
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the tray icon and both menus created in the constructor.
                notifyIcon.Dispose();
                trayMenu.Dispose();
                mainMenu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
