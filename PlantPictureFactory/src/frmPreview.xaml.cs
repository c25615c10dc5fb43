/*
 * Shows a list of canvases one page at a time inside the bdrContent border, and prints every page
 * as a PDF through a native driver library. The Prev and Next buttons move a shared index over the
 * canvas list, and the shown canvas always matches that index. Printing first gets a handle from
 * DriverInit, sets the driver's options and enables it with that handle, and only then writes the
 * pages to the default print queue. The handle is kept in a static field, so all instances of this
 * window share it, and the finally block always ends the driver session through it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Runtime.InteropServices;

namespace PlantPictureFactory
{
    /// <summary>
    /// Interaction logic for frmPreview.xaml
    /// </summary>
    public partial class frmPreview : Window
    {
        /// <summary>
        /// Each native entry point except DriverInit takes the handle that DriverInit returned.
        /// Declarations with CharSet.Ansi marshal their string arguments as ANSI text. The click
        /// handler never reads any of the int results.
        /// </summary>
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetPaperSize", ExactSpelling = false,CallingConvention = CallingConvention.Winapi)]
        private static extern int SetPaperSize(IntPtr hPrinter, int PaperSize);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetOrientation", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetOrientation(IntPtr hPrinter, int Orientation);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetHorizontalMargin", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetHorizontalMargin(IntPtr hPrinter, int Margin);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetVerticalMargin", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetVerticalMargin(IntPtr hPrinter, int Margin);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetJPEGCompression", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetJPEGCompression( IntPtr hPrinter, int Compression);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetJPegLevel", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetJPegLevel(IntPtr hPrinter, int Level);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetResolution", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetResolution(IntPtr hPrinter, int Resolution);
        [DllImport("cdintf300.dll", CharSet = CharSet.Ansi,  SetLastError = true, EntryPoint = "SetDefaultDirectory", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetDefaultDirectory(IntPtr hPrinter, string szDirectory);
        [DllImport("cdintf300.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint = "SetDefaultFileName", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetDefaultFileName(IntPtr hPrinter, string szFilename);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetFileNameOptions", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetFileNameOptions(IntPtr hPrinter, int Options);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "CDISetDefaultPrinter", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int CDISetDefaultPrinter(IntPtr hPrinter);
        [DllImport("cdintf300.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint = "DriverInit", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern IntPtr DriverInit(string szPrinterName);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "SetDefaultConfig", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int SetDefaultConfig(IntPtr hPrinter);
        [DllImport("cdintf300.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint = "EnablePrinter", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int EnablePrinter(IntPtr hPrinter, string szLicensee, string szActivationCode);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "RestoreDefaultPrinter", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int RestoreDefaultPrinter(IntPtr hPrinter);
        [DllImport("cdintf300.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "DriverEnd", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern void DriverEnd(IntPtr hPrinter);
        private string PDFLICENSEE = "GarvoLio Software";
        private string PDFACTIVATIONCODE = "YOUR_PDF_ACTIVATION_CODE";
        private string PDFPRINTER = "GarvoLio PDF Writer";
        /// <summary>
        /// Set on each print and used afterward in the finally block. Because it is static, every
        /// open preview window shares it.
        /// </summary>
        private static IntPtr hPrinter = System.IntPtr.Zero;

        /// <summary>
        /// Position in _data of the canvas being shown. It starts at 0 to match the first page set
        /// by the constructor, and Prev and Next keep it between 0 and Count - 1.
        /// </summary>
        private int index;
        private List<Canvas> _data;

        public frmPreview(List<Canvas> content)
        {
            InitializeComponent();

            _data = content;
            // Indexing [0] throws if the list is empty, and a null list throws here too, so the
            // caller must pass at least one canvas.
            bdrContent.Child = _data[0];

            this.btnNext.Click += new RoutedEventHandler(btnNext_Click);
            this.btnPrev.Click += new RoutedEventHandler(btnPrev_Click);
            this.btnPrint.Click += new RoutedEventHandler(btnPrint_Click);
        }

        void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Printing runs only while a page is being shown.
            if (this.bdrContent.Child != null)
            {
                // Every setter below uses the handle from this call, so DriverInit must run first.
                hPrinter = DriverInit(PDFPRINTER);
                try
                {
                    CDISetDefaultPrinter(hPrinter);
                    SetPaperSize(hPrinter, 1);
                    SetResolution(hPrinter, 200);
                    SetJPEGCompression(hPrinter, 1);
                    SetJPegLevel(hPrinter, 7);
                    SetOrientation(hPrinter, 2);
                    SetDefaultFileName(hPrinter, System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "test.pdf"));
                    SetFileNameOptions(hPrinter, 3);
                    SetHorizontalMargin(hPrinter, 0);
                    SetVerticalMargin(hPrinter, 0);
                    SetDefaultConfig(hPrinter);
                    // This call comes after all the option setters and before any page is sent to
                    // the queue.
                    EnablePrinter(hPrinter, this.PDFLICENSEE, this.PDFACTIVATIONCODE);

                    // The job goes to whichever queue LocalPrintServer reports as default when it
                    // is read here, which is after the driver calls above.
                    LocalPrintServer s = new LocalPrintServer();
                    PrintQueue q = s.DefaultPrintQueue;
                    XpsDocumentWriter w = PrintQueue.CreateXpsDocumentWriter(q);
                    FixedDocument doc = new FixedDocument();
                    // A WPF element can have only one parent. The shown canvas must leave the
                    // border before it is added to a FixedPage, or Children.Add would throw
                    // InvalidOperationException.
                    this.bdrContent.Child = null;
                    // Each canvas becomes its own fixed page, in list order. For example, three
                    // canvases give a three-page document.
                    foreach (Canvas c in _data)
                    {
                        FixedPage fp = new FixedPage();
                        fp.Children.Add(c);
                        PageContent content = new PageContent();
                        ((IAddChild)content).AddChild(fp);
                        doc.Pages.Add(content);
                    }
                    // Sends the whole document to the queue in one synchronous write.
                    w.Write(doc);
                    // Hand the pages back to the preview, so it can show them again and print them once more.
                    foreach (PageContent pc in doc.Pages)
                        pc.Child.Children.Clear();
                    // The index has not changed during printing, so the page the user was viewing
                    // is shown again.
                    this.bdrContent.Child = _data[index];
                }
                finally
                {
                    // This runs even if printing throws, so the driver settings are restored and
                    // the session ends each time DriverInit was called.
                    RestoreDefaultPrinter(hPrinter);
                    DriverEnd(hPrinter);
                }
            }
        }

        void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            // On the first page (index 0) this does nothing, so the index never goes below zero.
            if (index > 0)
            {
                index = index - 1;
                bdrContent.Child = _data[index];
            }
        }

        void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // With three canvases, index 2 is the last page, because 2 < 2 is false, so Next stops
            // there instead of reading past the end of the list.
            if (index < _data.Count - 1)
            {
                index = index + 1;
                bdrContent.Child = _data[index];
            }
        }
    }
}
