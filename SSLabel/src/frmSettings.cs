using System;
using System.Drawing;
using System.Windows.Forms;

namespace SSLabel
{
    /// <summary>
    /// The Label Attachments window opened from the settings dialog; nothing reads a value from it.
    /// </summary>
    public class frmSettings : Form
    {
        public frmSettings()
        {
            Button cmdClose = new Button() { Text = "Close", Location = new Point(108, 12) };
            cmdClose.Click += new EventHandler((s, e) => Close());
            this.Controls.Add(cmdClose);
            this.CancelButton = cmdClose;
            this.BackColor = Color.Silver;
            this.ClientSize = new Size(290, 48);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Label Attachments";
        }
    }
}
