namespace GarvoLio.Logging
{
    using System;
    using System.IO;
    using log4net;
    using log4net.Appender;

    public static class Logger
    {
        private static ILog _logger = LogManager.GetLogger("GarvoLio.PlantListEditor.Error");
        private static string _logFile = string.Empty;

        /// <summary>
        /// Gets the application level logger.
        /// </summary>
        /// <value>The log.</value>
        public static ILog Log
        {
            get
            {
                return _logger;
            }
        }

        /// <summary>
        /// Get the current logger name.
        /// </summary>
        /// <value>The name of the current logger.</value>
        public static string CurrentLoggerName
        {
            get
            {
                string name;
                string all = "ALL";
                string error = "ERROR";

                // Checked first because the repository threshold silences whichever logger is
                // active.
                if (Logger.Log.Logger.Repository.Threshold == log4net.Core.Level.Off) {
                    name = "OFF";
                }
                else if (Logger.Log.Logger.Name.EndsWith("All", StringComparison.CurrentCultureIgnoreCase)) {
                    name = all;
                }
                else {
                    name = error;
                }
                return name;
            }
        }

        /// <summary>
        /// Sets the application logging to all.
        /// </summary>
        public static void SetLoggingToAll()
        {
            _logger = LogManager.GetLogger("GarvoLio.PlantListEditor.All");
            _logger.Logger.Repository.Threshold = log4net.Core.Level.All;
        }

        /// <summary>
        /// Sets the application logging to error.
        /// </summary>
        public static void SetLoggingToError()
        {
            _logger = LogManager.GetLogger("GarvoLio.PlantListEditor.Error");
            _logger.Logger.Repository.Threshold = log4net.Core.Level.All;
        }

        /// <summary>
        /// Turns the application logging off.
        /// </summary>
        public static void TurnLoggingOff()
        {
            Logger.Log.Logger.Repository.Threshold = log4net.Core.Level.Off;
        }

        /// <summary>
        /// Gets the name of the log file.
        /// </summary>
        /// <value>The name of the log file.</value>
        public static string LogFile 
        {
            get 
            {
                // The path is cached once found. With no matching appender it stays empty and the
                // scan repeats on every call.
                if (String.IsNullOrEmpty(_logFile)) {
                    foreach (IAppender item in Logger.Log.Logger.Repository.GetAppenders())
                    {
                        var app = item as LocalApplicationDataFileAppender;
                        if (app != null)
                        {
                            // With several such appenders, the last one found wins.
                            _logFile = app.File;
                        }
                    }
                }
                return _logFile;
            }
        }
    }

    /// <summary>
    /// A FileAppender that uses the LocalApplicationDataFolder to hold the log.
    /// </summary>
    public class LocalApplicationDataFileAppender : RollingFileAppender
    {
        public override string File
        {
            get
            {
                return base.File;
            }
            set
            {
                var localAppFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The configured value is treated as relative to the local application data
                // folder, so "Logs\app.log" becomes "<LocalAppData>\Logs\app.log".
                base.File = String.Format("{0}{1}{2}", localAppFilePath, Path.DirectorySeparatorChar, value);
            }
        }
    }
}
