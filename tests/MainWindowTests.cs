/*
 * Tests the main window and the forms around it: the header's buttons and dragging, the tray icon
 * and its menu, the trial reminder shown on the first display, the popup frame and the resource
 * tables. The header test follows MainFrameForm: Max saves the bounds and fills the screen's
 * working area, a second Max restores them, and the header's bounds and visibility track the
 * window. Account.DisplayRequests is a static list that keeps growing across tests, so each test
 * looks only at the entries added during its own run. The texts expected from the tray menu assume
 * the language is English.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Zenvitor.CommUtilities;
using Zenvitor.Unlimited.Controls;

namespace Zenvitor.Unlimited.Tests
{
    public class MainWindowTests
    {
        [Test]
        public void Header_ButtonsActOnTheMainWindow()
        {
            // With CloseToTray set, the close button must hide the window and its header without
            // starting an exit, as the last assertion checks.
            AppSettings.CloseToTray = true;
            Ui.RunProgram(main =>
            {
                MainHeaderForm header = main.Header;
                Assert.That(header.ShowAccountAlert, Is.True);

                // The first Max click stores these bounds in restoreBounds and sets Bounds to the
                // working area. The second click sets them back, so after the round trip
                // main.Bounds must equal this value again.
                Rectangle normal = main.Bounds;
                Ui.Mouse(header, "OnMouseClick", Ui.Center(header, "GetMaxButtonRect"));
                Assert.That(main.Bounds == Screen.FromControl(main).WorkingArea && header.IsWindowMax, Is.True);
                // UpdateHeader runs on each location and size change and places the header at the
                // window's location, as wide as the window.
                Assert.That(header.Bounds, Is.EqualTo(new Rectangle(main.Location, new Size(main.Width, header.Height))));
                TestEnvironment.Settle();
                Ui.Mouse(header, "OnMouseClick", Ui.Center(header, "GetMaxButtonRect"));
                TestEnvironment.Settle();
                Assert.That(main.Bounds == normal && !header.IsWindowMax, Is.True);

                Ui.Mouse(header, "OnMouseClick", Ui.Center(header, "GetMinButtonRect"));
                // UpdateHeader shows the header only while the window is visible and not
                // minimized, so minimizing must hide it and showing the window again must bring it
                // back.
                TestEnvironment.WaitFor(() => main.WindowState == FormWindowState.Minimized && !header.Visible, "minimized");
                main.ShowMainWindow();
                TestEnvironment.WaitFor(() => main.WindowState == FormWindowState.Normal && header.Visible, "shown again");

                Ui.Mouse(header, "OnMouseClick", Ui.Center(header, "GetAccountButtonRect"));
                Ui.Mouse(header, "OnMouseClick", Ui.Center(header, "GetMessageButtonRect"));
                // Only the two newest requests are compared, since earlier tests also add to the
                // static list: the account button asks for page 0 and the message button for page
                // 1.
                Assert.That(Account.DisplayRequests.Skip(Account.DisplayRequests.Count - 2), Is.EqualTo(new[] { 0, 1 }));

                Ui.Mouse(header, "OnMouseClick", Ui.Center(header, "GetMenuButtonRect"));
                Assert.That(main.mainMenu.Visible, Is.True);
                Rectangle menuRect = header.RectangleToScreen(header.MenuButtonRect);
                // The main menu must open at the bottom-left corner of the menu button, converted
                // to screen coordinates.
                Assert.That(main.mainMenu.Bounds.Location, Is.EqualTo(new Point(menuRect.Left, menuRect.Bottom)));
                main.mainMenu.Close();

                Point start = main.Location;
                // A press at (5,5) and a move to (25,15) is a drag of (20,10), so the window must
                // move by exactly that amount.
                Ui.Mouse(header, "OnMouseDown", new Point(5, 5));
                Ui.Mouse(header, "OnMouseMove", new Point(25, 15));
                Ui.Mouse(header, "OnMouseUp", new Point(25, 15));
                Assert.That(main.Location, Is.EqualTo(start + new Size(20, 10)));

                Ui.Mouse(header, "OnMouseClick", Ui.Center(header, "GetCloseButtonRect"));
                Assert.That(main.Visible || header.Visible || Program.Exiting, Is.False);
            });
        }

        [Test]
        public void Header_PressShowsOneButtonAndClickRaisesOnce()
        {
            // This header stands alone with no main window, so its own button state and its
            // ButtonClick event can be checked directly.
            using (var header = new MainHeaderForm())
            {
                var clicks = new System.Collections.Generic.List<MainHeaderForm.ButtonId>();
                header.ButtonClick += clicks.Add;

                Ui.Mouse(header, "OnMouseDown", Ui.Center(header, "GetMinButtonRect"));
                // While the Min button is pressed, it must be the only MouseDown flag that is
                // true; releasing it clears that flag.
                Assert.That(PressedButtons(header), Is.EqualTo(new[] { "MouseDownBtnMin" }));
                Ui.Mouse(header, "OnMouseUp", Ui.Center(header, "GetMinButtonRect"));
                Assert.That(PressedButtons(header), Is.Empty);

                Ui.Mouse(header, "OnMouseClick", Ui.Center(header, "GetCloseButtonRect"));
                // The point (5,5) lies on no button, so only the Close click may raise
                // ButtonClick, and it must do so once.
                Ui.Mouse(header, "OnMouseClick", new Point(5, 5));
                Assert.That(clicks, Is.EqualTo(new[] { MainHeaderForm.ButtonId.Close }));
            }
        }

        /// <summary>
        /// Collects the names of the non-public instance properties that start with "MouseDown" and
        /// are currently true; the cast assumes each such property is a bool.
        /// </summary>
        static string[] PressedButtons(MainHeaderForm header)
        {
            return typeof(MainHeaderForm).GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Where(p => p.Name.StartsWith("MouseDown") && (bool)p.GetValue(header)).Select(p => p.Name).ToArray();
        }

        [Test]
        public void Tray_ShowsMainWindowHidesAndExits()
        {
            Ui.RunProgram(main =>
            {
                Assert.That(main.notifyIcon.Visible, Is.True);
                Assert.That(main.notifyIcon.Icon, Is.Not.Null);
                main.trayMenu.Show(Point.Empty);
                // Item 0 shows the main window and item 1 exits; both must carry English text and
                // an image.
                ToolStripItem show = main.trayMenu.Items[0], exit = main.trayMenu.Items[1];
                Assert.That(new[] { show.Text, exit.Text }, Is.EqualTo(new[] { "Show main window", "Exit" }));
                Assert.That(show.Image != null && exit.Image != null, Is.True);
                main.trayMenu.Close();

                main.Hide();
                show.PerformClick();
                Assert.That(main.Visible, Is.True);

                // The tray icon is hidden first, and then Exit must dispose the main window and
                // set Program.Exiting.
                main.HideNotifyIcon();
                Assert.That(main.notifyIcon.Visible, Is.False);
                exit.PerformClick();
                Assert.That(main.IsDisposed && Program.Exiting, Is.True);
            });
        }

        [Test]
        public void Trial_RemindsOnFirstShowAndItsButtonsAct()
        {
            // The file is deleted so that its appearance later shows that the purchase button
            // handed the address on; its content must be Urls.Purchase.
            File.Delete(TestEnvironment.OpenedFile);
            // The count is taken before the run, so the only request expected from it is page 0,
            // which follows the register button.
            int displays = Account.DisplayRequests.Count;
            bool masked = false;
            Ui.RunProgram(main =>
            {
                // masked was read while the reminder was open; the header's masking must have been
                // on then and must be off again once the reminder has closed.
                Assert.That(masked, Is.True);
                Assert.That(main.Header.DisableMasking, Is.False);
                Assert.That(Application.OpenForms.OfType<TrialReminderForm>(), Is.Empty);
                Assert.That(Account.DisplayRequests.Skip(displays), Is.EqualTo(new[] { 0 }));
            }, trial: trial =>
            {
                masked = MainForm.Instance.Header.DisableMasking;
                Assert.That(Ui.Field<Label>(trial, "lblExpired").Text, Is.EqualTo(Lang.Get("SoftNotRegistered")));
                Ui.Field<RoundButton>(trial, "btnPurchase").PerformClick();
                TestEnvironment.WaitFor(() => File.Exists(TestEnvironment.OpenedFile), "the browser");
                Assert.That(File.ReadAllText(TestEnvironment.OpenedFile).Trim(), Is.EqualTo(Urls.Purchase));
                // The purchase button leaves the reminder open; the register button is what closes
                // it, and the Evaluate test does the same with btnEvaluate.
                Assert.That(trial.Visible, Is.True);
                Ui.Field<RoundButton>(trial, "btnRegister").PerformClick();
            });
        }

        [Test]
        public void Trial_EvaluateCloses()
        {
            Ui.RunProgram(main => Assert.That(Application.OpenForms.OfType<TrialReminderForm>(), Is.Empty),
                trial: trial => Ui.Field<RoundButton>(trial, "btnEvaluate").PerformClick());
        }

        [Test]
        public void PopupFrame_ClosesDragsMasksAndFollowsOwner()
        {
            // A drag of (20,10) must move the popup by that amount. Disabling it must show its
            // single DisableMaskCtrl, hiding its owner must hide it, and its close button must
            // dispose it.
            using (var owner = new Form())
            using (var popup = new PopupFrameForm { ShowTitle = true, Text = "Popup" })
            {
                owner.Show();
                popup.Show(owner);

                Point start = popup.Location;
                Ui.Mouse(popup, "OnMouseDown", new Point(10, 10));
                Ui.Mouse(popup, "OnMouseMove", new Point(30, 20));
                Ui.Mouse(popup, "OnMouseUp", new Point(30, 20));
                Assert.That(popup.Location, Is.EqualTo(start + new Size(20, 10)));

                popup.Enabled = false;
                Assert.That(popup.Controls.OfType<DisableMaskCtrl>().Single().Visible, Is.True);
                popup.Enabled = true;
                Assert.That(popup.Controls.OfType<DisableMaskCtrl>().Single().Visible, Is.False);

                owner.Hide();
                Assert.That(popup.Visible, Is.False);
                owner.Show();
                Assert.That(popup.Visible, Is.True);

                Ui.Mouse(popup, "OnMouseClick", Ui.Center(popup, "GetCloseButtonRect"));
                Assert.That(popup.IsDisposed, Is.True);
            }
        }

        [Test]
        public void ResMgr_NormalTableAtDefaultDpiAndEveryImageLoads()
        {
            // At the default DPI no scaling applies, so the normal table is chosen. Both tables
            // are then checked: every IResourceTable property must load, and a failure is reported
            // under the property's name.
            Assert.That(DpiHelper.Scaled, Is.False);
            Assert.That(ResMgr.Table, Is.InstanceOf<NormalResourceTable>());
            foreach (IResourceTable table in new IResourceTable[] { new NormalResourceTable(), new LargeResourceTable() })
            {
                foreach (var property in typeof(IResourceTable).GetProperties())
                    Assert.That(property.GetValue(table), Is.Not.Null, property.Name);
            }
        }
    }
}
