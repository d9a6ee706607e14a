using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// Whitish veil that a popup lays over its content while it is disabled.
    /// </summary>
    public class DisableMaskCtrl : Control
    {
        public DisableMaskCtrl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.FromArgb(204, Color.White);
        }
    }
}
