/*
 * Declares the spooler API as P/Invoke calls. A printer handle comes from OpenPrinter or
 * OpenPrinterWithDefaults, is used with AddForm, DeleteForm, EnumForms or DeletePrinter, and must
 * then be released with ClosePrinter. Every import sets SetLastError, so after a false return the
 * Win32 error code can be read with Marshal.GetLastWin32Error, but only before another interop
 * call overwrites it.
 */
using System;
using System.Runtime.InteropServices;

namespace GarvoLio.AmyuniMaintenance
{
    /// <summary>
    /// The print spooler (winspool.drv) calls, structs and constants that Installer and CustomSizes use.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// EnumForms fails with this code when cbBuf is too small and puts the required size in
        /// pcbNeeded. The usual pattern is to call once with a zero buffer, allocate pcbNeeded
        /// bytes, then call again.
        /// </summary>
        internal const int ERROR_INSUFFICIENT_BUFFER = 122;
        internal const uint PRINTER_ACCESS_ADMINISTER = 0x4;
        internal const uint PRINTER_ACCESS_USE = 0x8;
        // STANDARD_RIGHTS_REQUIRED (which holds DELETE) | PRINTER_ACCESS_ADMINISTER | PRINTER_ACCESS_USE.
        internal const uint PRINTER_ALL_ACCESS = 0xF000C;

        [StructLayout(LayoutKind.Sequential)]
        internal struct SIZE { public int width; public int height; }

        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT { public int left; public int top; public int right; public int bottom; }

        /// <summary>
        /// FORM_INFO_1 and FORM_INFO_1_FOR_ADDING share the same layout, and their Size and
        /// ImageableArea are in thousandths of a millimetre.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct FORM_INFO_1
        {
            public uint Flags;
            /// <summary>
            /// The name is marshaled as a pointer to a UTF-16 string, matching CharSet.Unicode and
            /// the W entry points.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)] public string pName;
            public SIZE Size;
            public RECT ImageableArea;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct FORM_INFO_1_FOR_ADDING
        {
            public uint Flags;
            [MarshalAs(UnmanagedType.LPWStr)] public string pName;
            public SIZE Size;
            public RECT ImageableArea;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct PRINTER_DEFAULTS
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pDatatype;
            public IntPtr pDevMode;
            /// <summary>
            /// DesiredAccess takes one of the PRINTER_ACCESS constants or PRINTER_ALL_ACCESS.
            /// DeletePrinter needs a handle opened with DELETE rights, which only
            /// PRINTER_ALL_ACCESS of these carries.
            /// </summary>
            public uint DesiredAccess;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        /// <summary>
        /// This binds the same OpenPrinterW entry point as OpenPrinter, but passes the defaults
        /// struct by reference, while OpenPrinter takes an IntPtr that can be IntPtr.Zero.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool OpenPrinterWithDefaults(string pPrinterName, out IntPtr phPrinter, ref PRINTER_DEFAULTS pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        internal static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        internal static extern bool DeletePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "AddFormW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool AddForm(IntPtr hPrinter, uint Level, ref FORM_INFO_1_FOR_ADDING pForm);

        [DllImport("winspool.drv", EntryPoint = "DeleteFormW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool DeleteForm(IntPtr hPrinter, string pFormName);

        /// <summary>
        /// The buffer at pForm, cbBuf bytes long, receives pcReturned records of the type chosen by
        /// Level, followed by the strings they point to.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "EnumFormsW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool EnumForms(IntPtr hPrinter, uint Level, IntPtr pForm, uint cbBuf, out uint pcbNeeded, out uint pcReturned);
    }
}
