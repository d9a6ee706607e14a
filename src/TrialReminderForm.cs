/*
 * Shows a modal reminder that lists evaluation limits and benefits and offers buy, register or
 * continue options. WarnTrial builds the form, chooses where to center it from the caller's state,
 * and blocks in ShowDialog. The constructor runs InitializeComponent, then LoadVisualStyles for
 * fonts and images, then OnLanguageChanged, which sets the localized texts and ends with
 * UpdateLayout. That order matters because UpdateLayout measures labels whose size depends on both
 * their font and their text. Account.IsLogged decides which texts are chosen, whether Register is
 * shown and where the buttons are placed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using Zenvitor.CommUtilities;
using Zenvitor.Unlimited.Controls;

namespace Zenvitor.Unlimited
{
    public partial class TrialReminderForm : PopupFrameForm
    {
        private TrialReminderForm()
        {
            InitializeComponent();

            this.TopMost = true;
            // WarnTrial overwrites this StartPosition before the form is shown.
            this.StartPosition = FormStartPosition.Manual;
            // Sets the top padding to the frame's header height, so the docked content panel
            // starts below the header instead of at the designer's fixed 48.
            this.Padding = new Padding(0, this.HeaderHeight, 0, 0);

            // A height of 0 leaves the height unbounded, so the auto-sized title wraps long
            // translations onto more lines instead of growing wider than 536 scaled pixels.
            this.lblLimitTitle.MaximumSize = DpiHelper.GetScaledSize(536, 0);

            if (!this.DesignMode)
            {
                // Register is shown only when no account is logged in, and UpdateLayout places the
                // buttons using the same flag.
                this.btnRegister.Visible = !Account.IsLogged;
                this.btnRegister.MinimumSize = DpiHelper.GetScaledSize(104, 0);
            }

            LoadVisualStyles();

            if (!this.DesignMode)
            {
                OnLanguageChanged();
            }
        }

        public static void WarnTrial(System.Windows.Forms.Form caller)
        {
            TrialReminderForm warn = new TrialReminderForm();
            warn.Owner = caller;

            // With no owner, a hidden owner or a minimized owner, centering on the parent would
            // not place the dialog in view, so it is centered on screen and kept topmost.
            if (warn.Owner == null || !warn.Owner.Visible ||
                warn.Owner.WindowState == FormWindowState.Minimized)
            {
                warn.StartPosition = FormStartPosition.CenterScreen;
                warn.TopMost = true;
            }
            else
            {
                warn.StartPosition = FormStartPosition.CenterParent;
            }

            // Blocks until the dialog closes; Evaluate also closes it through its designer-set
            // Cancel DialogResult.
            warn.ShowDialog();
        }

        private void btnPurchase_Click(object sender, EventArgs e)
        {
            // Clearing TopMost lets the browser come to the front, and opening the URL on a task
            // keeps the UI thread responsive.
            this.TopMost = false;
            Task.Factory.StartNew(() => FileManager.OpenWebUrl(Urls.Purchase));
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            this.TopMost = false;
            // The form is hidden so the account window is not covered, and it is closed once
            // Account.Display returns.
            this.Hide();
            Account.Display(0);
            this.DoClose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        private void pnlContent_Paint(object sender, PaintEventArgs e)
        { 
            using (Pen linePen = new Pen(Color.FromArgb(229, 234, 237)))
            {
                // Draws a separator inset by 40 scaled pixels on each side at a scaled height of
                // 192; unscaled on a 690-wide panel, it runs from x 40 to 650.
                Int32 paddingLeft = DpiHelper.GetScaledValue(40, ScaleXY.X);
                Int32 lineY = DpiHelper.GetScaledValue(192, ScaleXY.Y); 
                e.Graphics.DrawLine(linePen, pnlContent.ClientRectangle.Left + paddingLeft, lineY, pnlContent.ClientRectangle.Right - paddingLeft, lineY);
            }
        }


        private void LoadVisualStyles()
        {
            this.Icon = ResMgr.Table.AppIcon;
            this.Font = Fonts.Font14;
            this.lblBenefitTitle.Font = this.lblLimitTitle.Font = this.lblExpired.Font = Fonts.Font16;
            this.btnRegister.Font = this.btnPurchase.Font = this.btnEvaluate.Font = Fonts.Font12;

            this.picIcon.Image = ResMgr.Table.RegisterLogo;
            this.picTick1.Image = this.picTick2.Image = this.picTick3.Image = ResMgr.Table.Tick;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // Centers the title on a scaled y of 142; unscaled, a 30-pixel-tall wrapped title gets
            // a Top of 142 - 15 = 127.
            lblLimitTitle.Top = DpiHelper.GetScaledValue(142, ScaleXY.Y) - lblLimitTitle.Height / 2;

            // Centers each benefit label on its tick image; a 16-pixel tick with a 15-pixel label
            // gives (16 - 15) / 2 = 0 with integer division.
            lblBenefit1.Top = this.picTick1.Top + (this.picTick1.Height - this.lblBenefit1.PreferredHeight) / 2;
            lblBenefit2.Top = this.picTick2.Top + (this.picTick2.Height - this.lblBenefit2.PreferredHeight) / 2;
            lblBenefit3.Top = this.picTick3.Top + (this.picTick3.Height - this.lblBenefit3.PreferredHeight) / 2;

            lblExpired.MaximumSize = new Size(this.Width - DpiHelper.GetScaledValue(230, ScaleXY.X), 0);
            lblExpired.Top = picIcon.Top + (picIcon.Height - lblExpired.Height) / 2;

            Int32 scaledContentWidth = lblLimitTitle.Right;
            Int32 scaledWidth = DpiHelper.GetScaledValue(690, ScaleXY.X);
            // Keeps the form at least 690 scaled pixels wide, widening it so 64 remain to the
            // right of the limit title; unscaled, a title ending at 600 needs 664, so 690 is kept.
            this.Width = Math.Max(scaledWidth, scaledContentWidth + DpiHelper.GetScaledValue(64, ScaleXY.X));
            this.btnPurchase.MinWidth = this.btnRegister.MinWidth = this.btnEvaluate.MinWidth = DpiHelper.GetScaledValue(104, ScaleXY.X);

            this.btnPurchase.UpdateWidth();
            this.btnRegister.UpdateWidth();
            this.btnEvaluate.UpdateWidth();

            // When logged in, Evaluate takes the left margin and Purchase mirrors it on the right.
            // Otherwise Register sits at the left, with Evaluate 14 pixels left of Purchase.
            // Unscaled, a width of 690 and a Purchase width of 104 give a left of 690 - 44 - 104 =
            // 542.
            if (Account.IsLogged)
            {
                this.btnEvaluate.Left = DpiHelper.GetScaledValue(44, ScaleXY.X);
                this.btnPurchase.Left = this.Width - this.btnEvaluate.Left - this.btnPurchase.Width;
            }
            else
            {
                this.btnRegister.Left = DpiHelper.GetScaledValue(44, ScaleXY.X);
                this.btnPurchase.Left = this.Width - this.btnRegister.Left - this.btnPurchase.Width;
                this.btnEvaluate.Left = btnPurchase.Left - DpiHelper.GetScaledValue(14, ScaleXY.X) - this.btnEvaluate.Width;
            }

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.Text = App.Name;

            // Holds Account.IsLogged: true picks the expired and renew texts, while false picks
            // the not-registered and order texts.
            var istrialMode = Account.IsLogged;
            this.lblExpired.Text = istrialMode ? Lang.Get("LicenseExpired", false, false) : Lang.Get("SoftNotRegistered", false, false);
            this.lblLimitTitle.Text = istrialMode ? Lang.Get("EvaluateWithLimits2", false, false) : Lang.Get("EvaluateWithLimits1", false, false);
            this.lblBenefitTitle.Text = istrialMode ? Lang.Get("RenewBenefits", false, false) : Lang.Get("RegisterBenefits", false, false);

            this.lblBenefit1.Text = Lang.Get("Benefits1", false, false);
            this.lblBenefit2.Text = Lang.Get("Benefits2", false, false);
            this.lblBenefit3.Text = Lang.Get("Benefits3", false, false);

            this.btnRegister.CustomText = Lang.Get("LoginRegister", false, false);
            this.btnPurchase.CustomText = istrialMode ? Lang.Get("Renew", false, false) : Lang.Get("OrderNow", false, false);
            this.btnEvaluate.CustomText = Lang.Get("Evaluate", false, false);

            // Runs last because the layout depends on the label sizes produced by the texts just
            // set.
            UpdateLayout();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
