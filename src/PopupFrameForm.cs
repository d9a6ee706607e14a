/*
 * Builds a popup window frame on FrameForm that paints its own optional header band, title, logo,
 * border and close/minimize buttons, overriding the button and title geometry of FrameForm. The
 * draggable area is the title rectangle, rebuilt on each resize. From load until close the popup
 * copies its Owner's visibility. ShowDisableMask lays a DisableMaskCtrl over the whole client
 * area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.Unlimited.Controls;

namespace Zenvitor.Unlimited
{
    public class PopupFrameForm : FrameForm
    {
        /// <summary>
        /// Button metrics shared by all popups, scaled once when the type is initialized.
        /// </summary>
        static Brush winTitleBrush = Brushes.Black;
        static Size buttonSize = DpiHelper.GetScaledSize(18, 18);
        static readonly int buttonRightMargin = DpiHelper.GetScaledValue(14, ScaleXY.X);
        static readonly int buttonTopMargin = DpiHelper.GetScaledValue(14, ScaleXY.X);
        static readonly int buttonInnerSpacing = DpiHelper.GetScaledValue(12, ScaleXY.X);

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fill colour of the header band; a value with alpha 0 makes OnPaint skip the band and its
        /// separator line.
        /// </summary>
        Color headerColor = Color.FromArgb(244, 246, 248);
        [DefaultValue(typeof(Color), "White")]
        public Color HeaderColor
        {
            get
            {
                return headerColor;
            }
            set
            {
                if (headerColor != value)
                {
                    headerColor = value;
                    Invalidate();
                }
            }
        }

        public bool ShowHeader { get; set; }

        /// <summary>
        /// Also the bottom of GetTitleRect, and so of the drag region, which picks up a new value
        /// only at the next size change.
        /// </summary>
        int headerHeight = DpiHelper.GetScaledValue(48, ScaleXY.Y);
        [DefaultValue(0)]
        public int HeaderHeight
        {
            get
            {
                return headerHeight;
            }
            set
            {
                if (headerHeight != value)
                {
                    headerHeight = value;
                    Invalidate();
                }
            }
        }

        protected override Brush WinTitleBrush
        {
            get
            {
                return winTitleBrush;
            }
        }

        private Region windowMovingRegion;
        protected override Region WindowMovingRegion
        {
            get { return windowMovingRegion; }
        }

        [DefaultValue(false)]
        public bool ShowTitle { get; set; }

        [DefaultValue(0)]
        public int TitleLeftSpacing { get; set; }

        /// <summary>
        /// Created once per form and added to Controls the first time the mask is shown.
        /// </summary>
        DisableMaskCtrl disableMaskCtrl = new DisableMaskCtrl();

        [DefaultValue(false)]
        public bool ShowLogo { get; set; }
        public Image LogoImage { get; set; }

        public PopupFrameForm()
        {
            InitializeComponent();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The old Region is disposed before a new one is built from GetTitleRect.
            if (windowMovingRegion != null)
                windowMovingRegion.Dispose();

            windowMovingRegion = new Region(GetTitleRect());
        }

        /// <summary>
        /// Paints the header band and separator, then the buttons, the title and the logo, and last
        /// a 1-pixel border so nothing covers it. The band needs ShowHeader, a non-zero alpha and a
        /// positive height.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (ShowHeader && HeaderColor.A != 0 && HeaderHeight > 0)
            {
                using (Brush brush = new SolidBrush(headerColor))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, Width, HeaderHeight);
                }

                using (Pen pen = new Pen(Color.FromArgb(237, 238, 240)))
                {
                    // The separator sits on the band's last row, HeaderHeight - 1.
                    e.Graphics.DrawLine(pen, 0, HeaderHeight - 1, Width, HeaderHeight - 1);
                }
            }

            DrawButtons(e.Graphics);

            // Draw window title
            if (ShowTitle && !string.IsNullOrEmpty(Text))
            {
                Rectangle titleRect = GetTitleRect();
                // The title text is drawn 2 scaled pixels lower than the rectangle used for
                // dragging.
                titleRect.Y += DpiHelper.GetScaledValue(2, ScaleXY.Y);
                e.Graphics.DrawString(Text, Font, WinTitleBrush, titleRect, TitleTextFormat);
            }

            // Draw logo image
            if (ShowLogo && LogoImage != null)
            {
                var imgSize = DpiHelper.GetScaledSize(22, 22);
                e.Graphics.DrawImage(LogoImage,
                    DpiHelper.GetScaledValue(14, ScaleXY.X),
                    DpiHelper.GetScaledValue(14, ScaleXY.Y),
                    imgSize.Width, imgSize.Height);
            }

            using (var pen = new Pen(Color.FromArgb(221, 221, 221)))
            {
                // Width - 1 and Height - 1 keep the right and bottom edges of the outline inside
                // the form, since DrawRectangle covers one pixel more than the given size.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>
        /// Draws only close, and minimize when enabled; the maximize rectangle is always empty
        /// here.
        /// </summary>
        protected override void DrawButtons(Graphics graphics)
        {
            // Close button
            var btnImgCls = MouseDownBtnClose ? ResMgr.Table.HeaderCloseBtnDown :
                (MouseHoverBtnClose) ? ResMgr.Table.HeaderCloseBtnHover : ResMgr.Table.HeaderCloseBtnNormal;
            graphics.DrawImage(btnImgCls, GetCloseButtonRect());

            // Minimize button
            if (MinimizeBox)
            {
                var btnImgMin = (MouseDownBtnMin) ? ResMgr.Table.HeaderMinBtnDown :
                    (MouseHoverBtnMin) ? ResMgr.Table.HeaderMinBtnHover : ResMgr.Table.HeaderMinBtnNormal;
                graphics.DrawImage(btnImgMin, GetMinButtonRect());
            }
        }

        protected override Rectangle GetCloseButtonRect()
        {
            // With Width 485 at unit scale, X = 485 - 10 - 18 = 457.
            return new Rectangle(Width - DpiHelper.GetScaledValue(10, ScaleXY.X) - buttonSize.Width,
                buttonTopMargin, buttonSize.Width, buttonSize.Height);
        }

        protected override Rectangle GetMaxButtonRect()
        {
            return Rectangle.Empty;
        }

        protected override Rectangle GetMinButtonRect()
        {
            if (!MinimizeBox)
                return Rectangle.Empty;

            // In the same example X = 485 - 36 - 24 = 425.
            return new Rectangle(Width - buttonSize.Width * 2 - DpiHelper.GetScaledValue(24, ScaleXY.X),
                buttonTopMargin, buttonSize.Width, buttonSize.Height);
        }

        protected override Rectangle GetTitleRect()
        {
            // Used as the right edge: 485 - 14 - 18 = 453, less 32 for each of the maximize and
            // minimize boxes that is on; with both off, as the designer sets them, the title spans
            // TitleLeftSpacing to 453.
            int titleWidth = Width - buttonRightMargin - buttonSize.Width;
            if (MaximizeBox)
                titleWidth -= buttonRightMargin + buttonSize.Width;
            if (MinimizeBox)
                titleWidth -= buttonRightMargin + buttonSize.Width;
            return Rectangle.FromLTRB(TitleLeftSpacing, 0, titleWidth, HeaderHeight);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Owner must be set before load for the visibility link to exist; OnClosed removes the
            // handler so the owner's event no longer references a closed popup.
            if (Owner != null)
            {
                Owner.VisibleChanged += OnOwnerVisibleChanged;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (Owner != null)
            {
                Owner.VisibleChanged -= OnOwnerVisibleChanged;
            }
        }

        /// <summary>
        /// Bounds are reset on every show so the mask covers the current client area, and
        /// BringToFront keeps it above the other child controls; hiding leaves it in Controls for
        /// reuse.
        /// </summary>
        protected override void ShowDisableMask(bool show)
        {
            if (show)
            {
                if (!Controls.Contains(disableMaskCtrl))
                {
                    Controls.Add(disableMaskCtrl);
                }

                disableMaskCtrl.Bounds = ClientRectangle;
                disableMaskCtrl.Visible = true;
                disableMaskCtrl.BringToFront();
            }
            else
            {
                disableMaskCtrl.Visible = false;
            }
        }

        private void OnOwnerVisibleChanged(object sender, EventArgs e)
        {
            // Keeps the popup shown or hidden together with its owner.
            if (Owner != null)
                Visible = Owner.Visible;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Also releases the drag region's GDI+ object.
            if (disposing && (windowMovingRegion != null))
            {
                windowMovingRegion.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults turn the maximize and minimize boxes off, so only the close button is
        /// drawn unless MinimizeBox is set later.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PopupFrameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(485, 261);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupFrameForm";
            this.ShowInTaskbar = false;
            this.Text = "PopupFrameForm";
            this.ResumeLayout(false);
        }
    }
}
