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
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
