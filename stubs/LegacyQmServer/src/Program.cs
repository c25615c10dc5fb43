// Stand-in for the legacy Q/M SQL Server: starts the TDS listener on 127.0.0.1 with the port of its config.
namespace LegacyQmServer
{
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Threading;

    public static class Program
    {
        /// <summary>Starts the server on a port (0 = any free one) with a data file; the caller disposes it.</summary>
        public static TdsServer Open(int port, string dataFile)
        {
            TdsServer server = new TdsServer(port, new LegacyData(dataFile));
            server.Start();
            return server;
        }

        /// <summary>LegacyQmServer.exe [port] [dataFile]; the defaults come from LegacyQmServer.exe.config and data/legacyqm.xml.</summary>
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"], CultureInfo.InvariantCulture);
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "legacyqm.xml");
            using (TdsServer server = Open(port, file))
            {
                Console.WriteLine("Legacy Q/M SQL Server stand-in listening on 127.0.0.1," + server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
