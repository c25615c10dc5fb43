/*
 * Tests the softscape labeling panel on its Legacy Q/M source through SSLabelDriver, with
 * LegacyQmServerFixture pointing the connection at the in-process server. Each test stores the
 * GarvoLioQM connection, opens the panel on a plant list file and switches its settings dialog to
 * Legacy before searching. Search sets the search type by index, types a name and clicks Search.
 * Results are read back as the grid's PlantSearchResult list, and a pick is checked on the
 * driver's current command item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarvoLio.Tests.SSLabel;
using SSLabel;
using Xunit;
using static GarvoLio.Tests.SSLabel.SSLabelDriver;

namespace GarvoLio.Tests.LegacyQm
{
    /// <summary>The softscape labeling panel with the Legacy Q/M source, against the legacy Q/M SQL Server stand-in.</summary>
    public class SSLabelLegacyTests : IClassFixture<SSLabelDriver>, IClassFixture<LegacyQmServerFixture>
    {
        readonly SSLabelDriver d;
        readonly LegacyQmServerFixture q;

        public SSLabelLegacyTests(SSLabelDriver driver, LegacyQmServerFixture server)
        {
            d = driver;
            q = server;
        }

        /// <summary>
        /// The as cast yields null when the grid is bound to anything else, so Rows.Single() would
        /// then throw.
        /// </summary>
        List<PlantSearchResult> Rows => Get<DataGrid>(d.Panel, "ResultsGrid").DataSource as List<PlantSearchResult>;

        /// <summary>
        /// searchType is an index into cboSearchType. In the item order asserted below, 0 is Legacy
        /// Q/M, 2 is the hot list and 3 is softscape kits.
        /// </summary>
        void Search(string name, int searchType)
        {
            Get<IconCombo>(d.Panel, "cboSearchType").SelectedIndex = searchType;
            Get<TextBox>(d.Panel, "txtName").Text = name;
            Get<Button>(d.Panel, "btnSearch").PerformClick();
        }

        /// <summary>Opens the panel on a plant list file and switches it to Legacy Q/M in its settings.</summary>
        void OpenLegacy()
        {
            d.Open(d.PlantFile());
            // The settings dialog is modal, so its handler is registered before the toolbar
            // handler opens it. Its OK must apply the Legacy choice before the search types are
            // read.
            WhenShown<frmLabelingSettings>(dlg =>
            {
                Get<RadioButton>(dlg, "radLegacy").Checked = true;
                Get<Button>(dlg, "cmdOK").PerformClick();
            });
            Call(d.Panel, "tsbtnSettings_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void LegacySource_FindsPlantsHotListAndKitsByNameAndFilters_AndPickingSendsTheItem()
        {
            q.Use("GarvoLioQM");
            d.Run(() =>
            {
                OpenLegacy();
                Assert.Equal(new object[] { "Legacy Q/M", "Online Plant Database", "Legacy Hot List", "Legacy Softscape Kits" },
                    Get<IconCombo>(d.Panel, "cboSearchType").Items.Cast<object>());
                ComboBox supplier = Get<ComboBox>(d.Panel, "cboSupplier"), category = Get<ComboBox>(d.Panel, "cboPlantType");
                Assert.Equal(new[] { "Any", "Stone Center Supply", "Green Acres Nursery", "Valley Rock & Block", "Brightwater Irrigation" },
                    supplier.Items.Cast<KeyValuePair<int, string>>().Select(i => i.Value));
                Assert.Equal(new[] { "Any", "Trees", "Shrubs", "Perennials", "Grasses" }, category.Items.Cast<KeyValuePair<int, string>>().Select(i => i.Value));

                // The lower-case "LAV" finds the lavender, so the name match ignores case. The
                // caption counts the rows found.
                Search("LAV", 0);
                Assert.Equal("1 Plants Found in your Q/M Plant List", Get<DataGrid>(d.Panel, "ResultsGrid").CaptionText);
                PlantSearchResult lavender = Rows.Single();
                Assert.Equal(new object[] { "Lavandula angustifolia 'Hidcote'", "n/a", 11.25M, "10,11", "4", "3", "4.5,4.5" },
                    new object[] { lavender.BotanicalName, lavender.Size, lavender.Price, lavender.BloomColors, lavender.LeafColors, lavender.Supplier, lavender.USDAZones });

                // Supplier 2 and category 3 narrow an empty-text search to one plant. Both are set
                // back to 0 afterwards so these filters do not carry into the hot-list and kit
                // searches.
                supplier.SelectedValue = 2;
                category.SelectedValue = 3;
                Search("", 0);
                Assert.Equal(new[] { "Echinacea purpurea" }, Rows.Select(r => r.BotanicalName));
                supplier.SelectedValue = 0;
                category.SelectedValue = 0;

                Search("", 2);
                Assert.Equal(new[] { "501", "502", "504", "506" }, Rows.Select(r => r.LocalId));

                // Kit search matches on kit name. Each row pairs a component plant with its kit.
                Search("border", 3);
                Assert.Equal(new[] { "Echinacea purpurea|Pollinator Border", "Lavandula angustifolia 'Hidcote'|Pollinator Border" },
                    Rows.Select(r => r.BotanicalName + "|" + r.KitName));
                DataGrid grid = Get<DataGrid>(d.Panel, "ResultsGrid");
                // Moving the current cell to row 1 picks the lavender row. The panel then updates
                // the driver's current item, whose first three fields and field 14 are checked.
                grid.CurrentCell = new DataGridCell(1, 1);
                Assert.Equal(new[] { "H3220", "504", "Hidcote English Lavender" }, d.Command.CurrentItem.Take(3));
                Assert.Equal("301", d.Command.CurrentItem[14]);
            });
            Assert.Empty(d.Errors);
        }

        [Fact]
        public void StandInStopped_SearchReportsTheFailureAndThePanelStaysUsable()
        {
            // The connection is stored before the panel opens, so opening succeeds and only the
            // later search meets the stopped server.
            q.Use("GarvoLioQM");
            d.Run(() =>
            {
                OpenLegacy();
                q.Stop();
                try
                {
                    Search("", 0);
                }
                finally
                {
                    // The server is restarted in finally so the shared fixture serves the
                    // following tests.
                    q.Start();
                }
                // The search controls must still be enabled after the failed search.
                Assert.True(Get<Button>(d.Panel, "btnSearch").Enabled);
                Assert.True(Get<TextBox>(d.Panel, "txtName").Enabled);
                Assert.True(Get<IconCombo>(d.Panel, "cboSearchType").Enabled);
            });
            // The failure is recorded exactly once, and that error carries the SqlException.
            Assert.Contains("SqlException", Assert.Single(d.Errors));
        }
    }
}
