/*
 * Wraps one TextBox so that its colours, position and text follow the outer control, which draws
 * the frame around it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.Unlimited.Controls
{
    /// <summary>
    /// A borderless text box inside a one-pixel frame; Text is the text box's text.
    /// </summary>
    public class RectTextBox : UserControl
    {
        /// <summary>
        /// Borderless, so the only visible border is the one OnPaint draws.
        /// </summary>
        readonly TextBox textBox = new TextBox { BorderStyle = BorderStyle.None };

        public RectTextBox()
        {
            Controls.Add(textBox);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            textBox.BackColor = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            textBox.ForeColor = ForeColor;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int margin = DpiHelper.GetScaledValue(10, ScaleXY.X);
            // Runs on each layout pass, keeping the inner box vertically centred with a scaled
            // 10-pixel margin on each side. At 144 DPI the margin is 15, so a 200-wide control
            // gets a 170-wide box.
            textBox.SetBounds(margin, (Height - textBox.Height) / 2, Width - margin * 2, textBox.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(Color.FromArgb(221, 221, 221)))
            {
                // Width - 1 and Height - 1 keep the pen's right and bottom lines inside the
                // control.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
