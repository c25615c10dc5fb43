/*
 * Builds a small fixed-size notice entirely in code, with one message label and one OK button. The
 * window stays above other windows, and it closes itself when OK is clicked or Enter is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesignLabeling
{
    /// <summary>
    /// Modeless notice shown when the label quantity is not a number greater than zero.
    /// </summary>
    public class frmMsgBox : Form
    {
        public frmMsgBox()
        {
            Label lblMessage = new Label();
            Button btnOK = new Button();
            lblMessage.Text = "Please enter a quantity greater than zero.";
            lblMessage.Location = new Point(12, 15);
            lblMessage.Size = new Size(260, 20);
            btnOK.Text = "OK";
            btnOK.Location = new Point(104, 45);
            // This handler is the only thing that closes the form, because the button sets no
            // DialogResult.
            btnOK.Click += delegate { Close(); };
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            // Making OK the AcceptButton lets Enter click it, so Enter also runs the handler
            // above.
            AcceptButton = btnOK;
            ClientSize = new Size(284, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "Design Labeling";
        }
    }
}
