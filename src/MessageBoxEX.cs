/*
 * Builds a modal dialog at run time: a wrapping label with the text and, below it, one auto-sized
 * button per result of the chosen MessageBoxButtons value. ShowOBDERENTool creates the form, shows
 * it over the owner and returns the DialogResult of the button that closed it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBDERENTool
{
    /// <summary>
    /// A modal message box whose buttons carry the texts the caller gives, in the order of the
    /// MessageBoxButtons value; a button without a text keeps its English name.
    /// </summary>
    public class MessageBoxEX : Form
    {
        /// <summary>
        /// Rows follow the numeric order of MessageBoxButtons, from OK at 0 to RetryCancel at 5,
        /// because the constructor indexes by (int)buttons. Only those six values have a row.
        /// </summary>
        private static readonly DialogResult[][] m_results =
        {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel },
        };

        private MessageBoxEX(string text, string caption, MessageBoxButtons buttons, string[] buttonTexts)
        {
            this.Text = caption;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Padding = new Padding(12);

            Label label = new Label();
            label.Name = "label_text";
            label.Text = text;
            label.AutoSize = true;
            // A width of 600 with height 0 makes long text wrap and grow downward.
            label.MaximumSize = new Size(600, 0);
            label.Location = new Point(12, 12);
            this.Controls.Add(label);

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.AutoSize = true;
            // The button row starts 24 pixels below the label's wrapped height, e.g. at y=54 for a
            // 30-pixel label.
            panel.Location = new Point(12, label.PreferredSize.Height + 24);
            DialogResult[] results = m_results[(int)buttons];
            for (int i = 0; i < results.Length; i++)
            {
                Button button = new Button();
                button.Name = "button_" + results[i].ToString();
                // A missing or short buttonTexts falls back to the enum name, so OKCancel with {
                // "OK" } shows "OK" and "Cancel".
                button.Text = (buttonTexts != null && i < buttonTexts.Length) ? buttonTexts[i] : results[i].ToString();
                button.DialogResult = results[i];
                button.AutoSize = true;
                panel.Controls.Add(button);
                if (i == 0)
                {
                    this.AcceptButton = button;
                }
                // CancelButton is reassigned on every pass, so Escape picks the last button and
                // Enter the first; with one button both are the same.
                this.CancelButton = button;
            }
            this.Controls.Add(panel);
        }

        public static DialogResult ShowOBDERENTool(IWin32Window owner, string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, params string[] buttonTexts)
        {
            // The using block disposes the form once ShowDialog returns.
            using (MessageBoxEX box = new MessageBoxEX(text, caption, buttons, buttonTexts))
            {
                return box.ShowDialog(owner);
            }
        }
    }
}
