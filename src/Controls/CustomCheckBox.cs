/*
 * Draws itself through CheckGlyph from TextStr rather than the base Text. It picks the state image
 * from Checked and its MouseTracker's hover flag, and when AutoSize is on it sizes itself to the
 * same layout.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// Check box drawn with the table's CheckBox images; its text is TextStr.
    /// </summary>
    public class CustomCheckBox : CheckBox
    {
        readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Never null, because the setter turns null into "".
        /// </summary>
        string textStr = "";
        string tooltipText = "";
        readonly MouseTracker mouse;

        public CustomCheckBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            mouse = new MouseTracker(this);
        }

        [DefaultValue("")]
        public string TextStr
        {
            get { return textStr; }
            set
            {
                textStr = value ?? "";
                // Only an auto-sized box changes width. Others keep their width, and CheckGlyph
                // ends text that does not fit with an ellipsis.
                if (AutoSize)
                    UpdateWidth();
                Invalidate();
            }
        }

        [DefaultValue("")]
        public string TooltipText
        {
            get { return tooltipText; }
            set
            {
                tooltipText = value ?? "";
                toolTip.SetToolTip(this, tooltipText);
            }
        }

        public void UpdateWidth()
        {
            Width = GetPreferredSize(Size.Empty).Width;
        }

        /// <summary>
        /// Ignores the proposed size and always returns the image, the gap and the measured
        /// TextStr. That way layout code sees the same width that UpdateWidth sets.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return CheckGlyph.GetSize(textStr, Font);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A checked box shows the down image even while hovered; only an unchecked box
            // switches between hover and normal.
            Image image = Checked ? ResMgr.Table.CheckBoxDown :
                mouse.Hover ? ResMgr.Table.CheckBoxHover : ResMgr.Table.CheckBoxNormal;
            CheckGlyph.Draw(e.Graphics, this, image, textStr);
        }
    }
}
