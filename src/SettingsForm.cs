/*
 * Shows and edits the app's settings: whether closing hides to the tray or exits, one-key install,
 * auto-start, and the download and install directories. The constructor builds the controls,
 * applies fonts and images, then sets localized text and layout. OnLoad fills the controls from
 * AppSettings, AutoRunHelper and UnlimitedWrapper. OK writes them back through SaveConfigs and
 * sets DialogResult.OK, while Cancel sets DialogResult.Cancel without saving. The browse buttons
 * put a folder-picker result into the text boxes, and the open buttons pass the box text to
 * FileDirectoryHelper.
 */
namespace Zenvitor.Unlimited {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Zenvitor.Unlimited.Controls;
    using Zenvitor.CommUtilities;
    using System.ComponentModel;

    public class SettingsForm : PopupFrameForm {
        #region designer

        private IContainer components;       

        private Label lblMainInterface;
        private Label lblCloseMain;
        private CustomRadioButton rbtnHideToTray;
        private CustomRadioButton rbtnExit;

        private RectTextBox txtDownloadDir;
        private Label lblDownDir;
        private CustomCheckBox chkOpenOneKey;
        private ImageButton btnSelectDownDir;
        private ImageButton btnOpenDownDir;
        private Label lblInstall;
        private Label lblInstallDir;
        private ImageButton btnOpenInstallDir;
        private ImageButton btnSelectInstallDir;
        private RectTextBox txtInstallDir;

        private RoundButton btnOK;
        private RoundButton btnCancel;
        private CustomCheckBox chkAutoStart;

        #endregion designer

        public SettingsForm() {
            this.InitializeComponent();

            this.LoadVisualStyles();

            // Replaces the raw 44 that InitializeComponent assigns with a DPI-scaled value, so the
            // title keeps its offset on high-DPI screens.
            this.TitleLeftSpacing = DpiHelper.GetScaledValue(44, ScaleXY.X);

            // The section labels sit at x=40 and the controls at x=200, so a 122-wide cap
            // (40+122=162) makes long translations wrap inside the left column instead of running
            // under the controls.
            this.lblMainInterface.MaximumSize =
                this.lblDownDir.MaximumSize =
                lblInstall.MaximumSize = DpiHelper.GetScaledSize(122, 36);

            //now text is changed in InitializeComponent() firstly, and generate a
            //duplicate on it.
            if (!this.DesignMode) {
                // Runs after LoadVisualStyles, so UpdateLayout measures widths with the final
                // fonts as well as the translated texts.
                this.OnLanguageChanged();
            }
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Runs after base.OnLoad, so the controls are filled from the stored settings each
            // time the form loads, not once at construction.
            this.LoadConfigs();
        }

        /// <summary>
        /// The two options are kept exclusive by hand: each click handler checks its own button and
        /// clears the other.
        /// </summary>
        private void rbtnHideToTray_Click(object sender, EventArgs e) {
            this.rbtnHideToTray.Checked = true;
            this.rbtnExit.Checked = false;
        }

        private void rbtnExit_Click(object sender, EventArgs e) {
            this.rbtnExit.Checked = true;
            this.rbtnHideToTray.Checked = false;
        }

        private void btnSelectDownDir_Click(object sender, EventArgs e) {
            // BrowseDir returns "" when the picker is cancelled, and that leaves the current text
            // in place.
            string newDir = this.BrowseDir(this.txtDownloadDir.Text);
            if (!string.IsNullOrEmpty(newDir)) {
                this.txtDownloadDir.Text = newDir;
            }
        }

        private void btnOpenDownDir_Click(object sender, EventArgs e) {
            // Passes the text as typed; nothing here checks that the directory exists.
            FileDirectoryHelper.OpenDirectory(this.txtDownloadDir.Text);
        }

        private void btnSelectInstallDir_Click(object sender, EventArgs e) {
            string newDir = this.BrowseDir(this.txtInstallDir.Text);
            if (!string.IsNullOrEmpty(newDir)) {
                this.txtInstallDir.Text = newDir;
            }
        }

        private void btnOpenInstallDir_Click(object sender, EventArgs e) {
            FileDirectoryHelper.OpenDirectory(this.txtInstallDir.Text);
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // Saving comes before DialogResult is set, so the settings are written before the
            // dialog closes.
            this.SaveConfigs();

            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        private void SaveConfigs() {
            AppSettings.CloseToTray = this.rbtnHideToTray.Checked;
            AppSettings.OneKeyInstall = this.chkOpenOneKey.Checked;

            // Auto-start goes through AutoRunHelper rather than AppSettings, and is reapplied with
            // the current state on every OK.
            if (chkAutoStart.Checked) {
                AutoRunHelper.SetAutoRun(true);
            }
            else {
                AutoRunHelper.SetAutoRun(false);
            }
                
            // An empty box keeps the previously stored directory instead of clearing it; the same
            // holds for the install directory below.
            string downDir = this.txtDownloadDir.Text;
            if (!string.IsNullOrEmpty(downDir)) {
                AppSettings.DownloadDir = downDir;
            }

            string installDir = this.txtInstallDir.Text;
            if (!string.IsNullOrEmpty(installDir)) {
                AppSettings.InstallDir = installDir;
            }            

            // Saves once, after every field has been assigned.
            AppSettings.Save();
        }

        private void LoadConfigs() {
            this.rbtnHideToTray.Checked = AppSettings.CloseToTray;
            // Derived as the inverse, so exactly one of the two options starts checked.
            this.rbtnExit.Checked = !this.rbtnHideToTray.Checked;

            this.chkOpenOneKey.Checked = AppSettings.OneKeyInstall;
            this.chkAutoStart.Checked = AutoRunHelper.IsAutoRun();

            // Directories are shown from UnlimitedWrapper but saved to AppSettings.
            this.txtDownloadDir.Text = UnlimitedWrapper.DownloadDir;
            this.txtInstallDir.Text = UnlimitedWrapper.InstallDir;
        }

        private string BrowseDir(string initDir) {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog()) {
                dlg.Description = Lang.Get("SelectFolder");
                dlg.ShowNewFolderButton = true;
                dlg.RootFolder = Environment.SpecialFolder.Desktop;

                // Only an existing directory is preselected; otherwise the picker starts at the
                // Desktop root.
                if (System.IO.Directory.Exists(initDir)) {
                    dlg.SelectedPath = initDir;
                }

                if (dlg.ShowDialog() != DialogResult.OK) {
                    return "";
                }

                return dlg.SelectedPath;
            }
        }

        private void LoadVisualStyles() {
            this.Font = Fonts.Font14;
            this.LogoImage = ResMgr.Table.MainMenuSettingsNormal;

            this.rbtnHideToTray.Font =
                this.rbtnExit.Font = Fonts.Font14;
            this.chkOpenOneKey.Font = this.chkAutoStart.Font = Fonts.Font14;

            this.txtDownloadDir.Font = this.txtInstallDir.Font = Fonts.Font12;
            // The same grey (102,102,102) the designer gives the labels.
            this.txtDownloadDir.ForeColor =
                txtInstallDir.ForeColor = Color.FromArgb(102, 102, 102);

            // Overrides the designer's unscaled 22x22 with a DPI-scaled size for all four icon
            // buttons.
            btnSelectDownDir.ImageSize =
                this.btnOpenDownDir.ImageSize =
                this.btnSelectInstallDir.ImageSize =
                this.btnOpenInstallDir.ImageSize = DpiHelper.GetScaledSize(22, 22);                

            this.btnSelectDownDir.SetImages(
                ResMgr.Table.BrowseDirBtnNormal, ResMgr.Table.BrowseDirBtnHover,
                ResMgr.Table.BrowseDirBtnDown);
            this.btnOpenDownDir.SetImages(
                ResMgr.Table.OpenDirBtnNormal, ResMgr.Table.OpenDirBtnHover,
                ResMgr.Table.OpenDirBtnDown);
            this.btnSelectInstallDir.SetImages(
                ResMgr.Table.BrowseDirBtnNormal, ResMgr.Table.BrowseDirBtnHover,
                ResMgr.Table.BrowseDirBtnDown);
            this.btnOpenInstallDir.SetImages(
                ResMgr.Table.OpenDirBtnNormal, ResMgr.Table.OpenDirBtnHover,
                ResMgr.Table.OpenDirBtnDown);

            this.btnOK.Font = this.btnCancel.Font = Fonts.Font14;
        }

        private void UpdateLayout() {
            this.SuspendLayout();

            // Resizes the custom toggles to fit their current, possibly translated, text.
            this.chkAutoStart.UpdateWidth();
            this.rbtnHideToTray.UpdateWidth();
            this.rbtnExit.UpdateWidth();
            this.chkOpenOneKey.UpdateWidth();

            // Centres the label on the text box: with Top 252, box height 36 and label height 15,
            // Top becomes 252 + (36-15)/2 = 262 in integer division.
            lblDownDir.Top = txtDownloadDir.Top + (txtDownloadDir.Height - lblDownDir.Height) / 2;
            // Same centring against the checkbox: 334 + (28-15)/2 = 340.
            lblInstall.Top = chkOpenOneKey.Top + (chkOpenOneKey.Height - lblInstall.Height) / 2;

            this.ResumeLayout();
        }

        private void OnLanguageChanged() {
            this.Text = Lang.Get("Settings");

            this.lblMainInterface.Text = Lang.Get("MainInterface");
            this.lblCloseMain.Text = Lang.Get("WhenClosing");
            this.rbtnHideToTray.Text = Lang.Get("HideToTray");
            this.rbtnExit.Text = Lang.Get("ExitProgram");

            this.lblDownDir.Text = Lang.Get("DownloadDir");            
            this.lblInstall.Text = Lang.Get("InstallAndUpdate");            
            this.chkOpenOneKey.TextStr = Lang.Get("OneKeyInstall");
            this.chkAutoStart.TextStr = Lang.Get("AutoStart");

            this.lblInstallDir.Text = Lang.Get("InstallDir");

            this.btnSelectDownDir.SetToolTipText(Lang.Get("SelectFolder"));
            this.btnOpenDownDir.SetToolTipText(Lang.Get("OpenFolder"));
            this.btnSelectInstallDir.SetToolTipText(Lang.Get("SelectFolder"));
            this.btnOpenInstallDir.SetToolTipText(Lang.Get("OpenFolder"));

            this.btnOK.CustomText = Lang.Get("OK");
            this.btnCancel.CustomText = Lang.Get("Cancel");

            // Layout runs last because the widths and label heights depend on the texts just
            // assigned.
            this.UpdateLayout();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls at fixed 96-DPI positions and wires the click handlers; the texts
        /// set here are defaults that OnLanguageChanged replaces.
        /// </summary>
        private void InitializeComponent() {
            this.lblMainInterface = new System.Windows.Forms.Label();
            this.lblCloseMain = new System.Windows.Forms.Label();
            this.rbtnHideToTray = new Zenvitor.Unlimited.Controls.CustomRadioButton();
            this.rbtnExit = new Zenvitor.Unlimited.Controls.CustomRadioButton();
            this.txtDownloadDir = new Zenvitor.Unlimited.Controls.RectTextBox();
            this.lblDownDir = new System.Windows.Forms.Label();
            this.chkOpenOneKey = new Zenvitor.Unlimited.Controls.CustomCheckBox();
            this.btnSelectDownDir = new Zenvitor.Unlimited.Controls.ImageButton();
            this.btnOpenDownDir = new Zenvitor.Unlimited.Controls.ImageButton();
            this.lblInstall = new System.Windows.Forms.Label();
            this.lblInstallDir = new System.Windows.Forms.Label();
            this.btnOpenInstallDir = new Zenvitor.Unlimited.Controls.ImageButton();
            this.btnSelectInstallDir = new Zenvitor.Unlimited.Controls.ImageButton();
            this.txtInstallDir = new Zenvitor.Unlimited.Controls.RectTextBox();
            this.btnOK = new Zenvitor.Unlimited.Controls.RoundButton();
            this.btnCancel = new Zenvitor.Unlimited.Controls.RoundButton();
            this.chkAutoStart = new Zenvitor.Unlimited.Controls.CustomCheckBox();
            this.SuspendLayout();
            // 
            // lblMainInterface
            // 
            this.lblMainInterface.AutoSize = true;
            this.lblMainInterface.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblMainInterface.Location = new System.Drawing.Point(40, 88);
            this.lblMainInterface.Name = "lblMainInterface";
            this.lblMainInterface.Size = new System.Drawing.Size(83, 15);
            this.lblMainInterface.TabIndex = 0;
            this.lblMainInterface.Text = "Main interface";
            // 
            // lblCloseMain
            // 
            this.lblCloseMain.AutoSize = true;
            this.lblCloseMain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblCloseMain.Location = new System.Drawing.Point(200, 88);
            this.lblCloseMain.Name = "lblCloseMain";
            this.lblCloseMain.Size = new System.Drawing.Size(183, 15);
            this.lblCloseMain.TabIndex = 1;
            this.lblCloseMain.Text = "When closing the main interface";
            // 
            // rbtnHideToTray
            // 
            this.rbtnHideToTray.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbtnHideToTray.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.rbtnHideToTray.Location = new System.Drawing.Point(200, 126);
            this.rbtnHideToTray.Name = "rbtnHideToTray";
            this.rbtnHideToTray.Size = new System.Drawing.Size(173, 20);
            this.rbtnHideToTray.TabIndex = 2;
            this.rbtnHideToTray.TabStop = true;
            this.rbtnHideToTray.Text = "Hide to the notification area";
            this.rbtnHideToTray.UseVisualStyleBackColor = true;
            this.rbtnHideToTray.Click += new System.EventHandler(this.rbtnHideToTray_Click);
            // 
            // rbtnExit
            // 
            this.rbtnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbtnExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.rbtnExit.Location = new System.Drawing.Point(200, 158);
            this.rbtnExit.Name = "rbtnExit";
            this.rbtnExit.Size = new System.Drawing.Size(118, 20);
            this.rbtnExit.TabIndex = 3;
            this.rbtnExit.TabStop = true;
            this.rbtnExit.Text = "Exit the program";
            this.rbtnExit.UseVisualStyleBackColor = true;
            this.rbtnExit.Click += new System.EventHandler(this.rbtnExit_Click);
            // 
            // txtDownloadDir
            // 
            this.txtDownloadDir.BackColor = System.Drawing.Color.White;
            this.txtDownloadDir.Location = new System.Drawing.Point(200, 252);
            this.txtDownloadDir.Name = "txtDownloadDir";
            this.txtDownloadDir.Size = new System.Drawing.Size(352, 36);
            this.txtDownloadDir.TabIndex = 4;
            // 
            // lblDownDir
            // 
            this.lblDownDir.AutoSize = true;
            this.lblDownDir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblDownDir.Location = new System.Drawing.Point(40, 264);
            this.lblDownDir.Name = "lblDownDir";
            this.lblDownDir.Size = new System.Drawing.Size(112, 15);
            this.lblDownDir.TabIndex = 5;
            this.lblDownDir.Text = "Donwload directory";
            // 
            // chkOpenOneKey
            // 
            this.chkOpenOneKey.BackColor = System.Drawing.Color.Transparent;
            this.chkOpenOneKey.Checked = false;
            this.chkOpenOneKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkOpenOneKey.Font = new System.Drawing.Font("Arial", 9F);
            this.chkOpenOneKey.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.chkOpenOneKey.Location = new System.Drawing.Point(200, 334);
            this.chkOpenOneKey.Name = "chkOpenOneKey";
            this.chkOpenOneKey.Size = new System.Drawing.Size(258, 28);
            this.chkOpenOneKey.TabIndex = 6;
            this.chkOpenOneKey.TextStr = "Open a key to install, upgrad function";
            this.chkOpenOneKey.TooltipText = "";
            this.chkOpenOneKey.UseVisualStyleBackColor = false;
            // 
            // btnSelectDownDir
            // 
            this.btnSelectDownDir.Bordered = true;
            this.btnSelectDownDir.ImageDown = null;
            this.btnSelectDownDir.ImageHover = null;
            this.btnSelectDownDir.ImageNormal = null;
            this.btnSelectDownDir.ImageSize = new System.Drawing.Size(22, 22);
            this.btnSelectDownDir.Location = new System.Drawing.Point(551, 252);
            this.btnSelectDownDir.Name = "btnSelectDownDir";
            this.btnSelectDownDir.Size = new System.Drawing.Size(42, 36);
            this.btnSelectDownDir.SolidBack = true;
            this.btnSelectDownDir.TabIndex = 7;
            this.btnSelectDownDir.Click += new System.EventHandler(this.btnSelectDownDir_Click);
            // 
            // btnOpenDownDir
            // 
            this.btnOpenDownDir.Bordered = true;
            this.btnOpenDownDir.ImageDown = null;
            this.btnOpenDownDir.ImageHover = null;
            this.btnOpenDownDir.ImageNormal = null;
            this.btnOpenDownDir.Location = new System.Drawing.Point(603, 252);
            this.btnOpenDownDir.Name = "btnOpenDownDir";
            this.btnOpenDownDir.Size = new System.Drawing.Size(42, 36);
            this.btnOpenDownDir.SolidBack = true;
            this.btnOpenDownDir.TabIndex = 8;
            this.btnOpenDownDir.Click += new System.EventHandler(this.btnOpenDownDir_Click);
            // 
            // lblInstall
            // 
            this.lblInstall.AutoSize = true;
            this.lblInstall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblInstall.Location = new System.Drawing.Point(40, 342);
            this.lblInstall.Name = "lblInstall";
            this.lblInstall.Size = new System.Drawing.Size(105, 15);
            this.lblInstall.TabIndex = 9;
            this.lblInstall.Text = "Install and update";
            // 
            // lblInstallDir
            // 
            this.lblInstallDir.AutoSize = true;
            this.lblInstallDir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblInstallDir.Location = new System.Drawing.Point(200, 382);
            this.lblInstallDir.Name = "lblInstallDir";
            this.lblInstallDir.Size = new System.Drawing.Size(167, 15);
            this.lblInstallDir.TabIndex = 10;
            this.lblInstallDir.Text = "Software installation direcotry";
            // 
            // btnOpenInstallDir
            // 
            this.btnOpenInstallDir.Bordered = true;
            this.btnOpenInstallDir.ImageDown = null;
            this.btnOpenInstallDir.ImageHover = null;
            this.btnOpenInstallDir.ImageNormal = null;
            this.btnOpenInstallDir.Location = new System.Drawing.Point(603, 404);
            this.btnOpenInstallDir.Name = "btnOpenInstallDir";
            this.btnOpenInstallDir.Size = new System.Drawing.Size(42, 36);
            this.btnOpenInstallDir.SolidBack = true;
            this.btnOpenInstallDir.TabIndex = 13;
            this.btnOpenInstallDir.Click += new System.EventHandler(this.btnOpenInstallDir_Click);
            // 
            // btnSelectInstallDir
            // 
            this.btnSelectInstallDir.Bordered = true;
            this.btnSelectInstallDir.ImageDown = null;
            this.btnSelectInstallDir.ImageHover = null;
            this.btnSelectInstallDir.ImageNormal = null;
            this.btnSelectInstallDir.ImageSize = new System.Drawing.Size(22, 22);
            this.btnSelectInstallDir.Location = new System.Drawing.Point(551, 404);
            this.btnSelectInstallDir.Name = "btnSelectInstallDir";
            this.btnSelectInstallDir.Size = new System.Drawing.Size(42, 36);
            this.btnSelectInstallDir.SolidBack = true;
            this.btnSelectInstallDir.TabIndex = 12;
            this.btnSelectInstallDir.Click += new System.EventHandler(this.btnSelectInstallDir_Click);
            // 
            // txtInstallDir
            // 
            this.txtInstallDir.BackColor = System.Drawing.Color.White;
            this.txtInstallDir.Location = new System.Drawing.Point(200, 404);
            this.txtInstallDir.Name = "txtInstallDir";
            this.txtInstallDir.Size = new System.Drawing.Size(352, 36);
            this.txtInstallDir.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.AutoWidth = false;
            this.btnOK.ColorStyle = Zenvitor.Unlimited.Controls.RoundButton.ColorStyles.Blue;
            this.btnOK.CustomText = "OK";
            this.btnOK.Font = new System.Drawing.Font("Arial", 9F);
            this.btnOK.Location = new System.Drawing.Point(447, 484);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(102, 36);
            this.btnOK.TabIndex = 14;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoWidth = false;
            this.btnCancel.CustomText = "Cancel";
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F);
            this.btnCancel.Location = new System.Drawing.Point(559, 484);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 36);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoStart.Checked = false;
            this.chkAutoStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkAutoStart.Font = new System.Drawing.Font("Arial", 9F);
            this.chkAutoStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.chkAutoStart.Location = new System.Drawing.Point(200, 192);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(258, 28);
            this.chkAutoStart.TabIndex = 16;
            this.chkAutoStart.TextStr = "Open a key to install, upgrad function";
            this.chkAutoStart.TooltipText = "";
            this.chkAutoStart.UseVisualStyleBackColor = false;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(700, 560);
            this.Controls.Add(this.chkAutoStart);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnOpenInstallDir);
            this.Controls.Add(this.btnSelectInstallDir);
            this.Controls.Add(this.txtInstallDir);
            this.Controls.Add(this.lblInstallDir);
            this.Controls.Add(this.lblInstall);
            this.Controls.Add(this.btnOpenDownDir);
            this.Controls.Add(this.btnSelectDownDir);
            this.Controls.Add(this.chkOpenOneKey);
            this.Controls.Add(this.lblDownDir);
            this.Controls.Add(this.txtDownloadDir);
            this.Controls.Add(this.rbtnExit);
            this.Controls.Add(this.rbtnHideToTray);
            this.Controls.Add(this.lblCloseMain);
            this.Controls.Add(this.lblMainInterface);
            this.Name = "SettingsForm";
            this.ShowHeader = true;
            this.ShowLogo = true;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.TitleLeftSpacing = 44;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
