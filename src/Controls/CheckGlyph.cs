using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// Lays out and draws the check box and radio button: the state image, then the text,
    /// both centred on the control's height.
    /// </summary>
    static class CheckGlyph
    {
        static readonly Size imageSize = DpiHelper.GetScaledSize(16, 16);
        static readonly int spacing = DpiHelper.GetScaledValue(8, ScaleXY.X);

        public static Size GetSize(string text, Font font)
        {
            Size textSize = TextRenderer.MeasureText(text, font);
            return new Size(imageSize.Width + spacing + textSize.Width, System.Math.Max(imageSize.Height, textSize.Height));
        }

        public static void Draw(Graphics graphics, Control control, Image image, string text)
        {
            graphics.DrawImage(image, 0, (control.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
            var textRect = new Rectangle(imageSize.Width + spacing, 0, control.Width - imageSize.Width - spacing, control.Height);
            TextRenderer.DrawText(graphics, text, control.Font, textRect, control.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
