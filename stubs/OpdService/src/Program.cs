// Stand-in for the Online Plant Database (OPD) service: hosts PlantSearchService over basicHttpBinding on 127.0.0.1.
namespace OpdService
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.ServiceModel;
    using System.Threading;

    public static class Program
    {
        /// <summary>Opens the service on an address and data folder; the caller closes the host.</summary>
        public static ServiceHost Open(string baseAddress, string dataFolder)
        {
            ServiceHost host = new ServiceHost(new PlantSearchService(dataFolder), new Uri(baseAddress));
            // Exact host name matching keeps the listener on the loopback address of baseAddress.
            host.AddServiceEndpoint(typeof(IPlantSearchService), new BasicHttpBinding(BasicHttpSecurityMode.None) { HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
            host.Open();
            return host;
        }

        /// <summary>OpdService.exe [baseAddress] [dataFolder]; the defaults come from OpdService.exe.config.</summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BaseAddress"];
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            using (ServiceHost host = Open(address, folder))
            {
                Console.WriteLine("OPD stand-in listening on " + address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
