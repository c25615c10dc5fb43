using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using System.Windows.Forms;
using DSErrorHandler.ErrorMessageBox;
using PlantPictureFactory;
using PlantPictureFactory.OPD;
using Xunit;

namespace GarvoLio.Tests.PlantPictureFactory
{
    /// <summary>
    /// Mono finds the contract of a client endpoint by scanning the loaded assemblies for its ConfigurationName and fails
    /// on an assembly with WPF types (PlantPictureFactory), which it cannot load here; finding this copy first in the test
    /// assembly keeps every OPD client in the test process working. The client still talks through its own contract.
    /// </summary>
    [ServiceContract(ConfigurationName = "OPD.IPlantSearchService")]
    internal interface IMonoContractLookup { }

    /// <summary>The OPD stand-in, opened in the test process on the OPD client address of the tests' App.config.</summary>
    public sealed class OpdStandIn : IDisposable
    {
        public static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        private readonly ServiceHost host;

        public OpdStandIn()
        {
            ClientSection clients = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            string address = clients.Endpoints.Cast<ChannelEndpointElement>().First(e => e.Contract == "OPD.IPlantSearchService").Address.ToString();
            // The port may be held for a while by another test run on this machine.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    host = OpdService.Program.Open(address, DataFolder);
                    return;
                }
                catch (Exception ex) when (attempt < 150 && (ex is System.Net.Sockets.SocketException || ex is AddressAlreadyInUseException))
                {
                    Thread.Sleep(2000);
                }
            }
        }

        public void Dispose()
        {
            host.Close();
        }
    }

    // Only what runs without WPF: the criteria read from the host's XML fragment, the OPD calls and the COM entry's
    // paths that end before the preview.
    public class PlantCatalogueCreatorTests : IClassFixture<OpdStandIn>
    {
        [Fact]
        public void ReadCriteria_TakesMembersByLocalName_InAnyOrder_WithInvariantNumbers()
        {
            CultureInfo saved = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                LabelingSearchRequest r = PlantCatalogueCreator.ReadCriteria(
                    "<c:Criteria xmlns:c='urn:host'><c:USDAZone>6.5</c:USDAZone><Name> maple </Name><PlantType>12</PlantType>"
                    + "<BloomColors>1,10</BloomColors><Exposure></Exposure><Shape>3</Shape></c:Criteria>");

                Assert.Equal("maple", r.Name);
                Assert.Equal(6.5, r.USDAZone);
                Assert.Equal(12, r.PlantType);
                Assert.Equal("1,10", r.BloomColors);
                Assert.Equal(0, r.Exposure);
                Assert.Null(r.FoliageColors);
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
            }
        }

        [Fact]
        public void FindPlants_ReturnsTheMatchingPlants_WithEachPlantsFirstImage()
        {
            byte[][] images;
            LabelingSearchResponse[] plants = PlantCatalogueCreator.FindPlants("<Criteria><Name>maple</Name><USDAZone>8.5</USDAZone></Criteria>", out images);

            Assert.Equal(new[] { "HC513" }, plants.Select(p => p.HorticopiaId));
            Assert.Equal("Acer rubrum", plants[0].BotanicalName);
            Assert.Equal(File.ReadAllBytes(Path.Combine(OpdStandIn.DataFolder, "images", "5131.jpg")), images.Single());
        }

        [Fact]
        public void CreatePlantCatalogue_ShowsNothingWithoutMatches_AndReportsErrorsInsteadOfThrowing()
        {
            Assert.False(ErrorShown(() => new PlantCatalogueCreator().CreatePlantCatalogue(IntPtr.Zero, "Client", "<Criteria><Name>no such plant</Name></Criteria>")));
            Assert.True(ErrorShown(() => new PlantCatalogueCreator().CreatePlantCatalogue(IntPtr.Zero, "Client", "<Criteria><Name>maple</Criteria>")));
        }

        /// <summary>Runs a job and closes the error dialog it shows; true when one was shown.</summary>
        private static bool ErrorShown(Action job)
        {
            bool shown = false;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.OfType<frmErrorMessage>().ToList())
                    {
                        shown = true;
                        f.Close();
                    }
                };
                timer.Start();
                job();
            }
            return shown;
        }
    }
}
