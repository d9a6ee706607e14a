using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// Radio button drawn with the table's RadioButton images.
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
        bool mouseHover;

        public CustomRadioButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public void UpdateWidth()
        {
            Width = CheckGlyph.GetSize(Text, Font).Width;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseHover = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseHover = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image = Checked ? ResMgr.Table.RadioButtonChecked :
                mouseHover ? ResMgr.Table.RadioButtonHover : ResMgr.Table.RadioButtonNormal;
            CheckGlyph.Draw(e.Graphics, this, image, Text);
        }
    }
}
