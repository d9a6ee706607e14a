/*
 * Tests the language switch and the message box. Choosing Chinese from the main menu must reach
 * the stored setting, the shared CommInfo that Lang and Fonts read, the order address, and the
 * texts of the settings dialog, the main menu and the tray menu. The test then switches back to
 * English. Other tests check the order in which LangHelper.Initilize picks a language, whether the
 * two language files hold the same keys, and the DialogResult that each button set of
 * MessageBoxForm returns. The language setting is shared static state, so each test that changes
 * it or the thread culture restores it before it ends.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Zenvitor.CommUtilities;
using Zenvitor.Unlimited.Controls;

namespace Zenvitor.Unlimited.Tests
{
    public class LanguageAndMessageBoxTests
    {
        [Test]
        public void Language_ChoiceFromMainMenuSwitchesMenusDialogsAndInfo()
        {
            Ui.RunProgram(main =>
            {
                Ui.Mouse(main.Header, "OnMouseClick", Ui.Center(main.Header, "GetMenuButtonRect"));
                // The second item of the main menu holds one entry per language, in this order;
                // before the switch only English may be checked.
                var languages = ((ToolStripMenuItem)main.mainMenu.Items[1]).DropDownItems.Cast<ToolStripMenuItem>().ToList();
                Assert.That(languages.Select(item => item.Text), Is.EqualTo(new[] { "English", "简体中文" }));
                Assert.That(languages.Single(item => item.Checked).Text, Is.EqualTo("English"));
                // Picking the Chinese entry must change three things: the stored setting,
                // CommInfo.AppInfo.Language, which Lang.Get and Fonts read, and
                // CommInfo.UrlInfo.Order, which must equal Urls.Purchase and carry the Chinese
                // path.
                languages[1].PerformClick();

                Assert.That(AppSettings.Language, Is.EqualTo("zh-CN"));
                Assert.That(CommInfo.AppInfo.Language, Is.EqualTo("zh-CN"));
                Assert.That(CommInfo.UrlInfo.Order, Is.EqualTo(Urls.Purchase).And.Contains("/zh-cn/"));

                // This check is set up before the settings item is clicked below; it needs the
                // Chinese title and then closes the dialog so that the run can go on.
                Ui.OnceShown<SettingsForm>(form =>
                {
                    Assert.That(form.Text, Is.EqualTo("设置"));
                    form.DoClose();
                });
                Ui.Mouse(main.Header, "OnMouseClick", Ui.Center(main.Header, "GetMenuButtonRect"));
                Assert.That(main.mainMenu.Items[0].Text, Is.EqualTo("设置"));
                main.mainMenu.Items[0].PerformClick();

                // The tray menu is built apart from the main menu, so its Exit item is checked on
                // its own for the Chinese text.
                main.trayMenu.Show(System.Drawing.Point.Empty);
                Assert.That(main.trayMenu.Items[1].Text, Is.EqualTo("退出"));
                main.trayMenu.Close();
                // Setting the language back to "en" stops the change from reaching later tests,
                // which expect English texts such as "Show main window".
                LangHelper.ChangeLanguage("en");
            });
        }

        [Test]
        public void Language_StoredElseSystemElseEnglish()
        {
            // The UI culture belongs to the thread and outlives this test, so it is saved here and
            // put back in the finally block.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The order traced here: a stored "en" wins over a zh-CN culture. An empty stored
                // value falls back to the culture, giving "zh-CN". An unknown stored "xx" under
                // fr-FR, which has no language file, ends in "en".
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                AppSettings.Language = "en";
                LangHelper.Initilize();
                Assert.That(AppSettings.Language, Is.EqualTo("en"));

                AppSettings.Language = "";
                LangHelper.Initilize();
                Assert.That(AppSettings.Language, Is.EqualTo("zh-CN"));

                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                AppSettings.Language = "xx";
                LangHelper.Initilize();
                Assert.That(AppSettings.Language, Is.EqualTo("en"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Test]
        public void Language_FilesHoldTheSameKeysAndAMissingKeyGivesTheKey()
        {
            // Comparing the sorted key lists proves that both files define the same keys, with the
            // same number of repeats.
            string[] keys = Keys("en");
            Assert.That(Keys("zh-CN"), Is.EqualTo(keys));
            // Lang.GetIn returns the key itself when the language's table lacks it, so a missing
            // string shows up as its key rather than failing.
            Assert.That(Lang.GetIn("en", "NoSuchKey"), Is.EqualTo("NoSuchKey"));
        }

        /// <summary>
        /// Keys are cut at the first '=' and are not trimmed, unlike in Lang's loader, so a key
        /// spelled with different spacing in the two files counts as different.
        /// </summary>
        static string[] Keys(string language)
        {
            return System.IO.File.ReadAllLines(System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "Languages", language + ".lang"))
                .Where(line => line.Contains("=") && !line.StartsWith("#")).Select(line => line.Split('=')[0]).OrderBy(key => key).ToArray();
        }

        [Test]
        public void MessageBox_AnswersEachButtonSetWithItsIcon()
        {
            // With OKCancel and a Question icon, the icon must be set and the second button must
            // read "Cancel"; the first button then gives OK.
            Assert.That(Ui.ShowWith<MessageBoxForm, DialogResult>(
                () => MessageBoxForm.Show("Text", "Caption", MessageBoxButtons.OKCancel, MessageBoxIcon.Question), form =>
                {
                    Assert.That(Ui.Field<PictureBox>(form, "picIcon").Image, Is.Not.Null);
                    Assert.That(Ui.Field<RoundButton>(form, "btnCancel").CustomText, Is.EqualTo("Cancel"));
                    Ui.Field<RoundButton>(form, "btnOk").PerformClick();
                }), Is.EqualTo(DialogResult.OK));

            // For YesNo the same two button fields serve, so btnCancel stands for No and returns
            // DialogResult.No.
            Assert.That(Ui.ShowWith<MessageBoxForm, DialogResult>(
                () => MessageBoxForm.Show("Text", "Caption", MessageBoxButtons.YesNo, MessageBoxIcon.Hand),
                form => Ui.Field<RoundButton>(form, "btnCancel").PerformClick()), Is.EqualTo(DialogResult.No));

            Assert.That(Ui.ShowWith<MessageBoxForm, DialogResult>(
                () => MessageBoxForm.Show("Text", "Caption", MessageBoxButtons.OK, MessageBoxIcon.None), form =>
                {
                    // The assertion fails if either control is visible, so with the OK set and no
                    // icon both the second button and the icon must be hidden.
                    Assert.That(Ui.Field<RoundButton>(form, "btnCancel").Visible || Ui.Field<PictureBox>(form, "picIcon").Visible, Is.False);
                    Ui.Field<RoundButton>(form, "btnOk").PerformClick();
                }), Is.EqualTo(DialogResult.OK));
        }

        [Test]
        public void MessageBox_CheckBoxIsReportedOnlyOnOkOrYes()
        {
            // checkerRet is passed by ref and gets its value when the dialog returns, so both runs
            // below share this one variable.
            bool checkerRet = false;
            System.Func<DialogResult> show = () => MessageBoxForm.Show(
                "Text", "Caption", MessageBoxButtons.YesNo, MessageBoxIcon.Question, true, ref checkerRet, "");
            Ui.ShowWith<MessageBoxForm, DialogResult>(show, form =>
            {
                var checker = Ui.Field<CustomCheckBox>(form, "chkChecker");
                Assert.That(checker.Visible && checker.TextStr == Lang.Get("DontShowAgain"), Is.True);
                checker.Checked = true;
                // The box is checked but No is chosen, so checkerRet must stay false; the box
                // counts only when the answer is OK or Yes.
                Ui.Field<RoundButton>(form, "btnCancel").PerformClick();
            });
            Assert.That(checkerRet, Is.False);

            Ui.ShowWith<MessageBoxForm, DialogResult>(show, form =>
            {
                Ui.Field<CustomCheckBox>(form, "chkChecker").Checked = true;
                // In the YesNo set btnOk stands for Yes, so the checked box must now come back
                // true.
                Ui.Field<RoundButton>(form, "btnOk").PerformClick();
            });
            Assert.That(checkerRet, Is.True);
        }
    }
}
