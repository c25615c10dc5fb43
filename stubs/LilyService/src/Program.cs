// Stand-in for the Lily "Manage website" service: hosts LilyDataService over basicHttpBinding on 127.0.0.1.
namespace LilyService
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.ServiceModel;
    using System.Threading;

    public static class Program
    {
        /// <summary>Opens the service on an address and data file; the caller closes the host.</summary>
        public static ServiceHost Open(string baseAddress, string dataFile)
        {
            ServiceHost host = new ServiceHost(new LilyDataService(dataFile), new Uri(baseAddress));
            // Exact host name matching keeps the listener on the loopback address of baseAddress.
            host.AddServiceEndpoint(typeof(DesignLabeling.LilyData.LilyData), new BasicHttpBinding(BasicHttpSecurityMode.None) { HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
            host.Open();
            return host;
        }

        /// <summary>LilyService.exe [baseAddress] [dataFile]; the defaults come from LilyService.exe.config.</summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BaseAddress"];
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "lily.xml");
            using (ServiceHost host = Open(address, file))
            {
                Console.WriteLine("Lily stand-in listening on " + address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
