using System.Windows;
using GarvoLio.Logging;

namespace GarvoLio
{
    /// <summary>
    /// Asks whether to create a new plant list or open an existing one, with the texts of the
    /// Panels OpenOrSave form. Cancel leaves DialogResult false, which the Editor reads as None.
    /// </summary>
    public partial class OpenOrSave : Window
    {
        public OpenOrSave()
        {
            InitializeComponent();
            Action = AcquirePlantList.None;
        }

        public AcquirePlantList Action { get; private set; }

        private void lnkNew_Click(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("lnkNew clicked.");
            Action = AcquirePlantList.New;
            DialogResult = true;
        }

        private void lnkOpen_Click(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("lnkOpen clicked.");
            Action = AcquirePlantList.Open;
            DialogResult = true;
        }
    }
}
