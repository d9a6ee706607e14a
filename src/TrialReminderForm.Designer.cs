using System;
using Zenvitor.CommUtilities;
using Zenvitor.Unlimited.Controls;

namespace Zenvitor.Unlimited
{
    partial class TrialReminderForm
    {
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnEvaluate = new Zenvitor.Unlimited.Controls.RoundButton();
            this.btnPurchase = new Zenvitor.Unlimited.Controls.RoundButton();
            this.btnRegister = new Zenvitor.Unlimited.Controls.RoundButton();
            this.lblBenefitTitle = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lblLimitTitle = new System.Windows.Forms.Label();
            this.lblExpired = new System.Windows.Forms.Label();
            this.picTick3 = new System.Windows.Forms.PictureBox();
            this.picTick2 = new System.Windows.Forms.PictureBox();
            this.picTick1 = new System.Windows.Forms.PictureBox();
            this.lblBenefit3 = new System.Windows.Forms.Label();
            this.lblBenefit2 = new System.Windows.Forms.Label();
            this.lblBenefit1 = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTick3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.btnEvaluate);
            this.pnlBottom.Controls.Add(this.btnPurchase);
            this.pnlBottom.Controls.Add(this.btnRegister);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 456);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(690, 84);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnEvaluate
            // 
            this.btnEvaluate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEvaluate.AutoWidth = false;
            this.btnEvaluate.BackColor = System.Drawing.Color.Transparent;
            this.btnEvaluate.CustomText = "Evaluate";
            this.btnEvaluate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEvaluate.Font = new System.Drawing.Font("Arial", 9F);
            this.btnEvaluate.ForeColor = System.Drawing.Color.White;
            this.btnEvaluate.Location = new System.Drawing.Point(426, 0);
            this.btnEvaluate.Name = "btnEvaluate";
            this.btnEvaluate.Size = new System.Drawing.Size(104, 36);
            this.btnEvaluate.TabIndex = 2;
            this.btnEvaluate.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPurchase
            // 
            this.btnPurchase.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPurchase.AutoWidth = false;
            this.btnPurchase.BackColor = System.Drawing.Color.Transparent;
            this.btnPurchase.ColorStyle = Zenvitor.Unlimited.Controls.RoundButton.ColorStyles.Green;
            this.btnPurchase.CustomText = "Buy now";
            this.btnPurchase.Font = new System.Drawing.Font("Arial", 9F);
            this.btnPurchase.ForeColor = System.Drawing.Color.White;
            this.btnPurchase.Location = new System.Drawing.Point(544, 0);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(104, 36);
            this.btnPurchase.TabIndex = 1;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.AutoWidth = false;
            this.btnRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnRegister.ColorStyle = Zenvitor.Unlimited.Controls.RoundButton.ColorStyles.Blue;
            this.btnRegister.CustomText = "Register";
            this.btnRegister.Font = new System.Drawing.Font("Arial", 9F);
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.Location = new System.Drawing.Point(44, 0);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(104, 36);
            this.btnRegister.TabIndex = 0;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // lblBenefitTitle
            // 
            this.lblBenefitTitle.AutoSize = true;
            this.lblBenefitTitle.ForeColor = System.Drawing.Color.Black;
            this.lblBenefitTitle.Location = new System.Drawing.Point(109, 229);
            this.lblBenefitTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBenefitTitle.Name = "lblBenefitTitle";
            this.lblBenefitTitle.Size = new System.Drawing.Size(173, 15);
            this.lblBenefitTitle.TabIndex = 5;
            this.lblBenefitTitle.Text = "The benifits after registeration:";
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(112, 42);
            this.picIcon.Margin = new System.Windows.Forms.Padding(2);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(54, 54);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.Transparent;
            this.pnlContent.Controls.Add(this.lblLimitTitle);
            this.pnlContent.Controls.Add(this.lblExpired);
            this.pnlContent.Controls.Add(this.picTick3);
            this.pnlContent.Controls.Add(this.picTick2);
            this.pnlContent.Controls.Add(this.picTick1);
            this.pnlContent.Controls.Add(this.lblBenefit3);
            this.pnlContent.Controls.Add(this.lblBenefit2);
            this.pnlContent.Controls.Add(this.lblBenefit1);
            this.pnlContent.Controls.Add(this.lblBenefitTitle);
            this.pnlContent.Controls.Add(this.picIcon);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 48);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(690, 492);
            this.pnlContent.TabIndex = 2;
            this.pnlContent.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlContent_Paint);
            // 
            // lblLimitTitle
            // 
            this.lblLimitTitle.AutoSize = true;
            this.lblLimitTitle.ForeColor = System.Drawing.Color.Black;
            this.lblLimitTitle.Location = new System.Drawing.Point(109, 134);
            this.lblLimitTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLimitTitle.Name = "lblLimitTitle";
            this.lblLimitTitle.Size = new System.Drawing.Size(368, 15);
            this.lblLimitTitle.TabIndex = 25;
            this.lblLimitTitle.Text = "You can continue to evaluate trial version with following limitations:";
            // 
            // lblExpired
            // 
            this.lblExpired.AutoSize = true;
            this.lblExpired.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(58)))));
            this.lblExpired.Location = new System.Drawing.Point(183, 63);
            this.lblExpired.Name = "lblExpired";
            this.lblExpired.Size = new System.Drawing.Size(74, 15);
            this.lblExpired.TabIndex = 18;
            this.lblExpired.Text = "Trial expired";
            // 
            // picTick3
            // 
            this.picTick3.Location = new System.Drawing.Point(112, 337);
            this.picTick3.Margin = new System.Windows.Forms.Padding(2);
            this.picTick3.Name = "picTick3";
            this.picTick3.Size = new System.Drawing.Size(14, 16);
            this.picTick3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick3.TabIndex = 15;
            this.picTick3.TabStop = false;
            // 
            // picTick2
            // 
            this.picTick2.Location = new System.Drawing.Point(112, 303);
            this.picTick2.Margin = new System.Windows.Forms.Padding(2);
            this.picTick2.Name = "picTick2";
            this.picTick2.Size = new System.Drawing.Size(14, 16);
            this.picTick2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick2.TabIndex = 14;
            this.picTick2.TabStop = false;
            // 
            // picTick1
            // 
            this.picTick1.Location = new System.Drawing.Point(112, 269);
            this.picTick1.Margin = new System.Windows.Forms.Padding(2);
            this.picTick1.Name = "picTick1";
            this.picTick1.Size = new System.Drawing.Size(14, 16);
            this.picTick1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick1.TabIndex = 12;
            this.picTick1.TabStop = false;
            // 
            // lblBenefit3
            // 
            this.lblBenefit3.AutoSize = true;
            this.lblBenefit3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblBenefit3.Location = new System.Drawing.Point(144, 335);
            this.lblBenefit3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBenefit3.Name = "lblBenefit3";
            this.lblBenefit3.Size = new System.Drawing.Size(137, 15);
            this.lblBenefit3.TabIndex = 9;
            this.lblBenefit3.Text = "Rapid technical support";
            // 
            // lblBenefit2
            // 
            this.lblBenefit2.AutoSize = true;
            this.lblBenefit2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblBenefit2.Location = new System.Drawing.Point(144, 300);
            this.lblBenefit2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBenefit2.Name = "lblBenefit2";
            this.lblBenefit2.Size = new System.Drawing.Size(80, 15);
            this.lblBenefit2.TabIndex = 8;
            this.lblBenefit2.Text = "Free updates";
            // 
            // lblBenefit1
            // 
            this.lblBenefit1.AutoSize = true;
            this.lblBenefit1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblBenefit1.Location = new System.Drawing.Point(144, 270);
            this.lblBenefit1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBenefit1.Name = "lblBenefit1";
            this.lblBenefit1.Size = new System.Drawing.Size(129, 15);
            this.lblBenefit1.TabIndex = 6;
            this.lblBenefit1.Text = "No function limitations";
            // 
            // TrialReminderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(690, 540);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlContent);
            this.Margin = new System.Windows.Forms.Padding(9);
            this.MaximumSize = new System.Drawing.Size(1920, 1080);
            this.Name = "TrialReminderForm";
            this.Padding = new System.Windows.Forms.Padding(0, 48, 0, 0);
            this.ShowHeader = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTick3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlBottom;
        private RoundButton btnEvaluate;
        private RoundButton btnPurchase;
        private RoundButton btnRegister;
        private System.Windows.Forms.Label lblBenefitTitle;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.PictureBox picTick3;
        private System.Windows.Forms.PictureBox picTick2;
        private System.Windows.Forms.PictureBox picTick1;
        private System.Windows.Forms.Label lblBenefit3;
        private System.Windows.Forms.Label lblBenefit2;
        private System.Windows.Forms.Label lblBenefit1;
        private System.Windows.Forms.Label lblExpired;
        private System.Windows.Forms.Label lblLimitTitle;
        private static readonly System.Drawing.Pen seperatorPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(242, 242, 242));
    }
}
