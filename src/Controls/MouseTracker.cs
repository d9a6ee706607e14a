using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// Whether the mouse is over or pressed on a control; the control repaints on each change.
    /// </summary>
    class MouseTracker
    {
        public MouseTracker(Control control)
        {
            control.MouseEnter += delegate { Hover = true; control.Invalidate(); };
            control.MouseLeave += delegate { Hover = false; control.Invalidate(); };
            control.MouseDown += delegate { Down = true; control.Invalidate(); };
            control.MouseUp += delegate { Down = false; control.Invalidate(); };
        }

        public bool Hover { get; private set; }
        public bool Down { get; private set; }
    }
}
