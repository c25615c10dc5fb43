using System;
using System.Windows.Forms;

namespace ImageInserter
{
    /// <summary>
    /// Edits the caption inserted with a custom picture. Closing the window counts as Cancel.
    /// </summary>
    public partial class frmCaption : Form
    {
        public frmCaption()
        {
            InitializeComponent();
        }

        public string CaptionText
        {
            get { return txtCaption.Text; }
            set { txtCaption.Text = value; }
        }

        public bool Canceled
        {
            get { return this.DialogResult != DialogResult.OK; }
        }
    }
}
