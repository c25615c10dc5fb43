using System;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using GarvoLio.Logging;

namespace GarvoLio
{
    /// <summary>
    /// Adds to the open plant list the plants of another plant list file that it lacks (a plant is
    /// identified by its Id). Nothing is saved here: the Editor shows the new plants and the list
    /// is written at the next save.
    /// </summary>
    public partial class FileImport : Window
    {
        private IPlantRepository _data;

        public FileImport(IPlantRepository data)
        {
            InitializeComponent();
            _data = data;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            string extension = Properties.Settings.Default.PlantListFileExtension;
            var dlg = new OpenFileDialog();
            dlg.Title = "Import Plants";
            dlg.Filter = string.Format("GarvoLio Plant List (*.{0})|*.{0}|All Files (*.*)|*.*", extension);
            bool? result = dlg.ShowDialog(this);
            if (result.HasValue && result.Value)
                txtFile.Text = dlg.FileName;
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            string path = txtFile.Text.Trim();
            if (path.Length == 0) return;

            PlantList other;
            try
            {
                other = PlantListLoader.Load(path);
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Importing '" + path + "' failed.", ex);
                MessageBox.Show(this, string.Format("'{0}' could not be imported: {1}", path, ex.Message), Title);
                return;
            }

            int added = 0;
            foreach (Plant plant in other.Items)
            {
                if (!_data.PlantList.Items.Any(p => p.Id == plant.Id))
                {
                    _data.PlantList.Add(plant);
                    added++;
                }
            }

            Logger.Log.DebugFormat("{0} plants imported from '{1}'.", added, path);
            MessageBox.Show(this, string.Format("{0} plants imported from '{1}'.", added, path), Title);
            DialogResult = true;
        }
    }
}
