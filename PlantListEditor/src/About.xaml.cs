using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using GarvoLio.Logging;

namespace GarvoLio
{
	/// <summary>
	/// Interaction logic for About.xaml
	/// </summary>
	public partial class About
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="About"/> class.
		/// </summary>
		public About()
		{
			InitializeComponent();
			// Must run after InitializeComponent, since the radio buttons exist only then. Setting
			// IsChecked raises Checked, so opening the window re-applies the current level through
			// the matching handler.
			SelectCurrentLogMode();
		}

		/// <summary>
		/// Selects the current log mode.
		/// </summary>
		private void SelectCurrentLogMode()
		{
			Logger.Log.Debug("Determining current logging level:");
			// Only the exact names "OFF" and "ALL" are matched; any other value, including null,
			// selects "Errors only".
			switch (Logger.CurrentLoggerName)
			{
				case "OFF":
					Logger.Log.Debug("\tlogging is off.");
					rdoOff.IsChecked = true;
					break;
				case "ALL":
					Logger.Log.Debug("\tlogging all messages.");
					rdoAll.IsChecked = true;
					break;
				default:
					Logger.Log.Debug("\tlogging errors only.");
					rdoErrors.IsChecked = true;
					break;
			}
		}

		/// <summary>
		/// Handles the Loaded event of the Window control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			Logger.Log.Debug("About window loaded: Populating Assembly information.");

			Assembly asm = Assembly.GetExecutingAssembly();
			FileVersionInfo info = FileVersionInfo.GetVersionInfo(asm.Location);
			txtProductName.Text = info.ProductName;
			txtVersion.Text = info.ProductVersion;
			txtCompanyName.Text = info.CompanyName;
			txtCopyright.Text = info.LegalCopyright;

			Logger.Log.Debug("\tPopulating referenced assembly information.");
			AssemblyName[] names = asm.GetReferencedAssemblies();
			lstOtherAssemblies.ItemsSource = names;
		}

		/// <summary>
		/// Handles the Click event of the btnLogFile control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void btnLogFile_Click(object sender, RoutedEventArgs e)
		{
			Logger.Log.Debug("btnLogFile clicked: showing logfile.");
			string path = Logger.LogFile;
			// A null or empty path shows a message instead of starting a process.
			if (string.IsNullOrEmpty(path))
			{
				Logger.Log.Debug("\tlogfile was empty.");
				MessageBox.Show("There was no logfile found for this application.");
				return;
			}
			Logger.Log.DebugFormat("ShellExec'ing to path '{0}'.", path);
			// UseShellExecute opens the log file with whatever program the shell associates with
			// its type, not as an executable.
			Process.Start(new ProcessStartInfo(path){UseShellExecute=true});
		}

		/// <summary>
		/// Handles the Checked event of the rdoErrors control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void rdoErrors_Checked(object sender, RoutedEventArgs e)
		{
			Logger.SetLoggingToError();
			// Written after the level change, so it only appears if the change to errors-only did
			// not take effect.
			Logger.Log.Debug("This message shouldn't be seen.");
			// Logged at Error level so the change is still recorded under the new errors-only
			// setting.
			Logger.Log.Error("Changing logging level to Errors only.");
		}

		/// <summary>
		/// Handles the Checked event of the rdoAll control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void rdoAll_Checked(object sender, RoutedEventArgs e)
		{
			Logger.SetLoggingToAll();
			Logger.Log.Debug("Changing logging level to All messages.");
		}

		/// <summary>
		/// Handles the Checked event of the rdoOff control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void rdoOff_Checked(object sender, RoutedEventArgs e)
		{
			Logger.Log.Debug("Turning logging off.");
			// The debug message is written before logging is turned off, since afterwards it would
			// be dropped.
			Logger.TurnLoggingOff();
		}
	}
}
