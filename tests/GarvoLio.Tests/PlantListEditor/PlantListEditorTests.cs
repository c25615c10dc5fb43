using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using GarvoLio.Logging;
using GarvoLio.OPD;
using Xunit;

namespace GarvoLio.Tests.PlantListEditor
{
    /// <summary>
    /// Runs the OPD stand-in in this process, and a second application domain for the code of PlantListEditor.exe.
    /// That exe holds WPF types, which Mono cannot load: once it is loaded, Mono's lookup of a client endpoint in
    /// the config (which scans every loaded assembly's types) fails, so it is kept out of the test domain.
    /// </summary>
    public sealed class EditorDomain : IDisposable
    {
        public const string Address = "http://127.0.0.1:18732/PlantSearchService.svc";
        private readonly ServiceHost host;
        private readonly AppDomain domain = AppDomain.CreateDomain("PlantListEditor", null, AppDomain.CurrentDomain.SetupInformation);

        public EditorDomain()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            // The port may be held for a while by another test run on this machine: wait for it.
            for (int attempt = 1; host == null; attempt++)
            {
                try { host = OpdService.Program.Open(Address, data); }
                catch (Exception e) when (attempt < 90 && (e is CommunicationException || e is System.Net.Sockets.SocketException || e is System.Net.HttpListenerException))
                {
                    Thread.Sleep(2000);
                }
            }
        }

        /// <summary>Runs the call in the editor's domain and returns what it passed to Return.</summary>
        public string[] Run(CrossAppDomainDelegate call)
        {
            domain.DoCallBack(call);
            return (string[])domain.GetData("result");
        }

        public void Dispose()
        {
            host.Close();
            AppDomain.Unload(domain);
        }
    }

    /// <summary>
    /// What the calls in the editor's domain use. It is internal, and the test classes name no type of the exe in
    /// their signatures, so that the test runner's discovery does not load PlantListEditor.exe into the test domain.
    /// </summary>
    internal static class Editor
    {
        public static void Return(params string[] result) { AppDomain.CurrentDomain.SetData("result", result); }

        public static PlantSearchServiceClient Client(string address = EditorDomain.Address)
        {
            return new PlantSearchServiceClient(new BasicHttpBinding(), new EndpointAddress(address));
        }

        /// <summary>Waits for the *Completed event of an *Async call, as the windows do.</summary>
        public static T Completed<T>(Action<EventHandler<T>> start) where T : EventArgs
        {
            T result = null;
            var done = new ManualResetEvent(false);
            start((s, e) => { result = e; done.Set(); });
            if (!done.WaitOne(30000)) throw new TimeoutException("the call did not complete");
            return result;
        }

        /// <summary>The fields the Update* methods of OPDWizard and BulkMatch parse, joined by '|'.</summary>
        public static string[] Rows(LabelingSearchResponse[] rows)
        {
            return rows.Select(r => string.Join("|", r.HorticopiaId, r.PlantTypes, r.BloomColors, r.FoliageColors,
                r.SunsetZonesVerbose, r.Exposure, r.Moisture, r.USDAZones, r.BotanicalName)).ToArray();
        }
    }

    /// <summary>
    /// The Plant List Editor's OPD calls made as its windows make them (BulkMatch synchronously, OPDWizard and
    /// OPDMatchSingle through the *Async methods and *Completed events), and the answers read in the formats the
    /// windows parse.
    /// </summary>
    public class OpdClientTests : IClassFixture<EditorDomain>
    {
        private readonly EditorDomain editor;

        public OpdClientTests(EditorDomain editor) { this.editor = editor; }

        private static int[] Ints(string list)
        {
            return list.Length == 0 ? new int[0] : list.Split(',').Select(int.Parse).ToArray();
        }

        /// <summary>Each field holds what the Update* methods look up in the model.</summary>
        private static void AssertParses(string row)
        {
            string[] f = row.Split('|');
            var plant = new Plant();
            Assert.All(Ints(f[1]), id => Assert.InRange(id, 1, plant.PlantCategories.Count));
            Assert.All(Ints(f[2]), id => Assert.InRange(id, 1, plant.FlowerColors.Count));
            Assert.All(Ints(f[3]), id => Assert.InRange(id, 1, plant.FoliageColors.Count));
            Assert.All(Ints(f[4]), id => Assert.InRange(id, 1, plant.SunsetZones.Count));
            Assert.Equal(2, Ints(f[5]).Count(id => new ExposureCollection().Any(x => x.Id == id)));
            Assert.Equal(2, Ints(f[6]).Count(id => new MoistureCollection().Any(x => x.Id == id)));
            Assert.Equal(2, f[7].Split(',').Select(double.Parse).Count(z => new UsdaHardinessZoneCollection().Any(x => x.Id == z)));
        }

        [Fact]
        public void BulkMatch_MatchPlant_finds_the_plant_from_its_name_parts()
        {
            // BulkMatch sends "Acer palmatum 'Bloodgood'" without punctuation, with genus, epithet and cultivar.
            var found = editor.Run(() => Editor.Return(Editor.Client()
                .MatchPlant("Acer palmatum Bloodgood", "Acer", "palmatum", "Bloodgood")
                .Select(r => r.HorticopiaID + "|" + r.BotanicalName).ToArray()));

            Assert.Equal(new[] { "HC514|Acer palmatum 'Bloodgood'" }, found);
        }

        [Fact]
        public void PlantMatch_groups_the_candidates_of_a_genus_under_the_plant()
        {
            var children = editor.Run(() =>
            {
                var match = new PlantMatch(Guid.NewGuid().ToString(), "Acer", "Maple");
                match.SetChildren(Editor.Client().MatchPlant("Acer", "Acer", "", ""));
                Editor.Return(match.PotentialMatches
                    .Select(m => m.HorticopiaId + "|" + m.Botanical + "|" + (m.Parent == match) + "|" + match.HorticopiaId).ToArray());
            });

            Assert.Equal(new[] { "HC513|Acer rubrum|True|", "HC514|Acer palmatum 'Bloodgood'|True|" }, children.OrderBy(c => c));
        }

        [Fact]
        public void OPDMatchSingle_MatchPlantSearch_completes_with_the_plants_named_like_the_text()
        {
            var names = editor.Run(() =>
            {
                var client = Editor.Client();
                var e = Editor.Completed<MatchPlantSearchCompletedEventArgs>(h =>
                {
                    client.MatchPlantSearchCompleted += h;
                    client.MatchPlantSearchAsync("maple");
                });
                Editor.Return(e.Result.Select(r => r.CommonName).ToArray());
            });

            Assert.Equal(new[] { "Bloodgood Japanese maple", "Red maple" }, names.OrderBy(n => n));
        }

        [Fact]
        public void OPDWizard_DownloadPlants_completes_with_the_plants_of_the_zone_and_type()
        {
            var rows = editor.Run(() =>
            {
                // OPDWizard sends the chosen USDA zone's Id twice and the ticked plant type ids (12 = Tree).
                double zone7A = new UsdaHardinessZoneCollection().First(z => z.Name == "7A").Id;
                var client = Editor.Client();
                var e = Editor.Completed<DownloadPlantsCompletedEventArgs>(h =>
                {
                    client.DownloadPlantsCompleted += h;
                    client.DownloadPlantsAsync(string.Format("{0},{0}", zone7A), "", "12");
                });
                Editor.Return(Editor.Rows(e.Result));
            });

            Assert.Equal(new[] { "Acer palmatum 'Bloodgood'", "Acer rubrum" }, rows.Select(r => r.Split('|').Last()));
            Assert.All(rows, AssertParses);
        }

        [Fact]
        public void BulkMatch_DownloadPlantsByHortIds_returns_the_culture_data_of_the_ids_sent()
        {
            var rows = editor.Run(() => Editor.Return(Editor.Rows(Editor.Client().DownloadPlantsByHortIds("'HC513','HC602'"))));

            Assert.Equal(new[] { "HC513", "HC602" }, rows.Select(r => r.Split('|')[0]).OrderBy(id => id));
            Assert.All(rows, AssertParses);
        }

        [Fact]
        public void A_service_that_cannot_be_reached_completes_with_exactly_EndpointNotFoundException()
        {
            // The windows compare the error type exactly to show "could not connect".
            var error = editor.Run(() =>
            {
                var client = Editor.Client("http://127.0.0.1:1/PlantSearchService.svc");
                var e = Editor.Completed<MatchPlantCompletedEventArgs>(h =>
                {
                    client.MatchPlantCompleted += h;
                    client.MatchPlantAsync("Acer rubrum", "Acer", "", "rubrum");
                });
                Editor.Return(e.Error.GetType().FullName);
            });

            Assert.Equal(new[] { typeof(EndpointNotFoundException).FullName }, error);
        }
    }

    public class LoggerTests
    {
        [Fact]
        public void About_switches_the_log_level_on_again_after_off_and_finds_the_log_file()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GarvoLio");
            Assert.Equal(Path.Combine(folder, "GarvoLio.Tests.log"), Path.GetFullPath(Logger.LogFile));
            try
            {
                Logger.TurnLoggingOff();
                Assert.Equal("OFF", Logger.CurrentLoggerName);
                Logger.Log.Error(Line("while off"));
                Assert.DoesNotContain(Line("while off"), ReadLog());

                Logger.SetLoggingToAll();
                Assert.Equal("ALL", Logger.CurrentLoggerName);
                Logger.Log.Debug(Line("all"));
                Assert.Contains(Line("all"), ReadLog());

                Logger.TurnLoggingOff();
                Logger.SetLoggingToError();
                Assert.Equal("ERROR", Logger.CurrentLoggerName);
                Logger.Log.Debug(Line("debug under errors only"));
                Logger.Log.Error(Line("errors only"));
                string log = ReadLog();
                Assert.Contains(Line("errors only"), log);
                Assert.DoesNotContain(Line("debug under errors only"), log);
            }
            finally
            {
                Logger.SetLoggingToError();
            }
        }

        private readonly string run = Guid.NewGuid().ToString("N");

        private string Line(string what) { return what + " " + run; }

        private static string ReadLog()
        {
            using (var reader = new StreamReader(new FileStream(Logger.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }
    }
}
