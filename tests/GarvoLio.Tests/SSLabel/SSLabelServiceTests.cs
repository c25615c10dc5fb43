/*
 * Tests the plant-search panel against two WCF service hosts that each test opens afresh: one at
 * the client endpoint address from the config file, the other on a free loopback port. xUnit
 * builds a new instance for every test, so the constructor opens both hosts and Dispose closes
 * them, while the driver fixture is shared by all tests in the class. Each test body goes through
 * Run, which hands it to the driver and then requires that no errors were recorded. One test
 * covers online search by name and filters, picking a row, and a service that stops mid-session.
 * The other configures the website source through the settings dialogs, searches and picks, adds a
 * plant to the local file, and switches back to the local list.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Windows.Forms;
using Microsoft.Win32;
using SSLabel;
using Xunit;
using static GarvoLio.Tests.SSLabel.SSLabelDriver;

namespace GarvoLio.Tests.SSLabel
{
    /// <summary>
    /// The panel's searches of the Online Plant Database and of the Manage website, against the OPD and Lily stand-ins
    /// opened here for each test.
    /// </summary>
    public class SSLabelServiceTests : IClassFixture<SSLabelDriver>, IDisposable
    {
        /// <summary>
        /// One driver instance is shared by every test here, through IClassFixture.
        /// </summary>
        private readonly SSLabelDriver d;
        private readonly ServiceHost opd, lily;
        private readonly string lilyUrl;

        public SSLabelServiceTests(SSLabelDriver driver)
        {
            d = driver;
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            // The first configured client endpoint is used so the host listens exactly where the
            // panel's client will call.
            opd = OpdService.Program.Open(client.Endpoints[0].Address.ToString(), Path.Combine(bin, "data"));
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            lilyUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            lily = LilyService.Program.Open(lilyUrl + "/public/lilydata.svc", Path.Combine(bin, "data", "lily.xml"));
        }

        public void Dispose()
        {
            // Only hosts still open are closed, because the first test closes opd itself.
            foreach (ServiceHost host in new[] { opd, lily })
                if (host.State == CommunicationState.Opened)
                    host.Close();
        }

        /// <summary>
        /// The grid caption carries the result count and the source searched.
        /// </summary>
        private string Caption => Get<DataGrid>(d.Panel, "ResultsGrid").CaptionText;

        private static void Select(ComboBox cbo, string text)
        {
            // Items are matched by their displayed text; First throws if none matches, which fails
            // the test.
            cbo.SelectedIndex = Enumerable.Range(0, cbo.Items.Count).First(i => cbo.GetItemText(cbo.Items[i]) == text);
        }

        [Fact]
        public void OnlineSearch_ByNameAndFilters_PickSendsItemSelected_AndAStoppedServiceIsReported()
        {
            Run(() =>
            {
                d.Open(d.PlantFile());
                d.Search("maple", 1);
                // The online search is awaited by pumping until the caption reports its results.
                Pump(() => Caption.StartsWith("2 Plants Found in the online plant database"));
                Assert.Equal(new[] { "Acer rubrum", "Acer palmatum 'Bloodgood'" }, d.Rows.Select(r => r.BotanicalName));

                // Restricting plant type and zone narrows the same search from two plants to one.
                Select(Get<ComboBox>(d.Panel, "cboPlantType"), "Tree");
                Select(Get<ComboBox>(d.Panel, "cboZone"), "Zone 4a");
                d.Search("maple", 1);
                Pump(() => Caption.StartsWith("1 Plants Found"));
                d.Pick(0);
                Assert.StartsWith("ItemSelected(HorticopiaId=HC513; LocalId=0; CommonName=Red maple; BotanicalName=Acer rubrum; PlantTypes=12;",
                    d.Events("ItemSelected").Last());

                // The service stops: the panel reports it and stays usable, with its results.
                opd.Close();
                string message = null;
                // The failure appears in a modal message box, so a 50 ms timer polls the open
                // forms, reads the box's private text field by reflection and closes it, letting
                // the search return.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        // The timer is disposed before the box is closed so it cannot fire again.
                        timer.Dispose();
                        message = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                        box.Close();
                    }
                };
                timer.Start();
                d.Search("oak", 1);
                // Waiting for the Search button too makes sure the panel has left its busy state
                // before the asserts.
                Pump(() => message != null && Get<Button>(d.Panel, "btnSearch").Enabled);
                Assert.StartsWith("Sofscape Labeling was unable to connect to plantdb.example", message);
                Assert.True(Get<TextBox>(d.Panel, "txtName").Enabled);
                // The earlier single result stays in the grid after the failed search.
                Assert.Equal("Acer rubrum", d.Rows.Single().BotanicalName);
            });
        }

        [Fact]
        public void WebsiteSource_SearchAllFavouritesAndFilters_PickAndAddToMyPlantList_ThenLocalAgain()
        {
            // The path is kept outside Run so Saved can reread the same file later.
            string file = d.PlantFile();
            Run(() =>
            {
                d.Open(file);
                // The handlers are registered before the settings button is clicked; the inner one
                // answers the website settings dialog opened from within the outer dialog.
                WhenShown<frmLabelingSettings>(dlg =>
                {
                    WhenShown<frmLilySettings>(f =>
                    {
                        Get<TextBox>(f, "txtUrl").Text = lilyUrl;
                        Get<TextBox>(f, "txtUid").Text = "demo";
                        Get<TextBox>(f, "txtPwd").Text = "demo";
                        f.AcceptButton.PerformClick();
                    });
                    Get<RadioButton>(dlg, "radOnline").Checked = true;
                    Get<Button>(dlg, "cmdOK").PerformClick();
                });
                Get<ToolStripButton>(d.Panel, "tsbtnSettings").PerformClick();
                Assert.Equal(new object[] { "Manage Website", "Online Plant Database", "Manage Website Favorites" },
                    Get<IconCombo>(d.Panel, "cboSearchType").Items.Cast<object>());
                // The password is stored encrypted and read back as typed.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling"))
                    Assert.DoesNotContain("demo", (string)key.GetValue("LilyPWD"));
                Assert.Equal("demo", new global::SSLabel.Utility().LilyPwd);

                // An empty name lists the whole website list; index 2, the favourites entry, then
                // narrows it to two plants.
                d.Search("");
                Assert.Equal("5 Plants Found in your Manage Website plant list", Caption);
                d.Search("", 2);
                Assert.Equal(new[] { "Acer rubrum", "Buxus sempervirens" }, d.Rows.Select(r => r.BotanicalName));
                Select(Get<ComboBox>(d.Panel, "cboPlantType"), "Foundation Shrubs");
                d.Search("lav");
                Assert.Equal("Lavandula angustifolia", d.Rows.Single().BotanicalName);
                Select(Get<ComboBox>(d.Panel, "cboPlantType"), "Any");
                Select(Get<ComboBox>(d.Panel, "cboSupplier"), "Valley Landscape Depot");
                d.Search("r");
                // Each row is reduced to botanical name, size, supplier, price and custom category
                // joined by bars.
                Assert.Equal(new[] { "Acer rubrum|2\" cal.|2|189.00|1", "Quercus rubra|2\" cal.|2|215.00|1" },
                    d.Rows.Select(r => string.Join("|", r.BotanicalName, r.Size, r.Supplier, r.Price, r.CustomCategory)));

                // A click on the first row, current but not picked yet, picks it.
                DataGrid grid = Get<DataGrid>(d.Panel, "ResultsGrid");
                // The handler is called directly at a point two pixels inside cell (0,0), so the
                // hit test lands on the first row.
                System.Drawing.Rectangle cell = grid.GetCellBounds(0, 0);
                Call(d.Panel, "ResultsGrid_MouseDown", grid, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
                Assert.Equal("Valley Landscape Depot", Get<ListBox>(d.Panel, "lstProperties").Items.Cast<PropertyListItem>()
                    .Single(i => i.DisplayName == "Supplier").DisplayValue);
                Assert.StartsWith("ItemSelected(HorticopiaId=ACE-RUB; LocalId=L-1001; CommonName=Red Maple;", d.Events("ItemSelected").Single());
                Assert.EndsWith("Size=2\" cal.; KeyCode=Ar; Price=189.00; KitID=)", d.Events("ItemSelected").Single());
                // Running the menu's opening handler is what sets whether Add to Plant List is
                // enabled.
                Call(d.Panel, "ctxGrid_Opening", null, new CancelEventArgs());
                Assert.True(Get<ToolStripMenuItem>(d.Panel, "mnuAddToPlantList").Enabled);
                Call(d.Panel, "mnuAddToPlantList_Click", null, EventArgs.Empty);
                // Adding the picked plant leaves four plants in the saved file.
                Saved(file, l => l.Count == 4);

                // Back to the local plant list, which now holds the website's plant.
                WhenShown<frmLabelingSettings>(dlg =>
                {
                    Get<RadioButton>(dlg, "radLocal").Checked = true;
                    Get<Button>(dlg, "cmdOK").PerformClick();
                });
                Get<ToolStripButton>(d.Panel, "tsbtnSettings").PerformClick();
                Assert.Equal("My Plant List", Get<IconCombo>(d.Panel, "cboSearchType").Items[0]);
                d.Search("acer");
                // The added plant keeps the website's 189.00 price in the local list.
                Assert.Equal(189m, d.Rows.Single(r => r.Size == "2\" cal.").Price);
            });
        }

        /// <summary>
        /// Errors the driver collected while running the body fail the test even if every assert
        /// passed.
        /// </summary>
        private void Run(Action body)
        {
            d.Run(body);
            Assert.Empty(d.Errors);
        }
    }
}
