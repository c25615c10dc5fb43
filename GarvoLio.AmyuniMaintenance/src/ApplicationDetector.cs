/*
 * Answers two questions from the local machine registry: whether the design application's product
 * entry exists under the Uninstall key, and whether its recorded version number reaches a minimum.
 * Both checks pass their key path through Make64BitCompliant first, so they read the WOW6432Node
 * branch when Utility.Is64Bit is true. A missing key or value, or a version string that does not
 * parse, gives false rather than an exception.
 */
using System;

using Microsoft.Win32;

namespace GarvoLio.AmyuniMaintenance
{
    internal static class ApplicationDetector
    {
        /// <summary>
        /// Read only after Make64BitCompliant rewrites it; the product entry is then looked up as a
        /// subkey named by the GUID below.
        /// </summary>
        private static string uninstall_key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string DS_DESIGN_5_3_PRODUCT_GUID = "{141988D0-7336-43A4-8817-9BD27D3E6301}";

        private static string app_key = @"SOFTWARE\Obdeno\GarvoLio\4.5\User";
        private const string DS_DESIGN_VERSION = "VERSION";

        /// <summary>
        /// True only when both the Uninstall key and the product's GUID subkey open; nothing inside
        /// the subkey is read.
        /// </summary>
        internal static bool DesignIsInstalled()
        {
            Logging.Logger.Debug("Retrieving DS|Design Uninstall registry key");
            var regKeyPath = Make64BitCompliant(uninstall_key);
            Logging.Logger.DebugFormat("DS|Design Uninstall registry key retrieved: {0}", regKeyPath);

            Logging.Logger.Debug("Opening registry key");
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(regKeyPath))
            {
                if (regKey == null)
                {
                    Logging.Logger.DebugFormat("Registry key {0} was not found", regKeyPath);
                    return false;
                }

                Logging.Logger.DebugFormat("Registry key {0} found. Opening subkey: {1}", regKeyPath, DS_DESIGN_5_3_PRODUCT_GUID);
                using (RegistryKey ds53 = regKey.OpenSubKey(DS_DESIGN_5_3_PRODUCT_GUID))
                {
                    Logging.Logger.DebugFormat("Subkey {0} was {1}", DS_DESIGN_5_3_PRODUCT_GUID, ds53 == null ? "not found" : "found");

                    return ds53 != null;
                }
            }
        }

        internal static bool DesignVersionIsSupported() 
        {
            Logging.Logger.Debug("Retrieving DS|Design application registry key");
            var keyPath = Make64BitCompliant(app_key);
            Logging.Logger.DebugFormat("DS|Design application registry key retrieved: {0}", app_key);

            Logging.Logger.Debug("Opening registry key");
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                if (regKey == null)
                {
                    Logging.Logger.DebugFormat("Registry key {0} was not found", keyPath);
                    return false;
                }

                Logging.Logger.DebugFormat("Registry key {0} found. Getting value: {1}", keyPath, DS_DESIGN_VERSION);
                // A missing VERSION value falls back to the empty string, which the next check
                // turns into false.
                var version = regKey.GetValue(DS_DESIGN_VERSION, string.Empty).ToString();
                Logging.Logger.DebugFormat("Version found: {0}", version);

                if (string.IsNullOrEmpty(version))
                {
                    return false;
                }

                float currentVersion = 0;

                // Parses with the current thread culture; "531" gives 531, which meets the minimum
                // of 530, while "529" fails the comparison below.
                if (!float.TryParse(version, out currentVersion))
                {
                    return false;
                }

                Logging.Logger.DebugFormat("Checking if version {0} is supported (minimum supported version is {1})", currentVersion, MINIMUM_SUPPORTED_VERSION);
                var result = MINIMUM_SUPPORTED_VERSION <= currentVersion;
                Logging.Logger.DebugFormat("Version is supported? {0}", result);

                return result;
            }
        }

        /// <summary>
        /// Inserts WOW6432Node after every "SOFTWARE\" when Utility.Is64Bit is set:
        /// SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall becomes
        /// SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall. Otherwise the path is
        /// returned unchanged.
        /// </summary>
        private static string Make64BitCompliant(string registryKeyPath)
        {
            Logging.Logger.DebugFormat("Making registry path {0} 64-bit compliant", registryKeyPath);

            var newKeyPath = registryKeyPath;

            if (Utility.Is64Bit)
            {
                Logging.Logger.Debug("System is 64-bit");
                newKeyPath = registryKeyPath.Replace(@"SOFTWARE\", @"SOFTWARE\WOW6432Node\");
                Logging.Logger.DebugFormat("New registry path: {0}", newKeyPath);
            }
            else
            {
                Logging.Logger.DebugFormat("System is not 64-bit. Path remains {0}", newKeyPath);
            }

            return newKeyPath;
        }

        /// <summary>
        /// Static initializers run before any method of the class is called, so this field is
        /// already set when DesignVersionIsSupported compares against it, even though it is
        /// declared after its user.
        /// </summary>
        private static float MINIMUM_SUPPORTED_VERSION = 530;
    }
}
