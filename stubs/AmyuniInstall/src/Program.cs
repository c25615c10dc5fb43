// Stand-in for the PDF printer-driver installer (amyuniInstall.exe), which is not in the repo.
// It installs nothing: it reads the switches GarvoLio.AmyuniMaintenance passes (-s printer name,
// -n licensee, -c developer key), says what it would install, never prints the key, and exits 0.
using System;

namespace AmyuniInstall
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string printer = null, licensee = null, key = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                switch (args[i])
                {
                    case "-s": printer = args[++i]; break;
                    case "-n": licensee = args[++i]; break;
                    case "-c": key = args[++i]; break;
                }
            }
            Console.WriteLine("amyuniInstall stand-in: printer '{0}', licensee '{1}'", printer, licensee);
            return 0;
        }
    }
}
