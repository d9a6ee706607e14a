using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited
{
    /// <summary>
    /// Borderless main window that keeps a MainHeaderForm over its top edge: the header follows
    /// the window's place, size and visibility, its Max and Min buttons act on the window, and it
    /// is masked while a dialog of the window is open. Maximizing fills the screen's working area,
    /// as a borderless window would otherwise cover the taskbar.
    /// </summary>
    public class MainFrameForm : Form
    {
        readonly int headerHeight = DpiHelper.GetScaledValue(50, ScaleXY.Y);
        Rectangle restoreBounds;

        protected internal MainHeaderForm Header { get; private set; }

        public MainFrameForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.FromArgb(244, 246, 248);
            ClientSize = DpiHelper.GetScaledSize(960, 640);
            Text = App.Name;
            Icon = ResMgr.Table.AppIcon;

            Header = new MainHeaderForm { Owner = this, BackColor = Color.White };
            Header.ButtonClick += OnHeaderButtonClick;

            // The header follows the window; on activation it comes back on top, as a window
            // manager may stack the window over it.
            EventHandler updateHeader = delegate { UpdateHeader(); };
            Activated += updateHeader;
            LocationChanged += updateHeader;
            SizeChanged += updateHeader;
            VisibleChanged += updateHeader;
        }

        protected virtual void OnHeaderButtonClick(MainHeaderForm.ButtonId btnId)
        {
            if (btnId == MainHeaderForm.ButtonId.Max)
            {
                if (!Header.IsWindowMax)
                    restoreBounds = Bounds;
                Bounds = Header.IsWindowMax ? restoreBounds : Screen.FromControl(this).WorkingArea;
                Header.IsWindowMax = !Header.IsWindowMax;
            }
            else if (btnId == MainHeaderForm.ButtonId.Min)
                WindowState = FormWindowState.Minimized;
        }

        /// <summary>Runs a dialog of the main window with the header masked while it is open.</summary>
        protected void ShowMasked(Action showDialog)
        {
            Header.DisableMasking = true;
            try
            {
                showDialog();
            }
            finally
            {
                Header.DisableMasking = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Header.Dispose();
            base.Dispose(disposing);
        }

        void UpdateHeader()
        {
            if (Header == null || Header.IsDisposed)
                return;

            Header.Bounds = new Rectangle(Location, new Size(Width, headerHeight));
            Header.Visible = Visible && WindowState != FormWindowState.Minimized;
            if (Header.Visible)
                Header.BringToFront();
        }
    }
}
