/*
 * Lets the user add and remove entries of the size list of the plant list set as DataContext.
 * After each change the list box is rewritten from that collection, and PlantListChanged is then
 * raised, so listeners see the final state.
 */
using System;
using System.Windows;
using GarvoLio.Logging;

namespace GarvoLio
{
    /// <summary>
    /// Edits the size catalogue of the plant list in DataContext. The Editor fills lstSizes before
    /// the window is shown and saves the list on PlantListChanged.
    /// </summary>
    public partial class Settings : Window, IPlantListChanger
    {
        public Settings()
        {
            InitializeComponent();
        }

        public event EventHandler<EventArgs> PlantListChanged;

        private PlantList List
        {
            get { return DataContext as PlantList; }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            string size = txtSize.Text.Trim();
            // Empty or whitespace-only input adds nothing. No duplicate check is made, so the same
            // text can be added twice.
            if (size.Length == 0) return;

            Logger.Log.DebugFormat("btnAdd clicked: adding size '{0}'.", size);
            List.Sizes.Add(new PlantSize { Size = size });
            txtSize.Text = string.Empty;
            OnSizesChanged();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            var size = lstSizes.SelectedItem as PlantSize;
            // With nothing selected the click changes nothing.
            if (size == null) return;

            Logger.Log.DebugFormat("btnRemove clicked: removing size '{0}'.", size);
            List.Sizes.Remove(size);
            OnSizesChanged();
        }

        private void OnSizesChanged()
        {
            // lstSizes is filled item by item rather than bound, so it is rebuilt from List.Sizes
            // after every change.
            lstSizes.Items.Clear();
            foreach (var size in List.Sizes)
            {
                lstSizes.Items.Add(size);
            }

            EventHandler<EventArgs> handler = PlantListChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
