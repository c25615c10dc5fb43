/*
 * Startup reads the command-line switches and picks one of four paths: a help box, a debug window,
 * a silent run, or a loading dialog. The debug, silent and default paths each check that Design is
 * installed and its version is supported, then call Installer.Install. The debug and default paths
 * share PerformMaintenance, which logs each check and reports it in a message box. Its
 * closeOnComplete flag decides whether the hosting window is hidden and closed around each
 * message.
 */
namespace GarvoLio.AmyuniMaintenance {
    using System;
    using System.Windows;
    using System.Windows.Markup;
    using System.Linq;
    using System.Reflection;
    using static Logging;
    
    /// <summary>
    /// App
    /// </summary>
    public sealed partial class App : Application {

		[STAThread]
		public static void Main() {
			App app = new App();
			// InitializeComponent loads the application's XAML markup before Run starts the
			// dispatcher loop.
			app.InitializeComponent();
			app.Run();
		}
        public App() {
        }
        #region Event Handlers
        void Application_Startup(object sender, StartupEventArgs e) {
			// Contains compares whole arguments with case-sensitive equality, so only a bare "?"
			// shows help; that path exits without doing any maintenance.
			if(e.Args.Contains(@"?")) {
				string args = @"GarvoLio PDF Maintenance Tool " 
					+ "\nSwitches:"
					+ "\n\tdebug - Displayes diagnostic messages about the tool's progress."
					+ "\n\tignoreversion - Allows the tool to be run on DS|Design versions prior to 5.31."
					+ "\n\tsilent - Doesn't display any user interface.";
				string title = Assembly.GetExecutingAssembly().GetName().Name;
				MessageBox.Show(args, title, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
				Shutdown();
				return;
			}
			// debug is tested before silent, so it wins when both are given; closeOnComplete is
			// false, so the PDFTool window stays open after the result message.
			if(e.Args.Contains(@"debug")) {
				PDFTool window = new PDFTool();
				window.Loaded += (o,args)=> PerformMaintenance(window, false);
				window.Show();
			} else if(e.Args.Contains(@"silent")) {
				// Only the silent path honours ignoreversion; the debug and default paths always
				// check the version.
				bool ignoreVersion = e.Args.Contains(@"ignoreversion");
				if(ApplicationDetector.DesignIsInstalled()) {
					// The finally block still shuts the app down if the version check or Install
					// throws.
					try {
						if(ignoreVersion || ApplicationDetector.DesignVersionIsSupported()) {
							Installer.Install();
						} else {
							Logger.InfoFormat("Design Version is supported: {0}\n", false);
						}
					} finally {
						Shutdown();
					}
				} else {
					Shutdown();
				}
			} else {
				Loading window = new Loading();
				// BeginInvoke queues PerformMaintenance after the Loaded handler returns;
				// ShowDialog then blocks until PerformMaintenance closes the window.
				window.Loaded += (o,args)=> window.Dispatcher.BeginInvoke(
				(Func<Window,bool,bool>)PerformMaintenance, window, true); 
				window.ShowDialog();
			}
		}
        #endregion Event Handlers
		/// <summary>
		/// Returns true only when Design is installed, its version is supported and Install
		/// succeeds; when closeOnComplete is set, each outcome hides the window, shows its message,
		/// then closes it.
		/// </summary>
		[STAThread]
		bool PerformMaintenance(Window parent, bool closeOnComplete) {
			bool detected = ApplicationDetector.DesignIsInstalled();
			Logger.InfoFormat("Design is installed: {0}\n", detected);
			if(!detected) {
				if(closeOnComplete)
					parent.Hide();
				MessageBox.Show(parent, "An installation of GarvoLio Design was not found. The application must be installed for the Maintenance Tool to run.", "Application not found", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
				if(closeOnComplete) 
					parent.Close();
				return false;
			}
			bool versionSupported = ApplicationDetector.DesignVersionIsSupported();
			Logger.InfoFormat("Design Version is supported: {0}\n", versionSupported);
			if(!versionSupported) {
				if(closeOnComplete)
					parent.Hide();
				MessageBox.Show(parent,
			        @"The version of GarvoLio Design installed is not compatible with the PDF Maintenance tool.", 
			        @"Incompatible version", 
			        MessageBoxButton.OK, 
			        MessageBoxImage.Error, 
			        MessageBoxResult.OK);
				if(closeOnComplete)
					parent.Close();
				return false;				
			}
			bool succeeded = Installer.Install();
			Logger.InfoFormat("Install succeeded: {0}\n", succeeded);
			if(succeeded) {
				if(closeOnComplete)
					parent.Hide();
				MessageBox.Show(parent, "PDF Maintenance Complete.", "PDF Maintenance", MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
				if(closeOnComplete)
					parent.Close();
				return true;
			} else {
				if(closeOnComplete)
					parent.Hide();
				MessageBox.Show(@"There was a problem encountered while running the PDF Maintenance tool.", 
			        @"PDF Maintenance error", 
			        MessageBoxButton.OK, 
			        MessageBoxImage.Error, 
			        MessageBoxResult.OK);
				if(closeOnComplete)
					parent.Close();
				return false;
			}
		}
    }
}
