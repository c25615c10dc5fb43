/*
 * A user control that wraps a button and shows a link text, a note and an icon through bindings to
 * its own properties. A click on the inner button is logged and passed on through the control's
 * own Click event with the control set as the event source. IsCheck reads and writes the inner
 * button's checked state directly.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using GarvoLio.Logging;

namespace GarvoLio
{
	public partial class CommandLinkWPF : UserControl, INotifyPropertyChanged
	{
		public CommandLinkWPF()
		{
			// Set before InitializeComponent so the XAML bindings resolve against this control's
			// Link, Note and Icon properties rather than an inherited data context.
			this.DataContext = this;

			InitializeComponent();
			button.Click += new RoutedEventHandler(button_Click);
		}

		void button_Click( object sender, RoutedEventArgs e )
		{
			Logger.Log.Debug( "button clicked." );
			// Click needs routed event from control, not regular button 2.
			e.Source = this;
			if (Click != null) {
				Click(sender, e); // bubble it up.
			}
		}


		RoutedUICommand command;
		/// <summary>
		/// A plain stored value; setting it raises no PropertyChanged and is not wired to the inner
		/// button here.
		/// </summary>
		public RoutedUICommand Command {
			get { return command; }
			set { command = value; }
		}

		public event RoutedEventHandler Click;

		string link;

		public string Link
		{
			get { return link; }
			set {
				link = value;
				if ( PropertyChanged != null ) {
					PropertyChanged( this, new PropertyChangedEventArgs( "Link" ) );
				}
			}
		}

		string note;

		public string Note
		{
			get { return note; }
			set {
				note = value;
				if ( PropertyChanged != null ) {
					PropertyChanged( this, new PropertyChangedEventArgs( "Note" ) );
				}
			}
		}

		ImageSource icon;

		public ImageSource Icon
		{
			get { return icon; }
			set {
				icon = value;
				if ( PropertyChanged != null ) {
					PropertyChanged( this, new PropertyChangedEventArgs( "Icon" ) );
				}
			}
		}

		/// <summary>
		/// No backing field: the value lives only on the inner button, so it raises no
		/// PropertyChanged for IsCheck.
		/// </summary>
		public bool? IsCheck
		{
			get { return button.IsChecked; }
			set { button.IsChecked = value; }
		}


		public event PropertyChangedEventHandler PropertyChanged;

	}
}
