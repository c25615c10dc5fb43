/*
 * Window that passes its txtContent text block to Logging.Configure on construction and closes
 * when the close button is clicked.
 */
using System.Windows;

namespace GarvoLio.AmyuniMaintenance
{
    /// <summary>
    /// Interaction logic for PDFTool.xaml
    /// </summary>
    public sealed partial class PDFTool : Window
    {
        public PDFTool()
        {
            InitializeComponent();
            Logging.Configure(this.txtContent);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
