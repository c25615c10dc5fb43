namespace GarvoLio
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using GarvoLio.Logging;

    /// <summary>
    /// Interaction logic for SunsetZoneGrid.xaml
    /// </summary>
    public partial class SunsetZoneGrid : UserControl
    {
        public SunsetZoneGrid()
        {
            InitializeComponent();

            // Re-add checkboxes when datacontext is updated
            DataContextChanged += SunsetZoneGrid_DataContextChanged;
        }

        private void SunsetZoneGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Logger.Log.Debug("Sunset Zone datacontext changed. Clearing child controls.");

            // Clearing also removes the "All" checkbox declared in XAML, so it is rebuilt first to
            // keep column 0 for it before the zones fill columns 1 and up.
            grid.Children.Clear();
            AddAllCheckBox();
            AddZones();
        }

        // Gets the Zones from the DataContext
        public SunsetZoneCollection Zones
        {
            // This is null when the DataContext is null or is not a SunsetZoneCollection.
            get { return DataContext as SunsetZoneCollection; }
        }

        //Put the Zones in the window
        /// <summary>
        /// Adds a checkbox for each zone to the grid.
        /// </summary>
        public void AddZones()
        {
            // With no SunsetZoneCollection as DataContext, only the "All" box is shown.
            if (Zones == null) return;

            // Columns are 1-based, since column 0 is occupied by the "All" checkbox
            int col = 1;
            int row = 0;

            Logger.Log.Debug("Adding Sunset zone checkboxes.");

            foreach (SunsetZone zone in Zones)
            {
                var chk = MakeCheckbox(zone);

                // Put it in the selected row and column
                Grid.SetColumn(chk, col);
                Grid.SetRow(chk, row);
                grid.Children.Add(chk);

                // Go to the next row
                row++;

                // If we're at the end of the row 
                // go to the first row of the next column.
                if (row == grid.RowDefinitions.Count)
                {
                    row = 0;
                    col++;
                }
            }
        }

        //Create checkboxes for the Zone datacontext
        /// <summary>
        /// Creates a checkbox bound to the zone's name and value.
        /// </summary>
        /// <param name="zone">Zone parameter.</param>
        /// <returns>CheckBox object.</returns>
        private CheckBox MakeCheckbox(SunsetZone zone)
        {
            // Create a new instance of a checkbox
            var chk = new CheckBox();

            // Style it like an ordinary checkbox from the outside
            chk.Style = Resources["checkboxStyle"] as Style;

            // Establish the binding to the Zone property
            var binding = new Binding("Zone");
            BindingOperations.SetBinding(chk, ContentControl.ContentProperty, binding);

            // Establish the binding to the Value property
            binding = new Binding("Value");
            // IsChecked binds two-way by default, so ticking a zone box writes back to the zone's
            // Value.
            BindingOperations.SetBinding(chk, System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, binding);

            // Put the Zone object in the checkbox's DataContext
            chk.DataContext = zone;

            return chk;
        }

        // Add a "Show All" checkbox to the checkbox area
        /// <summary>
        /// Adds the "All" checkbox to the first column.
        /// </summary>
        private void AddAllCheckBox()
        {
            Logger.Log.Debug("Adding \"Show All\" checkbox.");

            var chk = new CheckBox();
            chk.Name = "chkAll";
            chk.Content = "All";
            chk.Checked += chkAll_Checked;
            chk.Unchecked += chkAll_Unchecked;
            chk.Margin = new Thickness(5);

            Grid.SetColumn(chk, 0);
            Grid.SetRow(chk, 0);
            // Spans every row so the "All" box stands alone in column 0, whatever the row count.
            Grid.SetRowSpan(chk, grid.RowDefinitions.Count);
            grid.Children.Add(chk);
        }
        #region events

        /// <summary>
        /// Checks all sunset zones.
        /// </summary>
        private void chkAll_Checked(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("Checking all Sunset Zones.");

            SetAllValues(true);
        }

        /// <summary>
        /// Unchecks all sunset zones.
        /// </summary>
        private void chkAll_Unchecked(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("Unchecking all Sunset Zones");

            SetAllValues(false);
        }

        // Set all check boxes to the specified value
        /// <summary>
        /// Sets every checkbox and zone to the given value.
        /// </summary>
        /// <param name="value">Value to set the checkbox.</param>
        private void SetAllValues(bool value)
        {
            // Every child is cast to CheckBox, so the grid must hold only checkboxes. This loop
            // also reaches the "All" box; its DataContext is the collection, not a SunsetZone, so
            // no zone is changed for it.
            foreach (CheckBox chk in grid.Children)
            {
                chk.IsChecked = value;

                var zone = chk.DataContext as SunsetZone;
                if (zone != null) zone.Value = value;
            }
        }
        #endregion
    }
}
