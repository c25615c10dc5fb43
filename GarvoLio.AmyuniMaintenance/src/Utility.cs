using System;

namespace GarvoLio.AmyuniMaintenance
{
    internal static class Utility
    {
        /// <summary>True on a 64-bit Windows, where 32-bit programs keep their HKLM keys under WOW6432Node.</summary>
        internal static bool Is64Bit
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
    }
}
