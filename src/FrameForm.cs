/*
 * The abstract members supply geometry, drawing and the mask, and this base turns mouse events
 * into state. Moves update the hover flags, presses set the pressed flags and may start a drag,
 * releases clear both, and clicks act on the button under the pointer. A subclass must return
 * consistent rectangles from the Get…Rect methods, since hover, press, click and repaint all use
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited
{
    /// <summary>
    /// Borderless window that draws its own caption buttons. Hover and pressed states repaint, a
    /// click on close or minimize closes or minimizes the window, a press inside
    /// WindowMovingRegion drags it, and the disable mask shows while the window is disabled.
    /// </summary>
    public abstract class FrameForm : Form
    {
        bool mouseDownBtnClose;
        bool mouseHoverBtnClose;
        bool mouseDownBtnMin;
        bool mouseHoverBtnMin;
        /// <summary>
        /// Holds the client point of the press that started a drag; null when no drag is under way.
        /// </summary>
        Point? dragStart;

        protected FrameForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        protected abstract Brush WinTitleBrush { get; }

        protected abstract Region WindowMovingRegion { get; }

        /// <summary>
        /// NoWrap with ellipsis trimming keeps a long title on one line, cut with "..." at the edge
        /// of its rectangle.
        /// </summary>
        protected StringFormat TitleTextFormat { get; } = new StringFormat(StringFormatFlags.NoWrap)
        {
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.EllipsisCharacter
        };

        protected bool MouseDownBtnClose
        {
            get { return mouseDownBtnClose; }
            set { SetState(ref mouseDownBtnClose, value, GetCloseButtonRect()); }
        }

        protected bool MouseHoverBtnClose
        {
            get { return mouseHoverBtnClose; }
            set { SetState(ref mouseHoverBtnClose, value, GetCloseButtonRect()); }
        }

        protected bool MouseDownBtnMin
        {
            get { return mouseDownBtnMin; }
            set { SetState(ref mouseDownBtnMin, value, GetMinButtonRect()); }
        }

        protected bool MouseHoverBtnMin
        {
            get { return mouseHoverBtnMin; }
            set { SetState(ref mouseHoverBtnMin, value, GetMinButtonRect()); }
        }

        protected abstract void DrawButtons(Graphics graphics);
        protected abstract Rectangle GetCloseButtonRect();
        protected abstract Rectangle GetMaxButtonRect();
        protected abstract Rectangle GetMinButtonRect();
        protected abstract Rectangle GetTitleRect();
        /// <summary>
        /// Called with true when the form becomes disabled, and with false when it is enabled
        /// again.
        /// </summary>
        protected abstract void ShowDisableMask(bool show);

        public void DoClose()
        {
            Close();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ShowDisableMask(!Enabled);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart.HasValue && e.Button == MouseButtons.Left)
            {
                // Shifting the window by the pointer's offset from the pressed point puts that
                // point back under the pointer. Moving 5 pixels right adds 5 to Location, so the
                // next move measures from the same point again.
                Location += new Size(e.X - dragStart.Value.X, e.Y - dragStart.Value.Y);
                // While dragging, the hover flags are left as they were.
                return;
            }
            MouseHoverBtnClose = GetCloseButtonRect().Contains(e.Location);
            MouseHoverBtnMin = GetMinButtonRect().Contains(e.Location);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Both flags are set on every press, so a press outside the buttons clears any pressed
            // state; any mouse button counts.
            MouseDownBtnClose = GetCloseButtonRect().Contains(e.Location);
            MouseDownBtnMin = GetMinButtonRect().Contains(e.Location);
            // Only the left button starts a drag, and only when a moving region exists and
            // contains the point.
            if (e.Button == MouseButtons.Left && WindowMovingRegion != null && WindowMovingRegion.IsVisible(e.Location))
                dragStart = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing anywhere ends a drag and clears both pressed flags.
            MouseDownBtnClose = MouseDownBtnMin = false;
            dragStart = null;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseHoverBtnClose = MouseHoverBtnMin = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Tests the click point against close, then maximize, then minimize, so where
            // rectangles overlap the first one wins. The pressed flags are not consulted here.
            if (GetCloseButtonRect().Contains(e.Location))
                DoClose();
            else if (GetMaxButtonRect().Contains(e.Location))
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            else if (GetMinButtonRect().Contains(e.Location))
                WindowState = FormWindowState.Minimized;
        }

        void SetState(ref bool state, bool value, Rectangle buttonRect)
        {
            // Skips the repaint when nothing changed, because every mouse move sets both hover
            // flags.
            if (state != value)
            {
                state = value;
                Invalidate(buttonRect);
            }
        }
    }
}
