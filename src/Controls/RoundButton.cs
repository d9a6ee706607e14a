/*
 * All of the look comes from OnPaint. ColorStyle picks the base colours, the MouseTracker's press
 * and hover flags shade them, and a pill shape is filled and outlined before CustomText is drawn
 * centred. Width follows the text only through UpdateWidth, which the CustomText setter calls when
 * AutoWidth is on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// Button drawn as a rounded rectangle in one of three colour styles, with CustomText in its
    /// centre. With AutoWidth it widens to its text whenever the text changes.
    /// </summary>
    public class RoundButton : Button
    {
        public enum ColorStyles { Default, Blue, Green }

        string customText = "";
        ColorStyles colorStyle = ColorStyles.Default;
        readonly MouseTracker mouse;

        public RoundButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            mouse = new MouseTracker(this);
            Cursor = Cursors.Hand;
        }

        [DefaultValue("")]
        public string CustomText
        {
            get { return customText; }
            set
            {
                customText = value ?? "";
                // Changing Font, MinWidth or AutoWidth does not resize the button; call
                // UpdateWidth after those.
                if (AutoWidth)
                    UpdateWidth();
                Invalidate();
            }
        }

        [DefaultValue(true)]
        public bool AutoWidth { get; set; } = true;

        [DefaultValue(ColorStyles.Default)]
        public ColorStyles ColorStyle
        {
            get { return colorStyle; }
            set
            {
                colorStyle = value;
                Invalidate();
            }
        }

        [DefaultValue(0)]
        public int MinWidth { get; set; }

        /// <summary>Fits the width to the text with a margin on each side, never below MinWidth.</summary>
        public void UpdateWidth()
        {
            int textWidth = TextRenderer.MeasureText(customText, Font).Width;
            // At 96 DPI, a 60-pixel text gives 92 pixels; with MinWidth 100 the button stays 100
            // wide.
            Width = Math.Max(MinWidth, textWidth + DpiHelper.GetScaledValue(32, ScaleXY.X));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The default style is a white back, light grey border and dark text. Blue and Green
            // fill and outline in one colour, with white text.
            Color back = Color.White, border = Color.FromArgb(204, 204, 204), text = Color.FromArgb(51, 51, 51);
            if (colorStyle != ColorStyles.Default)
            {
                back = border = colorStyle == ColorStyles.Blue ? Color.FromArgb(42, 130, 228) : Color.FromArgb(39, 174, 96);
                text = Color.White;
            }
            // Pressing darkens the back by 5 percent in every style. Hover on the default style
            // uses a fixed light grey instead of lightening white.
            if (mouse.Down)
                back = ControlPaint.Dark(back, 0.05F);
            else if (mouse.Hover)
                back = colorStyle == ColorStyles.Default ? Color.FromArgb(242, 242, 242) : ControlPaint.Light(back, 0.3F);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            // The shorter side is the end-cap diameter, so a 100×30 button gets half-circle ends
            // of radius 15.
            int diameter = Math.Min(rect.Height, rect.Width);
            using (var path = new GraphicsPath())
            using (var brush = new SolidBrush(back))
            using (var pen = new Pen(border))
            {
                // The left cap sweeps clockwise from 90 degrees (bottom) through the left to the
                // top. The second arc's start links to it as the top edge, and CloseFigure adds
                // the bottom edge.
                path.AddArc(rect.Left, rect.Top, diameter, diameter, 90, 180);
                path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270, 180);
                path.CloseFigure();
                e.Graphics.FillPath(brush, path);
                e.Graphics.DrawPath(pen, path);
            }
            // The text is centred on the full client rectangle, not on the pill's one-pixel-inset
            // outline.
            TextRenderer.DrawText(e.Graphics, customText, Font, ClientRectangle, text,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
