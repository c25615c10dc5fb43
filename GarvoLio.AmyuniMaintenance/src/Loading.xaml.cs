/*
 * Shows a loading window whose picture box displays an animated image read from an embedded
 * resource.
 */
using System.Windows;
using System.Drawing;
using System.IO;

namespace GarvoLio.AmyuniMaintenance
{
    /// <summary>
    /// Interaction logic for Loading.xaml
    /// </summary>
    public sealed partial class Loading : Window
    {
        public Loading()
        {
            InitializeComponent();

            string resourceName = "GarvoLio.AmyuniMaintenance.Resources.loading.gif";

            Stream stream = this.GetType().Assembly.GetManifestResourceStream(resourceName);
            // Bitmap is built straight from the resource stream; Zoom then scales the image to fit
            // the box, which is set to 250 wide.
            Bitmap loadingImageFromRes = new Bitmap(stream);

            this.pbLoading.Image = loadingImageFromRes;
            this.pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;

            this.pbLoading.Width = 250;
        }
    }
}
