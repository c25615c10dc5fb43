using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;

using GarvoLio.Logging;
using GarvoLio.Properties;

namespace GarvoLio
{
  /// <summary>
  /// Interaction logic for App.xaml.
  /// </summary>
  public partial class App : Application
  {
    /// <summary>
    /// Gets or sets the command line argument that was passed to the application
    /// at startup time.
    /// </summary>
    public static string CommandLine { get; set; }

    #region Events

    private void Application_Startup(object sender, StartupEventArgs e)
    {
      CheckForMultipleInstances();
      SetCommandLine(e);
    }

    #endregion Events

    #region Methods

    private void CheckForMultipleInstances()
    {
      Logger.Log.Debug("Checking for other Plant List Editor instances.");
      var appName = System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName;
      var fileName = Path.GetFileNameWithoutExtension(appName);
      var processes = System.Diagnostics.Process.GetProcessesByName(fileName);

      // GetProcessesByName includes this process, so a count above one means another copy with the
      // same module name is already running.
      if (processes.Count() > 1)
      {
        Logger.Log.Debug("Another instance of Plant List Editor running. Showing a message & exiting.");
        MessageBox.Show(GarvoLio.Properties.Resources.MultipleApplicationInstancesNotAllowedMessage, GarvoLio.Properties.Resources.MultipleApplicationInstancesNotAllowedTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
        Shutdown();
      }
    }

    /// <summary>
    /// Only the first argument is used. CommandLine stays null when there are no arguments, when
    /// the file does not exist, or when its extension does not match.
    /// </summary>
    private static void SetCommandLine(StartupEventArgs e)
    {
      const string logMessageHeader = "Checking for command line args.";
      Logger.Log.Debug(logMessageHeader);

      var currentCulture = Thread.CurrentThread.CurrentCulture;
      if (e.Args.Length == 0)
      {
        Logger.Log.Debug("No command line args found.");
        return;
      }

      // At present we are expecting a single file name. This may change in the future, but for now we will
      // take the first item in the list to be the file name.
      var upperFileName = e.Args[0].ToUpper(currentCulture);
      Logger.Log.Debug("'" + upperFileName + "' passed in on the command line. Checking to see if it's a valid file.");

      // Check to see if the file path is valid and if we can get a file name.
      if (File.Exists(upperFileName) &&
          upperFileName.EndsWith(GarvoLio.Properties.Settings.Default.PlantListFileExtension.ToUpper(currentCulture), StringComparison.CurrentCulture))
      {
        Logger.Log.Debug("Setting CommandLine property to '" + upperFileName + "'.");
        // The stored path is upper-cased. It still resolves because Windows file names ignore
        // case.
        CommandLine = upperFileName;
      }
    }

    #endregion Methods
  }
}
