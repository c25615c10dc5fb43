// Stand-in for the CAD design program that hosts the product's panels and plug-ins.
using System;
using System.Windows.Forms;

namespace DesignHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            HostRegistry.Seed();
            // The CAD program is a native host: its UI thread has no .NET synchronization context. With
            // WinForms' one installed, Mono's WCF client intermittently waits a full minute on a call made there.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
