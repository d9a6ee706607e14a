/*
 * Draws the top strip of a main window and handles its input as a separate owned form. It shows
 * close, maximize/restore, minimize, menu, message and account buttons, painted onto a bitmap
 * buffer, with a badge for account alerts and unread counts. Mouse events set pressed and hover
 * flags, and each change calls UpdateWindowShow; DrawButtons then picks each button's image from
 * those flags. Button rectangles are recomputed from Width on every call, right to left, each
 * placed relative to its neighbour. A click on a button raises ButtonClick with its ButtonId,
 * while a left drag that starts in the moving region moves the Owner.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.Unlimited
{
    public class MainHeaderForm : DirectDrawForm
    {
        private ILog log = LogManager.GetLogger(typeof(MainFrameForm));

        /// <summary>
        /// White at alpha 1 of 255, almost invisible; it is the background while the buttons are
        /// shown.
        /// </summary>
        private readonly Color normalBackColor = Color.FromArgb(1, Color.White);
        /// <summary>
        /// White at alpha 204 of 255, about 80% opaque; it fills the whole header, with no buttons,
        /// while DisableMasking is on.
        /// </summary>
        private readonly Color maskingBackColor = Color.FromArgb(204, Color.White);
        /// <summary>
        /// Shared size of the close, min, menu, message and account buttons; the max button uses
        /// its own 16 by 16 size.
        /// </summary>
        private readonly Size buttonSize = DpiHelper.GetScaledSize(18, 18);
        private readonly int buttonTopMargin = DpiHelper.GetScaledValue(16, ScaleXY.Y);

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Area where a press records a drag anchor; UpdateWindowMovingRegion rebuilds it on every
        /// size change.
        /// </summary>
        private Region windowMovingRegion;
        /// <summary>
        /// Press point in client coordinates while a drag may be active; null when the press began
        /// outside the moving region, and after any mouse release.
        /// </summary>
        private Point? dragStart;
        protected Region WindowMovingRegion
        {
            get { return windowMovingRegion; }
        }

        #region Control Properties

        bool showAccountAlert;
        public bool ShowAccountAlert
        {
            get
            {
                return showAccountAlert;
            }
            set
            {
                if (showAccountAlert != value)
                {
                    showAccountAlert = value;
                    Rectangle rect = GetAccountButtonRect();
                    // Inflated by 12 pixels on each side so the area around the button, where
                    // DrawButtonAlert draws the badge, is repainted too.
                    rect.Inflate(12, 12);
                    Invalidate(rect);
                }
            }
        }

        int newMessageCount;
        public int NewMessageCount
        {
            get
            {
                return newMessageCount;
            }
            protected set
            {
                if (newMessageCount != value)
                {
                    newMessageCount = value;
                }
                // Repaints the top 80 pixels of the right half, the side where the buttons are
                // laid out; this runs even when the count is unchanged.
                Invalidate(new Rectangle(Width / 2, 0, Width / 2, 80));
            }
        }

        bool disableMasking;
        public bool DisableMasking
        {
            get
            {
                return disableMasking;
            }
            set
            {
                if (disableMasking != value)
                {
                    disableMasking = value;
                    // Switching modes changes what DrawOnBitmapBuffer paints, so UpdateWindowShow
                    // is called, as for every state change in this class.
                    UpdateWindowShow();
                }
            }
        }

        /// <summary>
        /// Recomputed from Width on each read, in header client coordinates.
        /// </summary>
        public Rectangle MenuButtonRect
        {
            get
            {
                return GetMenuButtonRect();
            }
        }

        bool isWindowMax;
        public bool IsWindowMax
        {
            get
            {
                return isWindowMax;
            }
            set
            {
                if (isWindowMax != value)
                {
                    // Only changes which images the max button shows, restore rather than
                    // maximize; nothing is resized here.
                    isWindowMax = value;
                    UpdateWindowShow();
                }
            }
        }

        /// <summary>
        /// Each pressed and hover property below calls UpdateWindowShow only when its value
        /// changes, so CheckMouseHover reassigning the same values on every move does not call it
        /// again.
        /// </summary>
        protected bool MouseDownBtnClose
        {
            get
            {
                return mouseDownBtnClose;
            }
            set
            {
                if (mouseDownBtnClose != value)
                {
                    mouseDownBtnClose = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseDownBtnMax
        {
            get
            {
                return mouseDownBtnMax;
            }
            set
            {
                if (mouseDownBtnMax != value)
                {
                    mouseDownBtnMax = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseDownBtnMin
        {
            get
            {
                return mouseDownBtnMin;
            }
            set
            {
                if (mouseDownBtnMin != value)
                {
                    mouseDownBtnMin = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseHoverBtnMax
        {
            get
            {
                return mouseHoverBtnMax;
            }
            set
            {
                if (mouseHoverBtnMax != value)
                {
                    mouseHoverBtnMax = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseHoverBtnClose
        {
            get
            {
                return mouseHoverBtnClose;
            }
            set
            {
                if (mouseHoverBtnClose != value)
                {
                    mouseHoverBtnClose = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseHoverBtnMin
        {
            get
            {
                return mouseHoverBtnMin;
            }
            set
            {
                if (mouseHoverBtnMin != value)
                {
                    mouseHoverBtnMin = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseDownBtnMenu
        {
            get
            {
                return mouseDownBtnMenu;
            }
            set
            {
                if (mouseDownBtnMenu != value)
                {
                    mouseDownBtnMenu = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseHoverBtnMenu
        {
            get
            {
                return mouseHoverBtnMenu;
            }
            set
            {
                if (mouseHoverBtnMenu != value)
                {
                    mouseHoverBtnMenu = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseDownBtnMessage
        {
            get
            {
                return mouseDownBtnMessage;
            }
            set
            {
                if (mouseDownBtnMessage != value)
                {
                    mouseDownBtnMessage = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseHoverBtnMessage
        {
            get
            {
                return mouseHoverBtnMessage;
            }
            set
            {
                if (mouseHoverBtnMessage != value)
                {
                    mouseHoverBtnMessage = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseDownBtnAccount
        {
            get
            {
                return mouseDownBtnAccount;
            }
            set
            {
                if (mouseDownBtnAccount != value)
                {
                    mouseDownBtnAccount = value;
                    UpdateWindowShow();
                }
            }
        }

        protected bool MouseHoverBtnAccount
        {
            get
            {
                return mouseHoverBtnAccount;
            }
            set
            {
                if (mouseHoverBtnAccount != value)
                {
                    mouseHoverBtnAccount = value;
                    UpdateWindowShow();
                }
            }
        }

        /// <summary>
        /// Backing fields for the pressed and hover properties; set them through the properties so
        /// that UpdateWindowShow runs.
        /// </summary>
        bool mouseDownBtnClose = false;
        bool mouseDownBtnMax = false;
        bool mouseDownBtnMin = false;
        bool mouseHoverBtnMax = false;
        bool mouseHoverBtnClose = false;
        bool mouseHoverBtnMin = false;
        bool mouseDownBtnMenu = false;
        bool mouseHoverBtnMenu = false;
        bool mouseDownBtnMessage = false;
        bool mouseHoverBtnMessage = false;
        bool mouseDownBtnAccount = false;
        bool mouseHoverBtnAccount = false;

        #endregion

        #region Control Events

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Owner = null;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // While masked, the header does not take focus when the mouse enters.
            if (!DisableMasking)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// The drag offset is measured from the fixed press point, not from the previous move:
        /// pressing at (100, 20) and moving to (110, 25) shifts the owner by (10, 5), and dragStart
        /// is not updated during the drag.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // A press that began in the moving region drags the owner, which the header follows.
            if (dragStart.HasValue && e.Button == MouseButtons.Left && Owner != null)
                Owner.Location += new Size(e.X - dragStart.Value.X, e.Y - dragStart.Value.Y);
            // Hover is re-evaluated on every move, including during a drag.
            CheckMouseHover(e.Location);
        }

        /// <summary>
        /// All flags are recomputed on every press, so a press outside all buttons clears any
        /// pressed flag that was left set.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Priority is Close, Min, Max, Menu, Message, Account. At most one pressed flag is set,
            // even if button rectangles overlap.
            MouseDownBtnClose = GetCloseButtonRect().Contains(e.Location);
            MouseDownBtnMin = !MouseDownBtnClose && GetMinButtonRect().Contains(e.Location);
            MouseDownBtnMax = !MouseDownBtnClose && !MouseDownBtnMin && GetMaxButtonRect().Contains(e.Location);
            MouseDownBtnMenu = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnMax && GetMenuButtonRect().Contains(e.Location);
            MouseDownBtnMessage = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnMax && !MouseDownBtnMenu &&
                GetMessageButtonRect().Contains(e.Location);
            MouseDownBtnAccount = !MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnMax && !MouseDownBtnMenu &&
                !MouseDownBtnMessage && GetAccountButtonRect().Contains(e.Location);
            // The anchor is recorded for any mouse button, but OnMouseMove moves the owner only
            // while the left button is held; points in the excluded button strip give null.
            dragStart = WindowMovingRegion.IsVisible(e.Location) ? e.Location : (Point?)null;
        }

        /// <summary>
        /// Any release ends every press and the drag, whether or not the cursor is still over the
        /// pressed button.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            MouseDownBtnClose = MouseDownBtnMin = MouseDownBtnMax = MouseDownBtnMenu =
                MouseDownBtnMessage = MouseDownBtnAccount = false;
            dragStart = null;
        }

        /// <summary>
        /// Leaving the form clears all hover flags; pressed flags stay set until the next mouse up.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            MouseHoverBtnClose = MouseHoverBtnMin = MouseHoverBtnMax =
                MouseHoverBtnMenu = MouseHoverBtnMessage= MouseHoverBtnAccount = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Hover is rebuilt from the current cursor position converted to client coordinates,
            // not from e.Location.
            CheckMouseHover(PointToClient(Control.MousePosition));

            // The first rectangle that contains the click wins, in the order Close, Max, Min,
            // Menu, Message, Account; a click that hits none raises nothing. Max and Min are
            // skipped when their boxes are off, and their getters return Rectangle.Empty then
            // anyway, which contains no point.
            if (GetCloseButtonRect().Contains(e.Location))
            {
                ButtonClick(ButtonId.Close);
                return;
            }
            if (MaximizeBox)
            {
                if (GetMaxButtonRect().Contains(e.Location))
                {
                    ButtonClick(ButtonId.Max);
                    return;
                }
            }
            if (MinimizeBox)
            {
                if (GetMinButtonRect().Contains(e.Location))
                {
                    ButtonClick(ButtonId.Min);
                    return;
                }
            }
            if (GetMenuButtonRect().Contains(e.Location))
            {
                ButtonClick(ButtonId.Menu);
                return;
            }
            if (GetMessageButtonRect().Contains(e.Location))
            {
                ButtonClick(ButtonId.Message);
                return;
            }
            if (GetAccountButtonRect().Contains(e.Location))
            {
                ButtonClick(ButtonId.Account);
                return;
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Starts with an empty delegate, so raising it needs no null check when nobody has
        /// subscribed.
        /// </summary>
        public event ButtonClickEventHandler ButtonClick = delegate { };
        public delegate void ButtonClickEventHandler(ButtonId btnId);
        public enum ButtonId { Close, Max, Min, Menu, Message, Account }

        /// <summary>
        /// Like OnMouseDown, a later button's flag is set only when the earlier flags in its
        /// condition are false; pt must be in client coordinates.
        /// </summary>
        private void CheckMouseHover(Point pt)
        {
            MouseHoverBtnClose = GetCloseButtonRect().Contains(pt);
            MouseHoverBtnMin = !MouseHoverBtnClose && GetMinButtonRect().Contains(pt);
            MouseHoverBtnMax = !MouseHoverBtnMin && !MouseHoverBtnClose && GetMaxButtonRect().Contains(pt);

            MouseHoverBtnMenu = !MouseHoverBtnMax && !MouseHoverBtnClose &&
                !MouseHoverBtnMin && GetMenuButtonRect().Contains(pt);

            MouseHoverBtnMessage = !MouseHoverBtnClose && !MouseHoverBtnMin &&
                !MouseHoverBtnMenu && GetMessageButtonRect().Contains(pt);

            MouseHoverBtnAccount = !MouseHoverBtnClose && !MouseHoverBtnMin &&
                !MouseHoverBtnMenu && !MouseHoverBtnMessage && GetAccountButtonRect().Contains(pt);
        }

        #endregion

        #region Window Drawing

        public MainHeaderForm()
        {
            InitializeComponent();

            // Replaces the designer title with the application name.
            Text = App.Name;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The moving region depends on Width and Height, so it is rebuilt on every resize.
            UpdateWindowMovingRegion();
        }

        /// <summary>
        /// Paints the off-screen bitmap. Masking and normal mode are exclusive: masking clears
        /// everything, including buttons and badges.
        /// </summary>
        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                if (DisableMasking)
                {
                    g.Clear(maskingBackColor);
                }
                else
                {
                    g.Clear(normalBackColor);

                    DrawButtons(g);
                }
            }
        }

        /// <summary>
        /// Each image is chosen as pressed first, then hover, then normal. Close, Max and Min
        /// images are drawn without a null check; the menu, account and message images are skipped
        /// when null, but the badges are drawn whether or not those images exist.
        /// </summary>
        protected void DrawButtons(Graphics graphics)
        {
            // 关闭按钮
            var btnImg_Close = (MouseDownBtnClose) ? ResMgr.Table.HeaderCloseBtnDown :
                (MouseHoverBtnClose) ? ResMgr.Table.HeaderCloseBtnHover :
                ResMgr.Table.HeaderCloseBtnNormal;
            graphics.DrawImage(btnImg_Close, GetCloseButtonRect());

            // 最大化按钮
            if (MaximizeBox)
            {
                // Pressed, hover or normal, each in its restore variant when isWindowMax is set.
                var btnImg_Max = (MouseDownBtnMax) ? (isWindowMax ?
                    ResMgr.Table.HeaderRestoreBtnDown : ResMgr.Table.HeaderMaxBtnDown) :
                    (MouseHoverBtnMax) ? (isWindowMax ? ResMgr.Table.HeaderRestoreBtnHover :
                    ResMgr.Table.HeaderMaxBtnHover) : (isWindowMax ? ResMgr.Table.HeaderRestoreBtnNormal
                    : ResMgr.Table.HeaderMaxBtnNormal);
                graphics.DrawImage(btnImg_Max, GetMaxButtonRect());
            }

            // 最小化按钮
            if (MinimizeBox)
            {
                var btnImg_Min = (MouseDownBtnMin) ? ResMgr.Table.HeaderMinBtnDown :
                    (MouseHoverBtnMin) ? ResMgr.Table.HeaderMinBtnHover :
                    ResMgr.Table.HeaderMinBtnNormal;
                graphics.DrawImage(btnImg_Min, GetMinButtonRect());
            }

            // Menu button
            Image btnImg_Menu = (MouseDownBtnMenu) ? ResMgr.Table.HeaderMenuDown :
                (MouseHoverBtnMenu) ? ResMgr.Table.HeaderMenuHover :
                ResMgr.Table.HeaderMenuNormal;
            if (btnImg_Menu != null)
            {
                graphics.DrawImage(btnImg_Menu, GetMenuButtonRect());
            }

            // Account button
            var btnImg_Account = (MouseDownBtnAccount) ? ResMgr.Table.HeaderAccountDown :
                (MouseHoverBtnAccount) ? ResMgr.Table.HeaderAccountHover :
                ResMgr.Table.HeaderAccountNormal;
            var accountRect = GetAccountButtonRect();
            if (btnImg_Account != null)
            {
                graphics.DrawImage(btnImg_Account, accountRect);
            }
            // Draw account alert
            if (ShowAccountAlert)
            {
                // Passes 0, so only the badge image is drawn, with no number.
                DrawButtonAlert(graphics, accountRect, ResMgr.Table.HeaderAccountAlert, 0);
            }

            // Message button and unread message count
            var btnImg_Message = (MouseDownBtnMessage) ? ResMgr.Table.HeaderMessageDown :
                (MouseHoverBtnMessage) ? ResMgr.Table.HeaderMessageHover :
                ResMgr.Table.HeaderMessageNormal;
            var messageRect = GetMessageButtonRect();
            if (btnImg_Message != null)
            {
                graphics.DrawImage(btnImg_Message, messageRect);
            }

            // Draw unread message count
            if (NewMessageCount > 0)
            {
                // Counts of 10 or more still get the badge, but DrawButtonAlert prints digits only
                // for 1 to 9.
                DrawButtonAlert(graphics, messageRect, ResMgr.Table.HeaderMessageAlert, NewMessageCount);
            }
        }

        /// <summary>
        /// The rightmost button sits 10 scaled pixels from the right edge; where scaled values
        /// equal their inputs and Width is 800, X = 800 - 10 - 18 = 772.
        /// </summary>
        protected Rectangle GetCloseButtonRect()
        {
            return new Rectangle(Width - DpiHelper.GetScaledValue(10, ScaleXY.X) - buttonSize.Width,
                buttonTopMargin, buttonSize.Width, buttonSize.Height);
        }

        /// <summary>
        /// Returns Rectangle.Empty when the box is off, so hit tests fail. In the same example X =
        /// 800 - 36 - 18 = 746, with its own 16 by 16 size.
        /// </summary>
        protected Rectangle GetMaxButtonRect()
        {
            if (!MaximizeBox)
                return Rectangle.Empty;

            var btnMaxSize = DpiHelper.GetScaledSize(16, 16);
            return new Rectangle(Width - buttonSize.Width * 2 - DpiHelper.GetScaledValue(18, ScaleXY.X),
                buttonTopMargin, btnMaxSize.Width, btnMaxSize.Height);
        }

        /// <summary>
        /// In the same example X = 800 - 54 - 30 = 716.
        /// </summary>
        protected Rectangle GetMinButtonRect()
        {
            if (!MinimizeBox)
                return Rectangle.Empty;

            return new Rectangle(Width - buttonSize.Width * 3 - DpiHelper.GetScaledValue(30, ScaleXY.X),
                buttonTopMargin, buttonSize.Width, buttonSize.Height);
        }

        /// <summary>
        /// Placed one button width plus 10 scaled pixels left of the min button, or of the close
        /// button when there is no min box: 716 - 28 = 688, or 772 - 28 = 744.
        /// </summary>
        protected Rectangle GetMenuButtonRect()
        {
            int left = MinimizeBox ? GetMinButtonRect().Left : GetCloseButtonRect().Left;
            return new Rectangle(left - (DpiHelper.GetScaledValue(10, ScaleXY.X) + buttonSize.Width),
                buttonTopMargin, buttonSize.Width, buttonSize.Height);
        }

        protected Rectangle GetMessageButtonRect()
        {
            // Shifts the menu rectangle left by the button width plus 14: 688 - 32 = 656.
            var margin = DpiHelper.GetScaledValue(14, ScaleXY.X);
            var rect = GetMenuButtonRect();
            rect.X = rect.X - (margin + buttonSize.Width);
            return rect;
        }

        protected Rectangle GetAccountButtonRect()
        {
            // Shifts the message rectangle left by the button width plus 20: 656 - 38 = 618.
            var margin = DpiHelper.GetScaledValue(20, ScaleXY.X);
            var rect = GetMessageButtonRect();
            rect.X = rect.X - (margin + buttonSize.Width);
            return rect;
        }

        #endregion

        private void UpdateWindowMovingRegion()
        {
            // The previous Region wraps a native GDI+ object, so it is disposed before being
            // replaced.
            if (windowMovingRegion != null)
                windowMovingRegion.Dispose();

            windowMovingRegion = new Region(new Rectangle(0, 0, Width, Height));

            // 不再根据定位布局控件的位置，而是先添加区域，
            // 然后排除掉控件位置的区域（控件优先级高）
            // 右侧按钮排除
            int btnRectWidth = DpiHelper.GetScaledValue(160, ScaleXY.X);
            // With Width 800 at unit scale, the excluded strip covers x 639 to 798 and y 16 to 33;
            // any other point of the form starts a drag.
            windowMovingRegion.Exclude(new Rectangle(Width - 1 - btnRectWidth, buttonTopMargin,
                btnRectWidth, buttonSize.Height));
        }

        /// <summary>
        /// The badge is 10 by 10 scaled, with its bottom aligned to the button's and its right edge
        /// 5 scaled pixels past the button's. For the message rectangle at X 656, Y 16 in the
        /// example, it lands at (669, 24). Only the digits 1 to 9 are printed; 0, and 10 or more,
        /// show the bare image.
        /// </summary>
        private void DrawButtonAlert(Graphics graphics, Rectangle btnRect, Image img, int num)
        {
            var alertSize = DpiHelper.GetScaledSize(10, 10);
            var rect = new Rectangle(
                btnRect.Right - alertSize.Width + DpiHelper.GetScaledValue(5, ScaleXY.X),
                btnRect.Bottom - alertSize.Height, alertSize.Width, alertSize.Height);
            graphics.DrawImage(img, rect);

            if (num > 0 && num < 10)
            {
                using (Font font = new Font("Arial", 6, FontStyle.Bold, GraphicsUnit.Point))
                {
                    graphics.DrawString(num.ToString(), font, Brushes.White, rect, StrFormat.BothCentered);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here before the base class runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: DPI auto-scaling from 96, no taskbar entry, and a Manual start position
        /// so that Location decides where the form appears.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainHeaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "MainHeaderForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MainHeaderForm";
            this.ResumeLayout(false);
        }
    }
}
