/*
 * Shows a collection of foliage colors as a grid of check boxes, one per color, rebuilt whenever
 * the control's DataContext changes. Each check box takes its color as DataContext and binds its
 * label to Name and its checked state to Value, and the boxes fill the grid column by column.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GarvoLio.Logging;

namespace GarvoLio
{
	/// <summary>
	/// Interaction logic for FoliageColorGrid.xaml
	/// </summary>
	public partial class FoliageColorGrid : UserControl
	{
        public FoliageColorCollection Colors
        {
            // Null when the DataContext is missing or of another type; AddColors then builds
            // nothing and the cleared grid stays empty.
            get { return DataContext as FoliageColorCollection; }
        }

        public FoliageColorGrid()
		{
			this.InitializeComponent();

            this.DataContextChanged += FoliageColorGrid_DataContextChanged;
		}

        void FoliageColorGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Logger.Log.Debug("DataContext changed: clearing grid children & adding foliage colors.");
            grid.Children.Clear();
            AddColors();
        }

        private void AddColors()
        {
            if (Colors == null) return;

            Logger.Log.Debug("Adding foliage colors.");
            int x = 0;
            int y = 0;
            foreach(var color in Colors)
            {
                var chk = MakeCheckbox(color);
                Grid.SetColumn(chk, x);
                Grid.SetRow(chk, y);
                grid.Children.Add(chk);

                y++;
                // Wraps to the next column after the last row: with three rows, seven colors land
                // in columns 0,0,0,1,1,1,2 and rows 0,1,2,0,1,2,0.
                if(y == grid.RowDefinitions.Count)
                {
                    y = 0;
                    x++;
                }
            }
        }

        private CheckBox MakeCheckbox(FoliageColor color)
        {
            CheckBox chk = new CheckBox();
            chk.Style = Resources["checkboxStyle"] as Style;

            Binding b = new Binding("Name");
            BindingOperations.SetBinding(chk, CheckBox.ContentProperty, b);

            b = new Binding("Value");
            BindingOperations.SetBinding(chk, CheckBox.IsCheckedProperty, b);

            // The relative paths above then resolve against this single color instead of the
            // collection the box would otherwise inherit.
            chk.DataContext = color;

            return chk;
        }
	}
}
