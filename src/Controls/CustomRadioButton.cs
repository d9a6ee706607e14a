/*
 * Uses the same CheckGlyph drawing as the check box, but its text is the base Text, and its width
 * changes only when UpdateWidth is called.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// Radio button drawn with the table's RadioButton images.
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
        readonly MouseTracker mouse;

        public CustomRadioButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            mouse = new MouseTracker(this);
        }

        public void UpdateWidth()
        {
            // Sets width only. The height stays as set, and CheckGlyph centres image and text on
            // it.
            Width = CheckGlyph.GetSize(Text, Font).Width;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Checked wins over hover, so a selected button never shows the hover image.
            Image image = Checked ? ResMgr.Table.RadioButtonChecked :
                mouse.Hover ? ResMgr.Table.RadioButtonHover : ResMgr.Table.RadioButtonNormal;
            CheckGlyph.Draw(e.Graphics, this, image, Text);
        }
    }
}
