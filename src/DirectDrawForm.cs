using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited
{
    /// <summary>
    /// Borderless window whose whole face is drawn into a bitmap buffer by DrawOnBitmapBuffer
    /// and then shown. It paints with plain Windows Forms, so it works wherever they do.
    /// </summary>
    public class DirectDrawForm : Form
    {
        Bitmap buffer;

        public DirectDrawForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            DoubleBuffered = true;
        }

        protected virtual void DrawOnBitmapBuffer(Bitmap bitmap)
        {
        }

        /// <summary>Redraws the buffer and shows it.</summary>
        protected void UpdateWindowShow()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;

            if (buffer == null || buffer.Size != ClientSize)
            {
                if (buffer != null)
                    buffer.Dispose();
                buffer = new Bitmap(ClientSize.Width, ClientSize.Height);
            }
            DrawOnBitmapBuffer(buffer);
            e.Graphics.DrawImageUnscaled(buffer, 0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && buffer != null)
                buffer.Dispose();
            base.Dispose(disposing);
        }
    }
}
