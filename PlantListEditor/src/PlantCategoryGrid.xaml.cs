/*
 * Shows a check box for each category of the collection set as DataContext, bound to that
 * category's name and value. A change of DataContext clears the grid and rebuilds the boxes. The
 * boxes fill the grid's defined rows top to bottom before moving one column right.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GarvoLio.Logging;

namespace GarvoLio
{
	/// <summary>
	/// Interaction logic for PlantCategoryGrid.xaml: one CheckBox per category of the
	/// PlantCategoryCollection in DataContext, laid out as FoliageColorGrid lays out colours.
	/// </summary>
	public partial class PlantCategoryGrid : UserControl
	{
        /// <summary>
        /// Null when DataContext is not a PlantCategoryCollection, in which case AddCategories
        /// builds no boxes.
        /// </summary>
        public PlantCategoryCollection Categories
        {
            get { return DataContext as PlantCategoryCollection; }
        }

        public PlantCategoryGrid()
		{
			this.InitializeComponent();

            this.DataContextChanged += PlantCategoryGrid_DataContextChanged;
		}

        void PlantCategoryGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Logger.Log.Debug("DataContext changed: clearing grid children & adding plant categories.");
            // Cleared first so boxes of the previous collection do not stay alongside the new
            // ones.
            grid.Children.Clear();
            AddCategories();
        }

        private void AddCategories()
        {
            if (Categories == null) return;

            Logger.Log.Debug("Adding plant categories.");
            int x = 0;
            int y = 0;
            foreach (var category in Categories)
            {
                var chk = MakeCheckbox(category);
                Grid.SetColumn(chk, x);
                Grid.SetRow(chk, y);
                grid.Children.Add(chk);

                // Fills column by column, as FoliageColorGrid does.
                y++;
                // With three rows, categories 0 to 2 land in column 0 and category 3 goes to row 0
                // of column 1.
                if (y == grid.RowDefinitions.Count)
                {
                    y = 0;
                    x++;
                }
            }
        }

        private CheckBox MakeCheckbox(PlantCategory category)
        {
            CheckBox chk = new CheckBox();
            // A missing resource gives null and leaves the default CheckBox style.
            chk.Style = Resources["checkboxStyle"] as Style;
            BindingOperations.SetBinding(chk, CheckBox.ContentProperty, new Binding("Name"));
            // IsChecked binds two-way by default, so ticking the box writes the category's Value.
            BindingOperations.SetBinding(chk, CheckBox.IsCheckedProperty, new Binding("Value"));
            // Both bindings resolve against the category set here, not against the control's
            // DataContext.
            chk.DataContext = category;
            return chk;
        }
	}
}
