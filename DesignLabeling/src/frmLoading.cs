using System.Drawing;
using System.Windows.Forms;

namespace DesignLabeling
{
    /// <summary>
    /// Small status window shown over the panel while a search or a filter list loads.
    /// Calls nest, so a second Show only changes the text.
    /// </summary>
    internal static class frmLoading
    {
        private static Form _form;
        private static Label _label;

        public static void Show(IWin32Window owner, string message)
        {
            if (_form == null || _form.IsDisposed)
            {
                _form = new Form();
                _label = new Label();
                _label.Dock = DockStyle.Fill;
                _label.TextAlign = ContentAlignment.MiddleCenter;
                _form.Controls.Add(_label);
                _form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                _form.ControlBox = false;
                _form.ShowInTaskbar = false;
                _form.StartPosition = FormStartPosition.CenterParent;
                _form.ClientSize = new Size(260, 50);
                _form.Text = "Loading";
            }
            _label.Text = message;
            if (!_form.Visible)
            {
                _form.Show(owner);
            }
            _form.Refresh();
        }

        public static void HideForm()
        {
            if (_form != null && !_form.IsDisposed)
            {
                _form.Hide();
            }
        }
    }
}
