/*
 * An editor for one plant's list of sizes, where the plant is taken from the DataContext. Typing a
 * size and pressing the add button appends it. Double-clicking a row or pressing its delete button
 * removes that size. The add button is also triggered from a preview mouse handler on the whole
 * control, and a lone default placeholder size is replaced by the first real one added.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarvoLio.Logging;

namespace GarvoLio
{
	public partial class PlantSizesEditor : UserControl
	{
		/// <summary>
		/// Read once, when the type is first used, so it holds the culture of whichever thread
		/// touches the class first.
		/// </summary>
		static IFormatProvider cc = System.Threading.Thread.CurrentThread.CurrentCulture;

		public PlantSizesEditor()
		{
			InitializeComponent();
			DataContextChanged += new DependencyPropertyChangedEventHandler( PlantSizesEditor_DataContextChanged );
			PreviewMouseDown += new MouseButtonEventHandler(PlantSizesEditor_PreviewMouseDown);
		}

	    /// <summary>
	    /// A press whose point lies strictly inside the add button's bounds is handled here before
	    /// the button sees it; e.g. on an 80x24 button, (10,5) triggers the add, but (0,5) on the
	    /// edge does not. Focus is moved to the button first, and the event is marked handled so
	    /// the button's own Click cannot add the size a second time.
	    /// </summary>
	    void PlantSizesEditor_PreviewMouseDown(object sender, MouseButtonEventArgs e)
	    {
	        var relativeToAddButton = e.GetPosition(btnAddNewSize);
	        if (relativeToAddButton.X > 0 && relativeToAddButton.X < btnAddNewSize.ActualWidth && relativeToAddButton.Y > 0 && relativeToAddButton.Y < btnAddNewSize.ActualHeight)
	        {
	            e.Handled = true;
	            btnAddNewSize.Focus();
	            btnAddNewSize_Click(this, new RoutedEventArgs());
	        }
	    }

	    void PlantSizesEditor_DataContextChanged( object sender, DependencyPropertyChangedEventArgs e )
		{
			Logger.Log.DebugFormat( cc, "Plant Sizes Editor datacontext changed." );
			// Sizes is the suggestion list for the entry box and must be assigned before the
			// DataContext changes for it to be picked up here.
			txtNewSize.ItemsSource = Sizes;
			// If the new DataContext is not a Plant, the size list keeps whatever source it had
			// before.
			if ( Plant != null ) {
				lstSizes.ItemsSource = Plant.Sizes;
			}
		}

		private void lstSizes_MouseDoubleClick( object sender, MouseButtonEventArgs e )
		{
			var o = lstSizes.SelectedItem as PlantSize;
			Logger.Log.DebugFormat( cc, "lstSizes mouse double-clicked: removing size '{0}'.", o );
			if ( o != null && Plant != null ) {
				Plant.Sizes.Remove( o );
			}
		}

		public Plant Plant
		{
			get { return DataContext as Plant; }
		}

		public PlantSizeCollection Sizes { get; set; }

		private void btnAddNewSize_Click( object sender, RoutedEventArgs e )
		{
			if ( txtNewSize.Text.Length > 0 && Plant != null ) {
				Logger.Log.DebugFormat( cc, "btnAddNewSize clicked: adding new Plant Size '{0}'.", txtNewSize.Text );

				// A single row that is the default placeholder (Size "None", Price 0, no Sku) is
				// cleared so the new size replaces it; e.g. adding "5 gal" to [None, 0, ""] leaves
				// only "5 gal", while a placeholder priced 12 is kept beside it.
				bool reloadClear = lstSizes.Items.Count == 1;
				if ( reloadClear ) {
					var first = lstSizes.Items[0] as PlantSize;
					if ( first.Size != "None" ) {
						reloadClear = false;
					}
					else if ( first.Price != 0 ) {
						reloadClear = false;
					}
					else if ( !string.IsNullOrEmpty( first.Sku ) ) {
						reloadClear = false;
					}
				}

				if ( reloadClear ) {
					Plant.Sizes.Clear();
				}

				Plant.Sizes.Add( new PlantSize { Size = txtNewSize.Text } );
				// The box is emptied, its filter reset and focus returned so the next size can be
				// typed at once.
				txtNewSize.Text = string.Empty;
				txtNewSize.ResetFilter();
				txtNewSize.Focus();
			}
		}

		private void btnDeleteSize_Click( object sender, RoutedEventArgs e )
		{
			// Each row's delete button has that row's PlantSize as its DataContext, which
			// identifies the size to remove.
			var o = ( sender as Button ).DataContext as PlantSize;
			Logger.Log.DebugFormat( cc, "btnDeleteSize clicked: removing size '{0}'.", o );
			if ( Plant != null ) {
				Plant.Sizes.Remove( o );
			}
		}

		private void btnDeleteSize_Loaded( object sender, RoutedEventArgs e )
		{
			var b = sender as Button;
			var o = b.DataContext as PlantSize;
			// System sizes cannot be deleted from here; Hidden keeps the button's space, so the
			// rows stay aligned.
			if ( o.IsSystem ) {
				b.Visibility = System.Windows.Visibility.Hidden;
			}
			Logger.Log.DebugFormat( cc, "btnDeleteSize loaded: size '{0}', IsSystem={1}.", o, o.IsSystem );
		}

	}
}
