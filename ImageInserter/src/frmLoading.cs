/*
 * Builds a fixed tool window in code that shows one centered label. It has no logic to close
 * itself, so the caller closes it when loading ends.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ImageInserter
{
    /// <summary>
    /// Shown while the plant list loads on the UI thread.
    /// </summary>
    public class frmLoading : Form
    {
        public frmLoading()
        {
            Label lblLoading = new Label();
            // Fill docking together with MiddleCenter alignment keeps the text centered over the
            // whole client area.
            lblLoading.Dock = DockStyle.Fill;
            lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            lblLoading.Text = "Loading plant list...";
            this.Controls.Add(lblLoading);
            this.ClientSize = new Size(220, 60);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Please wait";
        }
    }
}
