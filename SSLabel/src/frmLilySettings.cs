/*
 * Shows a fixed dialog whose three text boxes start with the Utility's LilyUrl, LilyUid and
 * LilyPwd. OK copies the edited text back into that same Utility object and sets DialogResult.OK,
 * while Cancel leaves the object unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SSLabel
{
    /// <summary>
    /// Manage Website sign-in: website URL, user id and password. OK writes them into the Utility;
    /// the caller saves them.
    /// </summary>
    public class frmLilySettings : Form
    {
        private Utility _clsUtil;
        private TextBox txtUrl;
        private TextBox txtUid;
        private TextBox txtPwd;

        public frmLilySettings(Utility util)
        {
            _clsUtil = util;
            txtUrl = AddField("Website URL:", 12, util.LilyUrl);
            txtUid = AddField("User ID:", 40, util.LilyUid);
            txtPwd = AddField("Password:", 68, util.LilyPwd);
            // Only the display is masked; the Text property still holds the plain password that OK
            // writes back.
            txtPwd.PasswordChar = '*';

            Button cmdOK = new Button() { Text = "OK", Location = new Point(196, 100) };
            cmdOK.Click += new EventHandler(cmdOK_Click);
            Button cmdCancel = new Button() { Text = "Cancel", Location = new Point(277, 100), DialogResult = DialogResult.Cancel };
            this.Controls.Add(cmdOK);
            this.Controls.Add(cmdCancel);
            // With AcceptButton set, pressing Enter in any box runs cmdOK_Click just as a click
            // does.
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
            this.BackColor = Color.Silver;
            this.ClientSize = new Size(360, 134);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Manage Website Settings";
        }

        /// <summary>
        /// The caption sits 3 pixels lower than its box so the texts line up; rows start at 12, 40
        /// and 68, 28 pixels apart, above the buttons at 100.
        /// </summary>
        private TextBox AddField(string caption, int top, string value)
        {
            this.Controls.Add(new Label() { Text = caption, Location = new Point(8, top + 3), AutoSize = true });
            TextBox box = new TextBox() { Location = new Point(96, top), Width = 256, Text = value };
            this.Controls.Add(box);
            return box;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            _clsUtil.LilyUrl = txtUrl.Text.Trim();
            _clsUtil.LilyUid = txtUid.Text.Trim();
            // Unlike the URL and user id, the password is not trimmed, so spaces at either end
            // stay part of it.
            _clsUtil.LilyPwd = txtPwd.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
