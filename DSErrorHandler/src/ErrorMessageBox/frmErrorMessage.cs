/*
 * Shows an exception in a small modal dialog: a read-only, scrollable text box holds the
 * exception's message, a blank line and then its full ToString text, including the stack trace.
 * The box is anchored on all four sides and the OK button to the bottom right, so both follow the
 * form when it is resized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSErrorHandler.ErrorMessageBox
{
    /// <summary>
    /// The small dialog that shows an error's message and stack trace.
    /// </summary>
    public class frmErrorMessage : Form
    {
        public frmErrorMessage(Exception ex)
        {
            Text = "Error";
            ClientSize = new Size(480, 260);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;

            TextBox txtDetails = new TextBox();
            txtDetails.Multiline = true;
            txtDetails.ReadOnly = true;
            txtDetails.ScrollBars = ScrollBars.Both;
            txtDetails.SetBounds(12, 12, 456, 200);
            txtDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // ex is read with no null check; ErrorHandler.HandleError returns before building this
            // form when its exception is null.
            txtDetails.Text = ex.Message + Environment.NewLine + Environment.NewLine + ex.ToString();

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(393, 224, 75, 24);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;

            Controls.Add(txtDetails);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            // Enter and Esc both press OK, and its DialogResult closes the dialog with
            // DialogResult.OK.
            CancelButton = btnOK;
        }
    }
}
