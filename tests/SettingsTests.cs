/*
 * Tests the settings dialog: OK stores every setting, Cancel changes nothing, an empty folder box
 * keeps the stored folder, an unsaved folder shows its default, and the open button hands the
 * folder to the desktop opener. Most tests show the dialog directly through Show. The first opens
 * it from the main window's menu and checks the values again after the program has exited and the
 * settings have been reloaded.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using Zenvitor.CommUtilities;
using Zenvitor.Unlimited.Controls;

namespace Zenvitor.Unlimited.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// These paths are only stored as setting values; only the download folder is created, by
        /// the open-button test.
        /// </summary>
        static readonly string downloads = Path.Combine(TestEnvironment.Root, "downloads");
        static readonly string programs = Path.Combine(TestEnvironment.Root, "programs");

        [TearDown]
        public void TearDown()
        {
            // The auto-start checkbox registers auto-run outside the settings file, so it is
            // turned off after each test.
            AutoRunHelper.SetAutoRun(false);
        }

        [Test]
        public void Settings_OkSavesEverySettingAndTheyComeBackAfterRestart()
        {
            // CloseToTray starts true, so choosing Exit in the dialog is a real change.
            AppSettings.CloseToTray = true;
            Ui.RunProgram(main =>
            {
                // The action is registered before the menu is opened, because ShowDialog blocks
                // inside OpenSettings until the dialog closes.
                Ui.OnceShown<SettingsForm>(form =>
                {
                    // Masking on the header stays off while the dialog is open and is back on once
                    // it has closed.
                    Assert.That(main.Header.DisableMasking, Is.True);
                    Ui.Field<CustomRadioButton>(form, "rbtnExit").PerformClick();
                    Ui.Field<CustomCheckBox>(form, "chkOpenOneKey").Checked = true;
                    Ui.Field<CustomCheckBox>(form, "chkAutoStart").Checked = true;
                    Ui.Field<RectTextBox>(form, "txtDownloadDir").Text = downloads;
                    Ui.Field<RectTextBox>(form, "txtInstallDir").Text = programs;
                    Ui.Field<RoundButton>(form, "btnOK").PerformClick();
                });
                OpenSettings(main);
                Assert.That(main.Header.DisableMasking, Is.False);

                // The close button is clicked at the centre of its rectangle. With Exit chosen,
                // closing must dispose the main window.
                Ui.Mouse(main.Header, "OnMouseClick", Ui.Center(main.Header, "GetCloseButtonRect"));
                Assert.That(main.IsDisposed, Is.True);
            });
            Assert.That(AutoRunHelper.IsAutoRun(), Is.True);

            // The in-memory value is set back to true before Load, so a checked Exit button can
            // only come from the saved file.
            AppSettings.CloseToTray = true;
            AppSettings.Load();
            Show(form =>
            {
                Assert.That(Ui.Field<CustomRadioButton>(form, "rbtnExit").Checked, Is.True);
                Assert.That(Ui.Field<CustomRadioButton>(form, "rbtnHideToTray").Checked, Is.False);
                Assert.That(Ui.Field<CustomCheckBox>(form, "chkOpenOneKey").Checked, Is.True);
                Assert.That(Ui.Field<CustomCheckBox>(form, "chkAutoStart").Checked, Is.True);
                Assert.That(Ui.Field<RectTextBox>(form, "txtDownloadDir").Text, Is.EqualTo(downloads));
                Assert.That(Ui.Field<RectTextBox>(form, "txtInstallDir").Text, Is.EqualTo(programs));
                // Cancel closes the dialog without storing anything.
                Ui.Field<RoundButton>(form, "btnCancel").PerformClick();
            });
        }

        [Test]
        public void Settings_CancelKeepsTheOldValues()
        {
            AppSettings.CloseToTray = true;
            AppSettings.DownloadDir = downloads;
            Show(form =>
            {
                Ui.Field<CustomRadioButton>(form, "rbtnExit").PerformClick();
                Ui.Field<RectTextBox>(form, "txtDownloadDir").Text = programs;
                Ui.Field<RoundButton>(form, "btnCancel").PerformClick();
            });
            Assert.That(AppSettings.CloseToTray, Is.True);
            Assert.That(AppSettings.DownloadDir, Is.EqualTo(downloads));
        }

        [Test]
        public void Settings_EmptyFolderBoxKeepsTheStoredFolder()
        {
            // OK stores this in-memory value, while the emptied box is ignored; Load then confirms
            // what reached the file.
            AppSettings.InstallDir = programs;
            Show(form =>
            {
                Ui.Field<RectTextBox>(form, "txtInstallDir").Text = "";
                Ui.Field<RoundButton>(form, "btnOK").PerformClick();
            });
            AppSettings.Load();
            Assert.That(AppSettings.InstallDir, Is.EqualTo(programs));
        }

        [Test]
        public void Settings_UnsavedFolderShowsTheDefault()
        {
            // A blank DownloadDir after Load stands for a folder that was never saved; the box
            // must then show UserAppDataPath/Downloads.
            AppSettings.Load();
            AppSettings.DownloadDir = "";
            Show(form =>
            {
                Assert.That(Ui.Field<RectTextBox>(form, "txtDownloadDir").Text, Is.EqualTo(Path.Combine(AppSettings.UserAppDataPath, "Downloads")));
                form.DoClose();
            });
        }

        [Test]
        public void Settings_OpenHandsTheFolderToTheFileManager()
        {
            // A leftover record from an earlier run would end the wait below at once, so it is
            // deleted first.
            File.Delete(TestEnvironment.OpenedFile);
            AppSettings.DownloadDir = Directory.CreateDirectory(downloads).FullName;
            Show(form =>
            {
                // OnClick is protected on Control, so it is invoked through reflection.
                Ui.Call(Ui.Field<ImageButton>(form, "btnOpenDownDir"), typeof(Control), "OnClick", System.EventArgs.Empty);
                form.DoClose();
            });
            TestEnvironment.WaitFor(() => File.Exists(TestEnvironment.OpenedFile), "the file manager");
            // The stub opener records the path it was handed; Trim drops the trailing newline.
            Assert.That(File.ReadAllText(TestEnvironment.OpenedFile).Trim(), Is.EqualTo(downloads));
        }

        static void OpenSettings(MainForm main)
        {
            // The menu button is clicked at its centre, and the first menu item opens the settings
            // dialog.
            Ui.Mouse(main.Header, "OnMouseClick", Ui.Center(main.Header, "GetMenuButtonRect"));
            main.mainMenu.Items[0].PerformClick();
        }

        static void Show(System.Action<SettingsForm> act)
        {
            // The dialog is disposed after ShowDialog returns. A failure inside act is rethrown by
            // ShowWith.
            using (var settings = new SettingsForm())
                Ui.ShowWith<SettingsForm, DialogResult>(settings.ShowDialog, act);
        }
    }
}
