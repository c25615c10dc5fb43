/*
 * Checks how the maintenance tool detects the design application and installs its PDF writer,
 * using the HKLM keys the tool reads and the log lines it writes. Each test seeds the uninstall
 * key and the VERSION value it needs; the constructor and Dispose both delete them, so a key left
 * by an earlier failed run cannot turn the "not installed" checks true. The install test adds an
 * in-memory appender to the tool's logger for its whole run, then puts back every logger setting
 * it changed.
 */
using System;
using System.IO;
using System.Linq;
using GarvoLio.AmyuniMaintenance;
using log4net.Appender;
using Microsoft.Win32;
using Xunit;
using AmyuniLog = GarvoLio.AmyuniMaintenance.Logging;

namespace GarvoLio.Tests.AmyuniMaintenance
{
    /// <summary>
    /// The maintenance tool's detection and install steps, run through its own classes against Mono's registry.
    /// Each test removes the keys it seeds.
    /// </summary>
    public class AmyuniMaintenanceTests : IDisposable
    {
        /// <summary>
        /// Follows the tool's own Is64Bit check, so on 64-bit the keys are written under
        /// WOW6432Node, where the tool looks for them.
        /// </summary>
        private static readonly string Software = GarvoLio.AmyuniMaintenance.Utility.Is64Bit ? @"SOFTWARE\WOW6432Node\" : @"SOFTWARE\";
        private static readonly string UninstallKey = Software + @"Microsoft\Windows\CurrentVersion\Uninstall";
        private const string ProductGuid = "{141988D0-7336-43A4-8817-9BD27D3E6301}";
        private static readonly string AppKey = Software + @"Obdeno\GarvoLio\4.5\User";

        /// <summary>
        /// xUnit builds a new instance for each test, so this cleanup runs before every test.
        /// </summary>
        public AmyuniMaintenanceTests()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The false arguments and the null-conditional calls let cleanup pass quietly when the
            // key or value is already absent.
            using (var k = Registry.LocalMachine.OpenSubKey(UninstallKey, true))
                k?.DeleteSubKeyTree(ProductGuid, false);
            using (var k = Registry.LocalMachine.OpenSubKey(AppKey, true))
                k?.DeleteValue("VERSION", false);
        }

        private static void Seed(string version)
        {
            // Only the key's existence is needed here, so the handle that CreateSubKey returns is
            // disposed at once.
            Registry.LocalMachine.CreateSubKey(UninstallKey + @"\" + ProductGuid).Dispose();
            using (var k = Registry.LocalMachine.CreateSubKey(AppKey))
                k.SetValue("VERSION", version);
        }

        [Fact]
        public void DetectsTheDesignInstallAndItsVersion()
        {
            Assert.False(ApplicationDetector.DesignIsInstalled());
            Assert.False(ApplicationDetector.DesignVersionIsSupported());

            // Seeding "530" makes both checks true, while "529" is rejected below, so 530 is the
            // lowest value these tests show as supported.
            Seed("530");
            Assert.True(ApplicationDetector.DesignIsInstalled());
            Assert.True(ApplicationDetector.DesignVersionIsSupported());
        }

        /// <summary>
        /// A version that does not parse as a number gives false rather than an exception.
        /// </summary>
        [Theory]
        [InlineData("529")]
        [InlineData("five")]
        public void RejectsAnOlderOrUnreadableVersion(string version)
        {
            Seed(version);
            Assert.False(ApplicationDetector.DesignVersionIsSupported());
        }

        [Fact]
        public void InstallExtractsAndRunsTheInstallerAndLogsTheSpoolerFailures()
        {
            var log = new MemoryAppender();
            // The cast to the hierarchy Logger is needed to set its Level and attach the appender.
            var logger = (log4net.Repository.Hierarchy.Logger)AmyuniLog.Logger.Logger;
            var repository = logger.Repository;
            // These three settings are saved so the finally block can restore them for other
            // tests.
            var threshold = repository.Threshold;
            var configured = repository.Configured;
            var level = logger.Level;
            // Other tests and the test config may switch the shared log4net repository or root off; this one reads the tool's log lines.
            repository.Threshold = log4net.Core.Level.All;
            repository.Configured = true;
            logger.Level = log4net.Core.Level.All;
            logger.AddAppender(log);
            // A snapshot of the temp folders lets the test find the new extraction folder by
            // difference; Single then requires exactly one new folder holding amyuniInstall.exe.
            var before = Directory.GetDirectories(Path.GetTempPath());
            try
            {
                Assert.True(Installer.Install());

                var folder = Directory.GetDirectories(Path.GetTempPath()).Except(before)
                    .Single(d => File.Exists(Path.Combine(d, "amyuniInstall.exe")));
                // Comparing lengths with the embedded resource shows that the whole installer was
                // written to disk.
                using (var embedded = typeof(Installer).Assembly.GetManifestResourceStream("GarvoLio.AmyuniMaintenance.Amyuni.amyuniInstall.exe"))
                    Assert.Equal(embedded.Length, new FileInfo(Path.Combine(folder, "amyuniInstall.exe")).Length);
                Directory.Delete(folder, true);

                var lines = log.GetEvents().Select(e => e.RenderedMessage).ToList();
                Assert.Contains(lines, l => l.StartsWith("Exception in OpenPrinter or DeletePrinter"));
                // The -c argument must appear masked, and the check at the end makes sure the
                // placeholder key text is never logged.
                Assert.Contains("Installer arguments retrieved: -s \"GarvoLio PDF Writer\" -n \"GarvoLio Software\" -c \"********\"", lines);
                Assert.Contains("Installer process exited.", lines);
                // Install still returns true even though the spooler calls fail and
                // AddCustomPageSizes reports False.
                Assert.Contains("AddCustomPageSizes completed. Return value: False", lines);
                Assert.DoesNotContain(lines, l => l.Contains("YOUR_AMYUNI_DEVELOPER_KEY"));
            }
            finally
            {
                logger.RemoveAppender(log);
                repository.Threshold = threshold;
                repository.Configured = configured;
                logger.Level = level;
            }
        }
    }
}
