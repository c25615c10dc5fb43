/*
 * HandleError is expected to write the exception, with its stack, to a log under
 * LocalApplicationData and to show a modal dialog without throwing. A WinForms timer ticks inside
 * that dialog's modal loop, records the texts of its controls and clicks its first button so the
 * call can return.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GarvoLio.Tests.ErrorHandling
{
    public class ErrorHandlerTests
    {
        [Fact]
        public void HandleErrorLogsTheErrorAndShowsItWithoutThrowing()
        {
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GarvoLio", "DSErrorHandler.log");
            string marker = "disk full " + Guid.NewGuid();
            string shown = null;
            // Started before HandleError, so its ticks run inside the dialog's modal loop; shown
            // stays null if no modal form appears.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                shown = string.Join("\n", dialog.Controls.Cast<Control>().Select(c => c.Text));
                dialog.Controls.OfType<Button>().First().PerformClick();
            };
            timer.Start();

            try { throw new IOException(marker); }
            catch (IOException ex) { DSErrorHandler.ErrorHandler.HandleError(ex); }

            Assert.Contains(marker, shown);
            string written = File.ReadAllText(log);
            Assert.Contains(marker, written);
            // The test method's name shows up in the file only because the stack trace is logged.
            Assert.Contains("HandleErrorLogsTheErrorAndShowsItWithoutThrowing", written);
        }
    }
}
