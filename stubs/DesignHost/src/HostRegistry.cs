// Stand-in for the CAD design program: the registry values its installer writes and the hosted parts read.
using System;
using System.IO;
using Microsoft.Win32;

namespace DesignHost
{
    public static class HostRegistry
    {
        /// <summary>
        /// Writes each installer value only when it is absent. The serial number is seeded empty: no key is made.
        /// </summary>
        public static void Seed()
        {
            SeedValue(Registry.LocalMachine, @"SOFTWARE\Obdeno\GarvoLio\4.5\USER", "SerialNum", "");
            SeedValue(Registry.LocalMachine, @"SOFTWARE\BravoLin\GarvoLio", "PlantDetailUrlBase", "");
            string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DesignHost", "Prefs");
            SeedValue(Registry.CurrentUser, @"SOFTWARE\Obdeno\GarvoLio\4.5\User", "Prefs", prefs);
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Obdeno\GarvoLio\4.5\User"))
                Directory.CreateDirectory(Path.Combine((string)rk.GetValue("Prefs"), "rasters"));

            // The labeling panel's own defaults, written only when the whole key is absent, as the panel does.
            if (Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling") == null)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling"))
                {
                    key.SetValue("LabelStyle", 0);
                    key.SetValue("AutoMinimize", 1);
                    key.SetValue("AutoRound", 1);
                    key.SetValue("AutoSetMode", 1);
                    key.SetValue("ShowDetails", 0);
                    key.SetValue("MyPlants", 0);
                    key.SetValue("CategoryType", 0);
                    key.SetValue("ActionUUID", "A5A2D46A-D024-4F39-AE8A-5D87C49A7532");
                    key.SetValue("LilyUrl", "");
                    key.SetValue("LilyUID", "");
                    key.SetValue("LilyPWD", "");
                }
            }
        }

        private static void SeedValue(RegistryKey hive, string path, string name, string value)
        {
            using (RegistryKey key = hive.CreateSubKey(path))
            {
                if (key.GetValue(name) == null)
                    key.SetValue(name, value);
            }
        }
    }
}
