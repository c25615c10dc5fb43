/*
 * Drives the labeling panel end to end through a single shared SSLabelDriver fixture, whose UI
 * thread, temp folder and registry snapshot last for every test in the class. Each test body runs
 * on that UI thread through Run, which opens nothing itself: the body calls Open, so the registry
 * values and plant list path are written before the host starts. Results are then read from the
 * panel's private controls, from the event lines the command logs, and from the plant list file
 * once the panel's background save has rewritten it. Tests that expect an error dialog call d.Run
 * directly and count the collected dialog texts afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using SSLabel;
using SSLabel.OPD;
using Xunit;
using static GarvoLio.Tests.SSLabel.SSLabelDriver;

namespace GarvoLio.Tests.SSLabel
{
    /// <summary>The softscape labeling panel's jobs, driven through the CAD host stand-in as the host drives the panel.</summary>
    public class SSLabelTests : IClassFixture<SSLabelDriver>
    {
        /// <summary>
        /// The same driver instance is injected into every test, so state such as Host and Errors
        /// is reset per run by the driver, not per class.
        /// </summary>
        private readonly SSLabelDriver d;

        public SSLabelTests(SSLabelDriver driver)
        {
            d = driver;
        }

        /// <summary>
        /// Fails the test when any error dialog was caught during the body; the driver clears
        /// Errors at the start of each run.
        /// </summary>
        private void Run(Action body)
        {
            d.Run(body);
            Assert.Empty(d.Errors);
        }

        private List<PlantSearchResult> Rows => d.Rows;

        private void Search(string name, int searchType = 0) => d.Search(name, searchType);

        private void Pick(int row) => d.Pick(row);

        [Fact]
        public void OpenPanel_CreatesMyPlantListAndSendsTheStartupEvents()
        {
            // An existing My Plant List.dpl in the user's documents folder is moved into the temp
            // folder and moved back in finally, so the test can check that the panel creates it.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Plant List.dpl");
            string aside = Path.Combine(d.Folder, "aside.dpl");
            if (File.Exists(file)) File.Move(file, aside);
            try
            {
                Run(() =>
                {
                    d.Open("");
                    // With LabelStyle 0 from Open, the panel reports text mode and key mode both
                    // off on load.
                    Assert.Equal(new[] { "PanelLoad()", "TextModeChanged(False)", "KeyModeChanged(False)" }, d.Command.Events);
                    Assert.True(File.Exists(file));
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(EditorKey))
                        Assert.Equal(file, key.GetValue("LastOpenedFilePath"));
                    // The newly created list is empty, so the plant data holds zero plants.
                    Assert.Equal(0, d.Panel.Utility.plantData.PlantList.Count);
                    Assert.Equal(new object[] { "My Plant List", "Online Plant Database", "My Hot List" },
                        Get<IconCombo>(d.Panel, "cboSearchType").Items.Cast<object>());
                });
            }
            finally
            {
                File.Delete(file);
                if (File.Exists(aside)) File.Move(aside, file);
            }
        }

        [Fact]
        public void Search_WithAPlantListThatCannotBeRead_AsksToConnect()
        {
            // Plain text that PlantRepository cannot parse, so loading it raises an error dialog.
            string file = Path.Combine(d.Folder, "broken.dpl");
            File.WriteAllText(file, "not a plant list");
            // d.Run rather than Run, because exactly one error dialog is expected and checked
            // after the body.
            d.Run(() =>
            {
                d.Open(file);
                // Waits up to three seconds for the load error dialog to be caught and closed by
                // the driver's timer.
                Pump(() => d.Errors.Count > 0, 3000);
                Assert.Null(d.Panel.Utility.plantData);
                Search("");
                Assert.Equal("You are not connected to a Plant List. Please click Settings to find or create one.",
                    Get<DataGrid>(d.Panel, "ResultsGrid").CaptionText);
            });
            // Only the load error; the search on the failed list sets a caption instead of showing
            // a dialog.
            Assert.Single(d.Errors);
        }

        [Fact]
        public void Search_PlantListAndHotList_OneRowPerSize_ByNameAndFilters()
        {
            Run(() =>
            {
                d.Open(d.PlantFile());
                DataGrid grid = Get<DataGrid>(d.Panel, "ResultsGrid");
                // The caption counts rows, not plants: three plants give four rows, because Acer
                // rubrum has two sizes and the rose, with no size, gets one row sized None.
                Assert.Equal("4 Plants Found in your Plant List", grid.CaptionText);
                Assert.Equal(new[] { "5 gal", "15 gal", "1 gal", "None" }, Rows.Select(r => r.Size));
                Assert.Equal(12, grid.TableStyles[0].GridColumnStyles.Count);
                Assert.IsType<CDataGridPriceColumn>(grid.TableStyles[0].GridColumnStyles["Price"]);

                // Matches Rosa 'Iceberg' with an upper-case fragment, so the name search ignores
                // case.
                Search("ICE");
                Assert.Equal(new[] { "Iceberg rose" }, Rows.Select(r => r.CommonName));

                // Index 2 of the search list is My Hot List, which returns only the 5 gal Acer
                // size flagged as a hot list item, at price 20.
                Search("", 2);
                Assert.Equal(new[] { "Acer rubrum|5 gal|20" }, Rows.Select(r => r.BotanicalName + "|" + r.Size + "|" + r.Price.ToString("0.##")));

                IconCombo exposure = Get<IconCombo>(d.Panel, "cboExposure");
                // This exposure choice keeps only the Acer rows; Acer has exposures 2 and 3, the
                // other two plants 3 and 3.
                exposure.SelectedIndex = 2;
                Search("");
                Assert.Equal(new[] { "5 gal", "15 gal" }, Rows.Select(r => r.Size));
                exposure.SelectedIndex = 0;
                // With this colour box checked only the lavender is left; adding plant type 12,
                // which is the Acer's type, rules out the lavender too, so nothing is found.
                Get<CheckBox>(d.Panel, "bc9").Checked = true;
                Search("");
                Assert.Equal(new[] { "Lavandula angustifolia" }, Rows.Select(r => r.BotanicalName));
                Get<IconCombo>(d.Panel, "cboPlantType").SelectedValue = 12;
                Search("");
                // An empty result clears the data source rather than binding an empty list.
                Assert.Null(grid.DataSource);
                Assert.Equal("No plants were found that match the current criteria.", grid.CaptionText);

                Call(d.Panel, "lnkClear_LinkClicked", null, null);
                // USDA zone 7 lies inside the lavender's 5 to 9 range; the other plants have no
                // USDA zones set.
                Get<IconCombo>(d.Panel, "cboZone").SelectedValue = 7.0;
                Search("");
                Assert.Equal(new[] { "Lavandula angustifolia" }, Rows.Select(r => r.BotanicalName));
                Get<RadioButton>(d.Panel, "radSunset").Checked = true;
                // Sunset list index 14 finds the rose, the only plant with SunsetZones[13] set.
                Get<ComboBox>(d.Panel, "cboSunsetZone").SelectedIndex = 14;
                Search("");
                Assert.Equal(new[] { "Iceberg rose" }, Rows.Select(r => r.CommonName));

                Call(d.Panel, "lnkClear_LinkClicked", null, null);
                Search("");
                // After clearing the filters all four rows are back.
                Assert.Equal(4, Rows.Count);
            });
        }

        [Fact]
        public void PickResult_FillsTheDetailsAndSendsTheFifteenFields()
        {
            Run(() =>
            {
                d.Open(d.PlantFile());
                // Row 1 is the 15 gal Acer rubrum, following the row order 5 gal, 15 gal, 1 gal,
                // None.
                Pick(1);
                string[] item = d.Command.CurrentItem;
                // The host receives sixteen strings, the last one empty.
                Assert.Equal(16, item.Length);
                Assert.Equal("", item[15]);
                Plant acer = d.Panel.Utility.plantData.PlantList.Items.First(p => p.BotanicalName == "Acer rubrum");
                // The values trace back to PlantFile: HorticopiaId HC513, plant type 12, exposures
                // 2 and 3, size 15 gal, and a generated key code Ar.
                Assert.Equal(new[] { "HC513", acer.Id.ToString(), "Red maple", "Acer rubrum", "12", "2,3", "2,2", "10", "2", "", "1,1", "15 gal", "Ar" },
                    item.Take(13));
                // The price is parsed rather than compared as text, so the format of 60 does not
                // matter.
                Assert.Equal(60M, decimal.Parse(item[13]));
                Assert.Equal("Acer rubrum", Get<Label>(d.Panel, "lblGridName").Text);
                Assert.Contains(Get<ListBox>(d.Panel, "lstProperties").Items.Cast<PropertyListItem>(), i => i.DisplayName == "Weblink");
                Assert.Equal("Ar", d.Panel.txtKeyCode.Text);
            });
        }

        [Fact]
        public void KeyCode_IsSentAndKeptManualInThePlantList_AndALongCodeIsRefused()
        {
            // The file path is kept so the saved list can be reopened after the panel writes it.
            string file = d.PlantFile();
            d.Run(() =>
            {
                // Label style 2 is the one that shows the key code box, as the label style test
                // also shows.
                d.Open(file, labelStyle: 2);
                Assert.True(d.Panel.txtKeyCode.Visible);
                // Row 2 is the 1 gal English lavender.
                Pick(2);
                d.Panel.txtKeyCode.Text = "LAV";
                Call(d.Panel, "txtKeyCode_KeyUp", null, new KeyEventArgs(Keys.Return));
                Assert.Equal("KeyCodeChanged(LAV)", d.Events("KeyCodeChanged").Single());
                // Saved keeps reopening the file until the new code is there, since the panel
                // saves in the background; the code is stored as manually altered.
                GarvoLio.PlantList saved = Saved(file, l => l.Items.Any(p => p.KeyCode.Code == "LAV"));
                Assert.True(saved.Items.Single(p => p.CommonName == "English lavender").KeyCode.IsManuallyAltered);
                Assert.Equal("LAV", Rows[2].KeyCode);

                // A four-letter code is refused with one error dialog, which is why this test uses
                // d.Run and checks Errors afterwards.
                d.Panel.txtKeyCode.Text = "LAVE";
                Call(d.Panel, "txtKeyCode_KeyUp", null, new KeyEventArgs(Keys.Return));
                Pump(() => d.Errors.Count > 0, 3000);
            });
            Assert.Single(d.Errors);
        }

        [Fact]
        public void LabelStyle_SendsTextAndKeyModes()
        {
            Run(() =>
            {
                d.Open(d.PlantFile());
                ToolStripComboBox style = Get<ToolStripComboBox>(d.Panel, "tscboLabelStyle");
                // Each style change sends both modes: style 1 turns text mode on, style 2 turns
                // key mode on too, style 0 turns both off; the first entry of each list comes from
                // the panel load.
                style.SelectedIndex = 1;
                style.SelectedIndex = 2;
                Assert.True(d.Panel.txtKeyCode.Visible);
                style.SelectedIndex = 0;
                Assert.False(d.Panel.txtKeyCode.Visible);
                Assert.Equal(new[] { "TextModeChanged(False)", "TextModeChanged(True)", "TextModeChanged(True)", "TextModeChanged(False)" }, d.Events("TextModeChanged"));
                Assert.Equal(new[] { "KeyModeChanged(False)", "KeyModeChanged(False)", "KeyModeChanged(True)", "KeyModeChanged(False)" }, d.Events("KeyModeChanged"));
            });
        }

        [Fact]
        public void Quantity_MeasureAndUnits_GoToTheHostAndBack()
        {
            Run(() =>
            {
                // AutoMinimize 1 makes the panel minimize while a label is placed; the host
                // restores it afterwards.
                d.Open(d.PlantFile(), autoMinimize: 1);
                Pick(2);
                d.Panel.txtQty.Text = "2.5";
                Get<Button>(d.Panel, "btnInsert").PerformClick();
                Assert.Equal("QuantitySet(2.5)", d.Events("QuantitySet").Single());
                // A typed quantity is not rounded; the host restores the minimized panel after placing the label.
                Pump(() => d.Command.Placed.Count == 1);
                Assert.StartsWith("Label [English lavender / Lavandula angustifolia] qty 2.5 measure 0", d.Command.Placed.Single());
                Assert.Equal(FormWindowState.Normal, d.Panel.WindowState);

                // A quantity that is not a number sends no QuantitySet, so the count stays at one.
                d.Panel.txtQty.Text = "none";
                Get<Button>(d.Panel, "btnInsert").PerformClick();
                Assert.Single(d.Events("QuantitySet"));

                Get<ComboBox>(d.Panel, "cboTools").SelectedIndex = 4;
                Get<Button>(d.Panel, "btnMeasure").PerformClick();
                Assert.Equal("ToolSelected(4)", d.Events("ToolSelected").Single());
                // AutoRound is written as 1 by Open, so rounding reports on.
                Assert.Equal(1, d.Command.Panel.RoundingOn());

                // Values set by the host update the units box and the quantity text without
                // echoing MTypeSet back; only the later user change to index 1 sends it.
                d.Command.Panel.SetUnits(1);
                d.Command.Panel.SSLabelMTypeSet(2);
                d.Command.Panel.SSLabelQtySet(30.4);
                ComboBox units = Get<ComboBox>(d.Panel, "cboUnits");
                Assert.Equal("Meters", units.SelectedItem);
                Assert.Equal("30.4", d.Panel.txtQty.Text);
                Assert.Empty(d.Events("MTypeSet"));
                units.SelectedIndex = 1;
                Assert.Equal("MTypeSet(1)", d.Events("MTypeSet").Single());

                // Return in the quantity box places a label as the Insert button does, now with
                // measure type 1.
                Call(d.Panel, "txtQty_KeyUp", null, new KeyEventArgs(Keys.Return));
                Pump(() => d.Command.Placed.Count == 2);
                Assert.Contains(" qty 30.4 measure 1 ", d.Command.Placed.Last());

                // Auto Count: the host counts the labels placed for the current plant.
                Get<ComboBox>(d.Panel, "cboTools").SelectedIndex = 6;
                Get<Button>(d.Panel, "btnMeasure").PerformClick();
                Assert.Equal("AutoCountClick()", d.Events("AutoCountClick").Single());
                // Two labels have been placed for the lavender, so the host's count fills in 2.
                Assert.Equal("2", d.Panel.txtQty.Text);
            });
        }

        [Fact]
        public void AddResult_ToMyPlantListAndMyHotList()
        {
            string file = d.PlantFile();
            Run(() =>
            {
                d.Open(file);
                // Row 1 is the 15 gal Acer size, which becomes a hot list item in the file.
                Pick(1);
                Call(d.Panel, "mnuAddToHotList_Click", null, EventArgs.Empty);
                Saved(file, l => l.Items.Any(p => p.Sizes.Any(s => s.Size == "15 gal" && s.IsHotListItem)));

                // The answer of an online search, as the service callback hands it to the panel.
                Get<IconCombo>(d.Panel, "cboSearchType").SelectedIndex = 1;
                // Two online results replace the grid rows without any service call.
                d.Panel.UpdateUI(new[]
                {
                    new LabelingSearchResponse { Id = 7, HorticopiaId = "HC700", BotanicalName = "Quercus virginiana", CommonName = "Southern live oak",
                        PlantTypes = "12", Exposure = "2,3", Moisture = "1,2", BloomColors = "4", FoliageColors = "2", USDAZones = "7,10.5",
                        SunsetZones = "4-6", SunsetZonesVerbose = "4,5,6" },
                    new LabelingSearchResponse { Id = 8, HorticopiaId = "HC800", BotanicalName = "Festuca glauca", CommonName = "Blue fescue",
                        PlantTypes = "5", Exposure = "3,3", Moisture = "1,1", BloomColors = "", FoliageColors = "1", USDAZones = "4,8",
                        SunsetZones = "", SunsetZonesVerbose = "" }
                });
                Assert.Equal(2, Rows.Count);
                Pick(0);
                Call(d.Panel, "mnuAddToPlantList_Click", null, EventArgs.Empty);
                // Adding the oak raises the plant count from three to four; adding the fescue to
                // the hot list also adds it to the plant list, giving five.
                Saved(file, l => l.Count == 4);
                Pick(1);
                Call(d.Panel, "mnuAddToHotList_Click", null, EventArgs.Empty);

                GarvoLio.PlantList saved = Saved(file, l => l.Count == 5);
                Plant oak = saved.Items.Single(p => p.HorticopiaId == "HC700");
                Assert.Equal("Southern live oak", oak.CommonName);
                // PlantTypes 12 sets the twelfth category, index 11.
                Assert.True(oak.PlantCategories[11].Value);
                // The zones come from SunsetZonesVerbose, which lists 4, 5 and 6.
                Assert.Equal(new[] { 4, 5, 6 }, oak.SunsetZones.Where(z => z.Value).Select(z => z.Zone));
                Assert.Equal("2,3|1,2|7,10.5", string.Format("{0},{1}|{2},{3}|{4},{5}", oak.Exposure1.Id, oak.Exposure2.Id, oak.Moisture1.Id, oak.Moisture2.Id, oak.UsdaHardinessZone1.Id, oak.UsdaHardinessZone2.Id));
                // Online plants are stored with a single size named None; only the one added
                // through the hot list has it flagged.
                Assert.Equal(new[] { "None" }, oak.Sizes.Select(s => s.Size));
                Assert.False(oak.Sizes[0].IsHotListItem);
                Plant fescue = saved.Items.Single(p => p.HorticopiaId == "HC800");
                Assert.True(fescue.Sizes.Single().IsHotListItem);
                // FoliageColors 1 sets the first foliage colour, index 0.
                Assert.True(fescue.FoliageColors[0].Value);
            });
        }

        [Fact]
        public void Settings_ColumnsLeaderSettingsAndPanelBehaviour_SavedOnOk_AndThePlantListReloaded()
        {
            string file = d.PlantFile();
            Run(() =>
            {
                d.Open(file);
                // The settings dialog is modal, so the handler must be registered before the
                // button click that shows it; the click returns only after the dialog closes.
                WhenShown<frmLabelingSettings>(dlg => Get<Button>(dlg, "btnLeaderSettings").PerformClick());
                Get<ToolStripButton>(d.Panel, "tsbtnSettings").PerformClick();
                // The leader settings button closes the dialog through the host's AttributesClick,
                // and both windows are enabled again afterwards.
                Assert.Equal("AttributesClick()", d.Events("AttributesClick").Single());
                Assert.True(d.Panel.Enabled && d.Host.Enabled);

                WhenShown<frmLabelingSettings>(dlg =>
                {
                    // Registered inside the first handler so it acts on the columns dialog opened
                    // by the next click.
                    WhenShown<frmColumns>(cols =>
                    {
                        DataGridView grid = Get<DataGridView>(cols, "grdColumns");
                        grid.Rows[2].Cells[0].Value = false;
                        grid.Rows[0].Cells[1].Value = "Latin, Name";
                        Get<Button>(cols, "cmdOK").PerformClick();
                    });
                    Get<Button>(dlg, "btnColumnSettings").PerformClick();
                    Get<CheckBox>(dlg, "chkAutoMinimize").Checked = false;
                    Get<CheckBox>(dlg, "chkAutoRounding").Checked = false;
                    // The plant list editor adds a plant meanwhile.
                    PlantRepository editor = new PlantRepository();
                    // Writing the file while the dialog is open checks that OK reloads the plant
                    // list from disk.
                    editor.OpenFile(file).Add(new Plant { BotanicalName = "Hosta plantaginea", CommonName = "August lily" });
                    editor.SaveFile();
                    Get<Button>(dlg, "cmdOK").PerformClick();
                });
                Get<ToolStripButton>(d.Panel, "tsbtnSettings").PerformClick();

                GridColumnStylesCollection columns = Get<DataGrid>(d.Panel, "ResultsGrid").TableStyles[0].GridColumnStyles;
                // Unchecking row 2 hides the Size column, leaving 11 of 12; the comma typed into
                // the header is dropped when it is shown.
                Assert.Equal(11, columns.Count);
                Assert.Equal("Latin Name", columns[0].HeaderText);
                Assert.Null(columns["Size"]);
                Assert.Equal(0, d.Command.Panel.AutominimizeOn());
                Search("hosta");
                Assert.Equal("August lily", Rows.Single().CommonName);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
                    Assert.Equal(new object[] { 0, 0, 1 }, new[] { key.GetValue("AutoMinimize"), key.GetValue("AutoRound"), key.GetValue("AutoSetMode") });
                ColumnSettings stored = new ColumnSettings();
                // The stored column states show the third column off and every other one on.
                Assert.Equal("1,1,0,1,0,1,1,1,1,1,1,1,1", string.Join(",", Enumerable.Range(0, stored.Count).Select(i => stored[i].ColumnState ? "1" : "0")));
            });
        }

        [Fact]
        public void Close_ByEscAndByTheHost_SavesTheSettings()
        {
            Run(() =>
            {
                d.Open(d.PlantFile());
                Get<ToolStripComboBox>(d.Panel, "tscboLabelStyle").SelectedIndex = 1;
                // Character 27 is Escape, which closes the panel and sends PanelClose then
                // PanelShutdown.
                Call(d.Panel, "frmLabel_KeyPress", null, new KeyPressEventArgs('\u001B'));
                Assert.Equal(new[] { "PanelClose()", "PanelShutdown()" }, d.Command.Events.Skip(d.Command.Events.Count - 2));
                Assert.False(d.Panel.Visible);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
                    Assert.Equal(1, key.GetValue("LabelStyle"));

                // Reopening the command shows the same panel again with a new PanelLoad.
                d.Command.Open();
                Assert.True(d.Panel.Visible);
                Assert.Equal("PanelLoad()", d.Events("PanelLoad").Last());
                // Closing from the host side also shuts the panel down, so PanelShutdown is logged
                // twice in all.
                d.Command.Panel.CloseForm();
                Assert.False(d.Panel.Visible);
                Assert.Equal(2, d.Events("PanelShutdown").Count);
            });
        }
    }
}
