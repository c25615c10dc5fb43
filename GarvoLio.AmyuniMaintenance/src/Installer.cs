/*
 * Replaces the fixed-name printer and its custom forms in four steps that Install runs in order.
 * DeletePrinter removes any existing queue of that name, Extract writes the assembly's embedded
 * files into a new temporary folder, ExecuteInstaller runs the extracted installer from that
 * folder with the printer name, company name and developer key and waits for it, and
 * AddCustomPageSizes opens the new printer and loads the CustomSizes forms onto it. The order
 * matters: the installer needs the extracted folder path, and forms can only be added once the
 * printer exists again. Each method that opens a printer handle also closes it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

using Logging = GarvoLio.AmyuniMaintenance.Logging;

namespace GarvoLio.AmyuniMaintenance
{
    internal static class Installer
    {
        #region Const

        /// <summary>
        /// Shared by the delete, install and form steps, so all three address the same printer
        /// queue.
        /// </summary>
        private const string PRINTER_NAME = "GarvoLio PDF Writer";
        private const string COMPANY_NAME = "GarvoLio Software";
        private const string DEVELOPER_KEY = "YOUR_AMYUNI_DEVELOPER_KEY";
        private const string INSTALLER_COMMAND = "amyuniInstall.exe";
        /// <summary>
        /// Filled with PRINTER_NAME, COMPANY_NAME and the key in that order; each value is quoted
        /// so names with spaces stay one argument.
        /// </summary>
        private const string COMMAND_ARGUMENTS = "-s \"{0}\" -n \"{1}\" -c \"{2}\"";

        #endregion

        #region Internal Static Methods

        /// <summary>
        /// Each step's result is only logged, and a false return from one step does not stop the
        /// next. The extraction folder path is the only value passed between steps.
        /// </summary>
        internal static bool Install()
        {
            Logging.Logger.Debug("Starting DeletePrinter");
            var success = DeletePrinter();
            Logging.Logger.DebugFormat("DeletePrinter completed. Return value: {0}", success);

            Logging.Logger.Debug("Starting Extract");
            var path = Extract();
            Logging.Logger.DebugFormat("Extract completed. Return value: {0}", path);

            Logging.Logger.Debug("Starting ExecuteInstaller");
            success = ExecuteInstaller(path);
            Logging.Logger.DebugFormat("ExecuteInstaller completed. Return value: {0}", success);

            Logging.Logger.Debug("Starting AddCustomPageSizes");
            success = AddCustomPageSizes();
            Logging.Logger.DebugFormat("AddCustomPageSizes completed. Return value: {0}", success);

            return true;
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Opens the printer with full access and deletes it. When the printer cannot be opened,
        /// for instance because no printer has that name yet, result stays true, so a first install
        /// is not reported as a failure.
        /// </summary>
        private static bool DeletePrinter()
        {
            IntPtr pPrinter = IntPtr.Zero;
            var result = true;

            try
            {
                Logging.Logger.Debug("Starting OpenPrinter");
                var defaults = new NativeMethods.PRINTER_DEFAULTS
                {
                    pDatatype = null,
                    pDevMode = IntPtr.Zero,
                    DesiredAccess = NativeMethods.PRINTER_ALL_ACCESS
                };
                if (NativeMethods.OpenPrinterWithDefaults(PRINTER_NAME, out pPrinter, ref defaults))
                {
                    Logging.Logger.DebugFormat("OpenPrinter returned true. Printer handle: {0}", pPrinter);
                    // Guards against a success return paired with a null handle; DeletePrinter is
                    // only called on a real handle.
                    if (pPrinter != IntPtr.Zero)
                    {
                        Logging.Logger.Debug("Starting DeletePrinter");
                        result = NativeMethods.DeletePrinter(pPrinter);
                        Logging.Logger.DebugFormat("DeletePrinter completed. Return value: {0}", result);
                    }
                }
                else
                {
                    Logging.Logger.Debug("OpenPrinter returned false");
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.DebugFormat("Exception in OpenPrinter or DeletePrinter: {0}\n{1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                // Closes the handle whether or not the deletion succeeded; a failed close is
                // logged and does not change result.
                if (pPrinter != IntPtr.Zero)
                {
                    try
                    {
                        Logging.Logger.DebugFormat("Starting ClosePrinter. Printer handle: {0}", pPrinter);
                        var closeResult = NativeMethods.ClosePrinter(pPrinter);
                        Logging.Logger.DebugFormat("ClosePrinter completed. Return value: {0}", closeResult);
                    }
                    catch (Exception ex)
                    {
                        Logging.Logger.DebugFormat("Exception in ClosePrinter: {0}\n{1}", ex.Message, ex.StackTrace);
                    }
                }
                else
                {
                    Logging.Logger.Debug("ClosePrinter not required. Printer handle was zero");
                }
            }

            return result;
        }

        /// <summary>
        /// Writes each embedded resource except compiled .resources files into a newly created
        /// folder under the temp path and returns that folder. Path.GetRandomFileName gives a new
        /// name per run, so files from an earlier run are not overwritten.
        /// </summary>
        private static string Extract()
        {
            Logging.Logger.Debug("Retrieving Temp folder path");
            var tempFolderPath = Path.GetTempPath();
            Logging.Logger.DebugFormat("Temp folder path retrieved: {0}", tempFolderPath);

            Logging.Logger.Debug("Retrieving extraction folder path");
            var extractionFolderPath = Path.Combine(tempFolderPath, Path.GetRandomFileName());
            Logging.Logger.DebugFormat("Extraction folder path retrieved: {0}", extractionFolderPath);

            Logging.Logger.Debug("Creating extraction folder");
            Directory.CreateDirectory(extractionFolderPath);
            Logging.Logger.Debug("Extraction folder created");

            Logging.Logger.Debug("Retrieving the list of files to extract");
            var executingAssembly = Assembly.GetExecutingAssembly();
            // Names ending in .resources are skipped; every other manifest resource is written
            // out, including any outside the installer prefix.
            var filesToExtract = executingAssembly.GetManifestResourceNames().Where(name => !name.EndsWith(".resources"));
            Logging.Logger.Debug("List of files to extract retrieved");

            foreach (var fileToExtract in filesToExtract)
            {
                Logging.Logger.DebugFormat("Extracting file: {0}", fileToExtract);

                using (Stream stream = executingAssembly.GetManifestResourceStream(fileToExtract))
                {
                    byte[] bytes = new byte[(int)stream.Length];
                    int length = (int)stream.Length;
                    stream.Read(bytes, 0, length);

                    // Remove the resource name prefix from the filename
                    var fileName = fileToExtract.Replace(@"GarvoLio.AmyuniMaintenance.Amyuni.", "");
                    
                    // After the prefix is stripped, a resource named
                    // GarvoLio.AmyuniMaintenance.Amyuni.amyuniInstall.exe lands as
                    // amyuniInstall.exe, the name ExecuteInstaller looks for. Names without that
                    // prefix keep their full manifest name.
                    var filePath = Path.Combine(extractionFolderPath, fileName);
                    Logging.Logger.DebugFormat("File {0} will be extracted to {1}", fileName, filePath);

                    // File.Create would overwrite a file of the same name, though the folder is
                    // new for this run.
                    using (var fs = File.Create(filePath))
                    {
                        fs.Write(bytes, 0, length);
                    }

                    Logging.Logger.DebugFormat("File {0} extracted. Size: {1}", fileName, length);
                }
            }

            Logging.Logger.DebugFormat("Extraction complete.");
            return extractionFolderPath;
        }

        /// <summary>
        /// Builds the installer path from the extraction folder and INSTALLER_COMMAND, so it
        /// depends on Extract having written that file first. The calling thread blocks until the
        /// installer process exits.
        /// </summary>
        private static bool ExecuteInstaller(string path)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var installerFilePath = Path.Combine(path, INSTALLER_COMMAND);
            Logging.Logger.DebugFormat("Installer file path retrieved: {0}", installerFilePath);
            // With the constants this yields -s "GarvoLio PDF Writer" -n "GarvoLio Software" -c
            // followed by the quoted key.
            var installerArguments = string.Format(culture, COMMAND_ARGUMENTS, PRINTER_NAME, COMPANY_NAME, DEVELOPER_KEY);
            // The logged copy substitutes asterisks for the key so the log text never contains it.
            Logging.Logger.DebugFormat("Installer arguments retrieved: {0}", string.Format(culture, COMMAND_ARGUMENTS, PRINTER_NAME, COMPANY_NAME, "********"));

            var startInfo = new ProcessStartInfo(installerFilePath, installerArguments);

            Logging.Logger.Debug("Starting installer process");

            var process = Process.Start(startInfo);

            Logging.Logger.DebugFormat("Installer process started. Process handle: {0}. Wating for process to exit", process.Handle);

            process.WaitForExit();

            Logging.Logger.Debug("Installer process exited.");

            return true;
        }

        /// <summary>
        /// Opens the printer for administration, reads its current forms once, then for each
        /// CustomSizes entry deletes any form of the same name and adds the entry. A failed delete
        /// is only logged and AddForm is still tried; any AddForm failure or exception sets the
        /// result to false, but the remaining sizes are still processed.
        /// </summary>
        private static bool AddCustomPageSizes()
        {
            var success = true;
            IntPtr pPrinter = IntPtr.Zero;
            try
            {
                Logging.Logger.Debug("Calling OpenPrinter()");
                pPrinter = OpenPrinter();
                // Returning here skips the loop; finally then sees a zero handle and has nothing
                // to close.
                if (pPrinter == IntPtr.Zero)
                {
                    Logging.Logger.Debug("OpenPrinter returned 0");
                    return false;
                }

                Logging.Logger.DebugFormat("OpenPrinter returned {0}", pPrinter.ToString());
                Logging.Logger.DebugFormat("Retrieving forms for printer {0}", PRINTER_NAME);
                // The list is taken before any change, so each name is checked against the forms
                // present before this loop began.
                var forms = GetForms(pPrinter);
                Logging.Logger.DebugFormat("Forms retrieved: {0}", forms.Count());

                var customSizes = new CustomSizes();

                for (var index = 0; index < customSizes.Count; index++)
                {
                    var size = customSizes[index];

                    if (forms.Any(f => f.pName == size.pName))
                    {
                        Logging.Logger.DebugFormat("{0} size already exists. Deleting form.", size.pName);

                        try
                        {
                            // Removing the existing form first keeps AddForm from meeting a form
                            // with the same name.
                            if (NativeMethods.DeleteForm(pPrinter, size.pName))
                            {
                                Logging.Logger.DebugFormat("Deleting form succeeded.");
                            }
                            else
                            {
                                var err = Marshal.GetLastWin32Error();
                                Logging.Logger.DebugFormat("Deleting form failed. GetLastError returned {0}.", err);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Logger.DebugFormat("DeleteForm failed: {0}\n{1}", ex.Message, ex.StackTrace);
                        }
                    }

                    try
                    {
                        Logging.Logger.DebugFormat("Calling AddForm for form {0}", size.pName);
                        // Level 1 matches the FORM_INFO_1 layout of the CustomSizes entries.
                        if (NativeMethods.AddForm(pPrinter, 1, ref size))
                        {
                            Logging.Logger.Debug("AddForm succeeded.");
                        }
                        else
                        {
                            success = false;
                            var err = Marshal.GetLastWin32Error();
                            Logging.Logger.DebugFormat("AddForm failed for {0}. GetLastError returned {1}", size.pName, err);
                        }
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        Logging.Logger.DebugFormat("Exception in AddForm for {0}: {1}\n{2}", size.pName, ex.Message, ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                success = false;
                Logging.Logger.DebugFormat("Exception in OpenPrinter: {0}\n{1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                if (pPrinter != IntPtr.Zero)
                {
                    try
                    {
                        NativeMethods.ClosePrinter(pPrinter);
                    }
                    catch (Exception ex)
                    {
                        Logging.Logger.DebugFormat("ClosePrinter failed: {0}\n{1}", ex.Message, ex.StackTrace);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Returns an open handle with administer and use rights, or IntPtr.Zero when the printer
        /// cannot be opened; the caller owns the handle and must close it.
        /// </summary>
        private static IntPtr OpenPrinter()
        {
            IntPtr openedPrinterHandle = IntPtr.Zero;
            var defaults = new NativeMethods.PRINTER_DEFAULTS
            {
                pDatatype = null,
                pDevMode = IntPtr.Zero,
                DesiredAccess = NativeMethods.PRINTER_ACCESS_ADMINISTER | NativeMethods.PRINTER_ACCESS_USE
            };

            Logging.Logger.Debug("Starting OpenPrinter");
            if (NativeMethods.OpenPrinterWithDefaults(PRINTER_NAME, out openedPrinterHandle, ref defaults))
            {
                Logging.Logger.Debug("OpenPrinter succeeded.");
                return openedPrinterHandle;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Uses the two-call pattern: the first EnumForms call passes no buffer to learn the size
        /// needed, and the second fills a buffer of exactly that size. Any failure returns an empty
        /// list, so AddCustomPageSizes then treats every size as new.
        /// </summary>
        private static IEnumerable<NativeMethods.FORM_INFO_1> GetForms(IntPtr pPrinter)
        {
            var bytesNeeded = (UInt32)0;
            var formsCount = (UInt32)0;
            var forms = new NativeMethods.FORM_INFO_1[0];

            Logging.Logger.Debug("Calling EnumForms the first time.");
            if (NativeMethods.EnumForms(pPrinter, 1, IntPtr.Zero, 0, out bytesNeeded, out formsCount))
            {
                // This succeeding is totally unexpected, since the buffer is allocated as null
                Logging.Logger.Debug("EnumForms succeeded. This was unexpected, since no buffer was allocated.");
            }
            else
            {
                // Value should have been filled with the buffer size needed for the enum struct.
                // Check to make sure it failed for the right reason (buffer too small).
                var err = Marshal.GetLastWin32Error();

                // Only the buffer-too-small error means bytesNeeded holds a usable size; any other
                // error leaves forms empty.
                if (err == NativeMethods.ERROR_INSUFFICIENT_BUFFER)
                {
                    Logging.Logger.DebugFormat("EnumForms failed with the expected error {0}", err);
                    // Allocate buffer based on the bytesNeeded
                    IntPtr pAddr = Marshal.AllocHGlobal((int)bytesNeeded);

                    // Call EnumForms again with allocated memory and new array size.
                    Logging.Logger.Debug("Calling EnumForms the second time.");
                    if (NativeMethods.EnumForms(pPrinter, 1, pAddr, bytesNeeded, out bytesNeeded, out formsCount))
                    {
                        // Marshal the returned form structs into the forms array
                        Logging.Logger.DebugFormat("EnumForms succeeded. {0} forms returned.", formsCount);
                        forms = new NativeMethods.FORM_INFO_1[formsCount];
                        long offset = pAddr.ToInt64();
                        Type type = typeof(NativeMethods.FORM_INFO_1);
                        int increment = Marshal.SizeOf(type);
                        // The structures sit back to back, so each is read at the buffer start
                        // plus i times the structure size; if the structure were 32 bytes, three
                        // forms would start at offsets 0, 32 and 64.
                        for (int i = 0; i < formsCount; i++)
                        {
                            forms[i] = (NativeMethods.FORM_INFO_1)Marshal.PtrToStructure(new IntPtr(offset), type);
                            offset += increment;
                        }
                    }
                    // The buffer is freed after the structures have been marshalled into the
                    // array, whether or not the second call succeeded.
                    Marshal.FreeHGlobal(pAddr);
                }
                else
                {
                    Logging.Logger.DebugFormat("EnumForms failed with unexpected error {0}", err);
                }
            }

            return forms.ToList();
        }

        #endregion
    }
}
