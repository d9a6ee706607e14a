/*
 * Shows a modal message dialog for the OK, OKCancel and YesNo button sets, and hands any other
 * button set to the standard MessageBox. The static Show overloads build the private form, whose
 * constructor fills in the text, the button captions and the icon. They then center the form on
 * the owner or on the screen and run ShowDialog. The overload with the checkbox sets ShowChecker
 * after construction, and OnLoad reads it. The button handlers record the checkbox state in
 * CheckerResult, which is copied to the ref argument only on OK or Yes.
 */
using Zenvitor.CommUtilities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited {
	public class MessageBoxForm : PopupFrameForm {

		private System.ComponentModel.IContainer components;

		private Panel pnlButtons;
		private Controls.RoundButton btnCancel;
		private Controls.RoundButton btnOk;
		private Controls.CustomCheckBox chkChecker;
		private Label lblMessage;
		private PictureBox picIcon;

		public static DialogResult Show(
			Form owner,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			if (buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel || buttons == MessageBoxButtons.YesNo)
			{
				using (MessageBoxForm msgForm = new MessageBoxForm(text, caption, buttons, icon))
				{
					// The form centers on the owner only when the owner exists, is visible and is
					// not minimized. A null owner gives CenterScreen.
					if (owner != null && owner.Visible && owner.WindowState != FormWindowState.Minimized)
						msgForm.StartPosition = FormStartPosition.CenterParent;
					else
						msgForm.StartPosition = FormStartPosition.CenterScreen;

					return msgForm.ShowDialog(owner);
				}
			}

			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		public static DialogResult Show(
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			return Show(null, text, caption, buttons, icon);
		}

		public static DialogResult Show(
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			bool showChecker,
			ref bool checkerRet,
			string checkerText)
		{
			return Show(null, text, caption, buttons, icon, showChecker, ref checkerRet, checkerText);
		}

		public static DialogResult Show(
			Form owner,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			bool showChecker,
			ref bool checkerRet,
			string checkerText = "")
		{
			if (buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel || buttons == MessageBoxButtons.YesNo)
			{
				using (MessageBoxForm msgForm = new MessageBoxForm(text, caption, buttons, icon))
				{
					msgForm.ShowChecker = showChecker;
					// A null or empty checkerText falls back to the localized "DontShowAgain"
					// string.
					msgForm.chkChecker.TextStr = (String.IsNullOrEmpty(checkerText) ? Lang.Get("DontShowAgain") : checkerText);

					if (owner != null && owner.Visible && owner.WindowState != FormWindowState.Minimized)
						msgForm.StartPosition = FormStartPosition.CenterParent;
					else
						msgForm.StartPosition = FormStartPosition.CenterScreen;

					DialogResult dlgRet = msgForm.ShowDialog(owner);

					// On Cancel, No or closing the window, checkerRet keeps the value the caller
					// passed in.
					if (dlgRet == DialogResult.OK || dlgRet == DialogResult.Yes)
					{
						checkerRet = msgForm.CheckerResult;
					}

					return dlgRet;
				}
			}

			// The standard MessageBox has no checkbox, so the result is forced to false.
			checkerRet = false;

			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		/// <summary>
		/// Kept so the click handlers can map the two buttons to Yes/No or to OK/Cancel.
		/// </summary>
		private MessageBoxButtons showingButtons = MessageBoxButtons.OKCancel;

		private Size defaultLabelSize = Size.Empty;
		private StringFormat CustomTextFormat = new StringFormat(StringFormatFlags.NoClip);

		public bool ShowChecker { get; set; }
		public bool CheckerResult { get; private set; }

		private MessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			InitializeComponent();
			this.Text = caption;
            Font = Fonts.Font12;

			lblMessage.Font = Fonts.Font16;
			lblMessage.BackColor = Color.Transparent;

			showingButtons = buttons;
			defaultLabelSize = lblMessage.Size;
			ShowChecker = false;
			CheckerResult = false;

			ShowText(text);
			ShowButtons(buttons);
			ShowTheIcon(icon);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Visibility is applied here rather than in the constructor because Show sets
			// ShowChecker after the form is built.
			chkChecker.Visible = ShowChecker;

			if (chkChecker.Visible)
			{
				// Centers the checkbox vertically in the button panel. A 60-pixel panel and a
				// 19-pixel checkbox give Top = 41 / 2 = 20 with integer division.
				chkChecker.Top = (pnlButtons.Height - chkChecker.Height) / 2;
			}
		}

		private void ShowText(string text)
		{
			lblMessage.Text = text;
			OnMessageLabelTextChanged();

			// Lines the checkbox center up with the OK button center: 12 + 36/2 - 19/2 = 21.
			// OnLoad replaces this when the checkbox is shown.
			chkChecker.Top = btnOk.Top + btnOk.Height / 2 - chkChecker.Height / 2;
		}

		private void ShowButtons(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					btnOk.CustomText = Lang.Get("OK");
					btnCancel.CustomText = Lang.Get("Cancel");
					break;
				case MessageBoxButtons.YesNo:
					btnOk.CustomText = Lang.Get("Yes");
					btnCancel.CustomText = Lang.Get("No");
					break;
				// Covers OK and any other set: only the OK button stays, moved into the Cancel
				// button's right-hand slot.
				default:
					btnOk.CustomText = Lang.Get("OK");
					btnOk.Left = btnCancel.Left;
					btnCancel.Visible = false;
					break;
			}
		}

		private void ShowTheIcon(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Hand:
					picIcon.Image = ResMgr.Table.MessageBoxError;
					break;
				case MessageBoxIcon.Question:
					picIcon.Image = ResMgr.Table.MessageBoxQuestion;
					break;
				case MessageBoxIcon.Exclamation:
					picIcon.Image = ResMgr.Table.MessageBoxWarn;
					break;
				case MessageBoxIcon.Asterisk:
					picIcon.Image = ResMgr.Table.MessageBoxInfo;
					break;
				// None and any unlisted icon value hide the picture box rather than leave it
				// empty.
				default:
					picIcon.Visible = false;
					break;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// A hidden checkbox always yields false, even if it is checked.
			CheckerResult = (chkChecker.Visible && chkChecker.Checked);

			if (showingButtons == MessageBoxButtons.YesNo || showingButtons == MessageBoxButtons.YesNoCancel)
				DialogResult = DialogResult.Yes;
			else
				DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			CheckerResult = (chkChecker.Visible && chkChecker.Checked);

			if (showingButtons == MessageBoxButtons.YesNo || showingButtons == MessageBoxButtons.YesNoCancel)
				DialogResult = DialogResult.No;
			else
				DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Measures the wrapped text at the label's current width and adds two font line heights as
		/// spacing. It then grows the form if the label would run into the button panel. For
		/// example, a measured height of 40 with a font height of 21 gives a label height of 82.
		/// From Top 91 the bottom is 173, and 173 + 4 &gt; 172 (the panel top), so the form height
		/// becomes 177 + 60 = 237.
		/// </summary>
		private void OnMessageLabelTextChanged()
		{
			this.SuspendLayout();

			using (Graphics g = lblMessage.CreateGraphics())
			{
				Size labelSize = g.MeasureString(lblMessage.Text, lblMessage.Font, lblMessage.Width, CustomTextFormat).ToSize();
				lblMessage.Height = labelSize.Height + (lblMessage.Font.Height * 2);
			}

			// A 4-pixel gap, scaled for DPI on the vertical axis.
			int adjustValue = DpiHelper.GetScaledValue(4, ScaleXY.Y);

			if (lblMessage.Bottom + adjustValue > this.pnlButtons.Top)
			{
				this.Height = lblMessage.Bottom + adjustValue + pnlButtons.Height;
			}

			this.ResumeLayout();
		}

		/// <summary>
		/// Releases the designer container before the base form's own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.chkChecker = new Zenvitor.Unlimited.Controls.CustomCheckBox();
			this.btnCancel = new Zenvitor.Unlimited.Controls.RoundButton();
			this.btnOk = new Zenvitor.Unlimited.Controls.RoundButton();
			this.lblMessage = new System.Windows.Forms.Label();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
			this.pnlButtons.Controls.Add(this.chkChecker);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnOk);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 172);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(560, 60);
			this.pnlButtons.TabIndex = 4;
			// 
			// chkChecker
			// 
			this.chkChecker.AutoSize = true;
			this.chkChecker.BackColor = System.Drawing.Color.Transparent;
			this.chkChecker.Checked = false;
			this.chkChecker.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.chkChecker.Location = new System.Drawing.Point(14, 21);
			this.chkChecker.Name = "chkChecker";
			this.chkChecker.Size = new System.Drawing.Size(154, 19);
			this.chkChecker.TabIndex = 8;
			this.chkChecker.TextStr = "Don\'t show this again";
			this.chkChecker.TooltipText = "";
			this.chkChecker.UseVisualStyleBackColor = false;
			this.chkChecker.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.AutoSize = true;
			this.btnCancel.AutoWidth = false;
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.CustomText = "";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Arial", 9F);
			this.btnCancel.Location = new System.Drawing.Point(422, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(124, 36);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnOk.AutoSize = true;
			this.btnOk.AutoWidth = false;
			this.btnOk.BackColor = System.Drawing.Color.Transparent;
			this.btnOk.CustomText = "";
			this.btnOk.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
			this.btnOk.Location = new System.Drawing.Point(286, 12);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(124, 36);
			this.btnOk.TabIndex = 6;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.BackColor = System.Drawing.Color.Silver;
			this.lblMessage.Location = new System.Drawing.Point(56, 91);
			this.lblMessage.MaximumSize = new System.Drawing.Size(448, 10000);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(448, 64);
			this.lblMessage.TabIndex = 7;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// picIcon
			// 
			this.picIcon.Location = new System.Drawing.Point(266, 27);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(33, 33);
			this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picIcon.TabIndex = 6;
			this.picIcon.TabStop = false;
			// 
			// MessageBoxForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(560, 232);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.pnlButtons);
			this.Name = "MessageBoxForm";
			this.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MessageBoxForm";
			this.Controls.SetChildIndex(this.pnlButtons, 0);
			this.Controls.SetChildIndex(this.picIcon, 0);
			this.Controls.SetChildIndex(this.lblMessage, 0);
			this.pnlButtons.ResumeLayout(false);
			this.pnlButtons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
