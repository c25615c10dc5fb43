using System;
using System.Globalization;
using System.IO;
using DSErrorHandler.ErrorMessageBox;

namespace DSErrorHandler
{
    /// <summary>
    /// The product's error handler: displays and logs an error, and never throws.
    /// </summary>
    public static class ErrorHandler
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// Appends the error's message and stack trace to the log file, then shows them in the error dialog.
        /// </summary>
        public static void HandleError(Exception ex)
        {
            if (ex == null)
            {
                return;
            }

            try
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GarvoLio", "DSErrorHandler.log");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                lock (logLock)
                {
                    File.AppendAllText(path, string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} {1}{2}{3}{2}{2}", DateTime.Now, ex.Message, Environment.NewLine, ex));
                }
            }
            catch (Exception)
            {
                // The dialog still shows the error when the log cannot be written.
            }

            try
            {
                using (frmErrorMessage dialog = new frmErrorMessage(ex))
                {
                    dialog.ShowDialog();
                }
            }
            catch (Exception)
            {
                // Never throw back to the caller.
            }
        }
    }
}
