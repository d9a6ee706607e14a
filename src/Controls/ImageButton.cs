/*
 * A plain control that paints the state image chosen from its MouseTracker. Hover and press
 * repaint through the tracker's Invalidate calls. Images come through SetImages or the three image
 * properties.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// Button that shows one of three images (normal, hover, pressed) in its centre, on an
    /// optional solid back and inside an optional border.
    /// </summary>
    public class ImageButton : Control
    {
        readonly ToolTip toolTip = new ToolTip();
        readonly MouseTracker mouse;

        public ImageButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            mouse = new MouseTracker(this);
            Cursor = Cursors.Hand;
        }

        public bool Bordered { get; set; }
        public bool SolidBack { get; set; }
        public Image ImageNormal { get; set; }
        public Image ImageHover { get; set; }
        public Image ImageDown { get; set; }
        /// <summary>
        /// When empty, each image is drawn at its own size; otherwise every state image is
        /// stretched to this size.
        /// </summary>
        public Size ImageSize { get; set; }

        public void SetImages(Image normal, Image hover, Image down)
        {
            ImageNormal = normal;
            ImageHover = hover;
            ImageDown = down;
            // Setting the image properties directly does not repaint; only SetImages does.
            Invalidate();
        }

        public void SetToolTipText(string text)
        {
            toolTip.SetToolTip(this, text);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Clearing paints over whatever base.OnPaint drew, so a solid back hides any
            // transparent back colour.
            if (SolidBack)
                e.Graphics.Clear(mouse.Hover ? Color.FromArgb(242, 242, 242) : Color.White);

            // Pressed wins over hover. A null image for the chosen state draws nothing; there is
            // no fallback to another state's image.
            Image image = mouse.Down ? ImageDown : mouse.Hover ? ImageHover : ImageNormal;
            if (image != null)
            {
                Size size = ImageSize.IsEmpty ? image.Size : ImageSize;
                // The image is centred: a 16×16 image in a 24×24 button lands at (4, 4). An image
                // larger than the button gets negative offsets and is cut off on both sides.
                e.Graphics.DrawImage(image, (Width - size.Width) / 2, (Height - size.Height) / 2, size.Width, size.Height);
            }

            if (Bordered)
            {
                using (var pen = new Pen(Color.FromArgb(221, 221, 221)))
                {
                    // Width - 1 and Height - 1 keep the right and bottom lines of the one-pixel
                    // pen inside the control.
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
