/*
 * Drives the design-labeling panel end to end through one shared PanelDriver. Each test runs its
 * body on the driver's single UI thread through Run, which closes the host afterward and then
 * fails the test if an error dialog appeared or a dialog action failed. Tests open the panel on a
 * fresh label file, reach private controls and handlers by reflection (Get, Call), and check the
 * command lines the host logged (Events, LastItem). A dialog is handled by arming WhenShown or
 * Answer before the click that opens it, so the timer fires inside that dialog's modal loop.
 * User-wide state (a documents-folder file, registry values, thread culture) is put back in
 * finally blocks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DesignLabeling;
using Microsoft.Win32;
using Xunit;
using static GarvoLio.Tests.DesignLabeling.PanelDriver;

namespace GarvoLio.Tests.DesignLabeling
{
    /// <summary>The design-labeling panel's jobs, driven through the CAD host stand-in as the host drives the panel.</summary>
    public class DesignLabelingTests : IClassFixture<PanelDriver>
    {
        /// <summary>
        /// One fixture instance serves every test in the class, so all tests share its UI thread
        /// and its Lily process.
        /// </summary>
        private readonly PanelDriver d;

        public DesignLabelingTests(PanelDriver driver)
        {
            d = driver;
        }

        private void Run(Action body)
        {
            // Errors belongs to the shared fixture and Failures is static, so both still hold the
            // previous test's entries until cleared here.
            d.Errors.Clear();
            Failures.Clear();
            d.Ui(() =>
            {
                // An exception that follows a recorded dialog failure is swallowed, because
                // Failures already carries the cause and is asserted below; any other exception
                // leaves Ui and fails the test. The finally block disposes every form, so the next
                // test starts with none open.
                try { body(); }
                catch (Exception) when (Failures.Count > 0) { }
                finally { d.CloseHost(); }
            });
            // These run on the test thread after Ui returns, so an error dialog that the watch
            // timer closed fails the test even if the body passed.
            Assert.Empty(d.Errors);
            Assert.Empty(Failures);
        }

        [Fact]
        public void OpenPanel_CreatesTheLabelFileAndSendsTheStartupCommands()
        {
            // Opening with an empty path makes the panel create this default file; an existing one
            // is moved into the temp folder and moved back in finally.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Design Labels.dlb");
            string aside = Path.Combine(d.Folder, "aside.dlb");
            if (File.Exists(file)) File.Move(file, aside);
            try
            {
                Run(() =>
                {
                    d.Open("");
                    // PanelLoad must be the first logged event; the other startup commands are
                    // checked with Contains, so their order is free.
                    Assert.Equal("PanelLoad()", d.Command.Events[0]);
                    Assert.Contains("IssueCLICommand( SHOWQTY OFF )", d.Command.Events);
                    Assert.Contains("IssueCLICommand(SELECT LAYER TRANSPARENT ACTIVE 54^r)", d.Command.Events);
                    Assert.Contains("IssueCLICommand(SHOW LAYER 54 ^r)", d.Command.Events);
                    Assert.Contains("IssueCLICommand( USEQTY OFF QTYF 0 )", d.Command.Events);
                    Assert.Contains("IssueCLICommand(MEASTYP 0 )", d.Command.Events);
                    Assert.Contains("TextModeChanged(False)", d.Command.Events);
                    // Element 1 of LastItem is the label text; with a new file the selected label
                    // is the placeholder.
                    Assert.Equal("<New Descriptive Label>", d.LastItem()[1]);
                    Assert.True(File.Exists(file));
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PanelDriver.Key))
                        Assert.Equal(file, key.GetValue("LastOpenedFilePath"));
                });
            }
            finally
            {
                // The created file is deleted first, since File.Move fails when the target already
                // exists.
                File.Delete(file);
                if (File.Exists(aside)) File.Move(aside, file);
            }
        }

        [Fact]
        public void PickLabel_TypeAheadSearchAndListClickSendTheLabel()
        {
            Run(() =>
            {
                d.Open(d.LabelFile());
                TextBox search = Get<TextBox>(d.Panel, "txtSearch");
                ListBox list = Get<ListBox>(d.Panel, "lstDesignLabels");
                search.Text = "pav";
                // Setting Text raises no key event, so the KeyUp handler is invoked directly with
                // a V key.
                Call(d.Panel, "txtSearch_KeyUp", search, new KeyEventArgs(Keys.V));
                // Pump lets pending messages run until one match remains or 10 s pass; a timeout
                // then shows up as a count mismatch in the next assert.
                Pump(() => list.Items.Count == 1);
                Assert.Equal(1, list.Items.Count);
                string[] item = d.LastItem();
                // Skip(1) drops element 0; the 12.25 is Patio Pavers' price from LabelFile.
                Assert.Equal(new[] { "Patio Pavers", "0", "", "", "12.25", "1", "" }, item.Skip(1));
                int first = d.Command.Events.FindIndex(e => e.Contains("\u0178Patio Pavers\u0178"));
                // The command just before the one carrying the label text must set MEASTYP 1,
                // matching Patio Pavers' MeasurementType of 1 in LabelFile.
                Assert.Equal("IssueCLICommand(MEASTYP 1 )", d.Command.Events[first - 1]);

                Call(d.Panel, "lnkClear_Click", null, EventArgs.Empty);
                Assert.Equal(3, list.Items.Count);
                // The list is sorted by text (Brick Edging, Oak Tree, Patio Pavers), so index 1 is
                // Oak Tree.
                list.SelectedIndex = 1;
                Assert.Equal("Oak Tree", d.LastItem()[1]);
                Assert.Equal("Oak Tree", d.Command.CurrentItem[1]);
            });
        }

        [Fact]
        public void Insert_SendsTheQuantity_AndRejectsANonNumber()
        {
            Run(() =>
            {
                // useQty 1 writes UseQuantities = 1 before the panel starts.
                d.Open(d.LabelFile(), useQty: 1);
                Get<ListBox>(d.Panel, "lstDesignLabels").SelectedIndex = 1;
                TextBox qty = Get<TextBox>(d.Panel, "txtQty");
                qty.Text = "2.5";
                Get<Button>(d.Panel, "btnInsert").PerformClick();
                Assert.Equal(new[] { "QuantitySet(2.5)" }, d.Events("QuantitySet"));
                Assert.Equal(2.5, d.Command.Quantity);

                // A non-number shows frmMsgBox instead of sending; Pump waits up to 2 s for it,
                // and the single QuantitySet proves nothing was sent a second time. CloseHost
                // disposes the box.
                qty.Text = "abc";
                Get<Button>(d.Panel, "btnInsert").PerformClick();
                Pump(() => Application.OpenForms.OfType<frmMsgBox>().Any(), 2000);
                Assert.Single(Application.OpenForms.OfType<frmMsgBox>());
                Assert.Single(d.Events("QuantitySet"));
            });
        }

        [Fact]
        public void Measure_HostMeasuresTheDrawingAndFillsTheQuantity()
        {
            Run(() =>
            {
                d.Open(d.LabelFile(), useQty: 1);
                ComboBox tools = Get<ComboBox>(d.Panel, "cboTools");
                tools.SelectedIndex = 4;
                Get<Button>(d.Panel, "btnMeasure").PerformClick();
                Assert.Contains("ToolSelected(4)", d.Command.Events);
                Assert.Equal("IssueCLICommand(MEASTYP 2 )", d.Events("IssueCLICommand").Last());
                Assert.Equal("30", d.Panel.txtQty.Text);

                tools.SelectedIndex = 3;
                Get<Button>(d.Panel, "btnMeasure").PerformClick();
                Assert.Equal(1, Get<ComboBox>(d.Panel, "cboUnits").SelectedIndex);
                Assert.Equal("56", d.Panel.txtQty.Text);
            });
        }

        [Fact]
        public void Options_SendTheirCommands_AndThePlacedLabelCarriesThem()
        {
            Run(() =>
            {
                d.Open(d.LabelFile());
                // Each option sends its command as soon as it changes, so the host's state can be
                // read right after.
                Get<CheckBox>(d.Panel, "chkIncludeQuantities").Checked = true;
                Get<CheckBox>(d.Panel, "chkShowQty").Checked = true;
                Get<CheckBox>(d.Panel, "chkTakeoffLayer").Checked = true;
                Get<ToolStripComboBox>(d.Panel, "tscboLabelStyle").SelectedIndex = 1;
                Get<ComboBox>(d.Panel, "cboUnits").SelectedIndex = 2;
                Assert.True(d.Command.UseQuantity);
                Assert.True(d.Command.ShowQuantity);
                // The takeoff layer moves the active layer from 54 (the startup layer) to 55 and
                // shows it.
                Assert.Equal("55", d.Command.ActiveLayer);
                Assert.Contains("55", d.Command.ShownLayers);
                Assert.True(d.Command.TextMode);
                Assert.Equal(2, d.Command.MeasurementType);

                Get<ListBox>(d.Panel, "lstDesignLabels").SelectedIndex = 1;
                d.Panel.txtQty.Text = "4";
                Get<Button>(d.Panel, "btnInsert").PerformClick();
                // PlaceLabel acts as the host placing the label; its description carries the
                // quantity, text-only style and show-qty setting chosen above.
                d.Command.PlaceLabel();
                Assert.Contains("qty 4 text-only True rounding 0 quantity 1 show-qty 1 autominimize 0", d.Command.Placed.Single());

                // When the host sets units to 1, the panel relabels the units box, so item 2
                // becomes Meters.
                d.Command.Panel.SetUnits(1);
                Assert.Equal("Meters", Get<ComboBox>(d.Panel, "cboUnits").Items[2]);
            });
        }

        [Fact]
        public void ManageLabels_NewPriceUnitsAndDelete_AreSavedAndReloaded()
        {
            // The path is kept outside Run so the file can be reloaded after the host is closed.
            string file = d.LabelFile();
            Run(() =>
            {
                d.Open(file);
                // Armed before the click at the end, because frmMaterialManager opens modally and
                // the action must run inside its loop.
                WhenShown("frmMaterialManager", m =>
                {
                    Get<ToolStripButton>(m, "tsbtnNewItem").PerformClick();
                    Get<TextBox>(m, "txtText").Text = "Stone Wall";
                    // The "$" prefix is accepted; the reload below expects 45.50.
                    Get<TextBox>(m, "txtPrice").Text = "$45.50";
                    Get<ComboBox>(m, "cboUnits").SelectedIndex = 2;
                    Get<Button>(m, "btnSaveItem").PerformClick();
                    ListBox items = Get<ListBox>(m, "lstMaterials");
                    // Picked by text, since adding Stone Wall shifts the positions.
                    items.SelectedIndex = items.Items.IndexOf(items.Items.Cast<MaterialListItem>().Single(i => i.Text == "Oak Tree"));
                    // Armed before the delete click so its confirmation box is answered Yes.
                    Answer("Yes");
                    Get<Button>(m, "btnDeleteItem").PerformClick();
                    Get<Button>(m, "btnClose").PerformClick();
                });
                Get<ToolStripButton>(d.Panel, "tsbtnPlantListEditor").PerformClick();

                var labels = Get<ListBox>(d.Panel, "lstDesignLabels").Items.Cast<MaterialListItem>().Select(i => i.Text);
                Assert.Equal(new[] { "Brick Edging", "Patio Pavers", "Stone Wall" }, labels);

                // The window's own close button keeps an edit, also where the price box shows a currency other than "$".
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // Under de-DE the price box shows another currency; closing by the window's own
                // Close must still keep the units edit and leave the price at 3.5.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    WhenShown("frmMaterialManager", m =>
                    {
                        ListBox items = Get<ListBox>(m, "lstMaterials");
                        items.SelectedIndex = items.Items.IndexOf(items.Items.Cast<MaterialListItem>().Single(i => i.Text == "Brick Edging"));
                        Get<ComboBox>(m, "cboUnits").SelectedIndex = 1;
                        m.Close();
                    });
                    Get<ToolStripButton>(d.Panel, "tsbtnPlantListEditor").PerformClick();
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            });
            // Reading the file after Run checks what was actually saved, not what the open panel
            // holds.
            MaterialListItem edging = MaterialListLoader.Load(file).Items.Single(i => i.Text == "Brick Edging");
            Assert.Equal(1, edging.MeasurementType);
            Assert.Equal(3.5M, edging.Price);
            MaterialListItem wall = MaterialListLoader.Load(file).Items.Single(i => i.Text == "Stone Wall");
            Assert.Equal(45.50M, wall.Price);
            Assert.Equal(2, wall.MeasurementType);
            Assert.DoesNotContain(MaterialListLoader.Load(file).Items, i => i.Text == "Oak Tree");
        }

        [Fact]
        public void Link_ToAWebsiteMaterialAndKit_ThenClear()
        {
            string file = d.LabelFile();
            Run(() =>
            {
                // linkType 1 selects the website link; index 2 is Patio Pavers in the sorted list.
                d.Open(file, linkType: 1);
                Get<ListBox>(d.Panel, "lstDesignLabels").SelectedIndex = 2;
                WhenShown("frmLink", f =>
                {
                    Get<TextBox>(f, "txtSearch").Text = "paver";
                    Get<Button>(f, "btnFind").PerformClick();
                    Get<ListBox>(f, "lstResults").SelectedIndex = 0;
                    Get<ListBox>(f, "lstSecond").SelectedIndex = 1;
                    Get<Button>(f, "btnOK").PerformClick();
                });
                Get<Button>(d.Panel, "btnChangeLink").PerformClick();
                string[] item = d.LastItem();
                // After linking, the three fields after the text hold "3" and two GUIDs from that
                // data.
                Assert.Equal(new[] { "Patio Pavers", "3", "6b1f3c2a-1d41-4d8e-9a51-0a7d2e3f1001", "9c2e4d3b-2e52-4f9f-8b62-1b8e3f4a2001" }, item.Skip(1).Take(4));
                MaterialListItem linked = MaterialListLoader.Load(file).Items.Single(i => i.Text == "Patio Pavers");
                Assert.Equal("Paver Patio", linked.KitName);
                Assert.Equal(1, linked.LinkSrc);

                // Clearing asks for confirmation, answered Yes here.
                Answer("Yes");
                Get<Button>(d.Panel, "btnClearLink").PerformClick();
                // Clearing resets those three fields to "0".
                Assert.Equal(new[] { "0", "0", "0" }, d.LastItem().Skip(2).Take(3));
            });
            MaterialListItem cleared = MaterialListLoader.Load(file).Items.Single(i => i.Text == "Patio Pavers");
            Assert.Equal("", cleared.KitName);
            Assert.Equal(0, cleared.LinkSrc);
        }

        [Fact]
        public void Settings_SwitchTheDataSourceToTheWebsiteAndBack()
        {
            Run(() =>
            {
                d.Open(d.LabelFile());
                Panel labelType = Get<Panel>(d.Panel, "pnlLabelType");
                WhenShown("frmLabelSettings", f =>
                {
                    // With an empty password, OK shows a message box (answered OK) and the
                    // settings form stays open.
                    Get<RadioButton>(f, "radManageWeb").Checked = true;
                    Get<TextBox>(f, "txtLilyPwd").Text = "";
                    Answer("OK");
                    Get<Button>(f, "btnOK").PerformClick();
                    // Waits up to 3 s for the message box to close before checking that the form
                    // is still visible.
                    Pump(() => !Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "MessageBoxForm"), 3000);
                    Assert.True(f.Visible);
                    // With a password, OK closes the form and applies the website source.
                    Get<TextBox>(f, "txtLilyPwd").Text = "demo";
                    Get<Button>(f, "btnOK").PerformClick();
                });
                Get<ToolStripButton>(d.Panel, "tsbtnSettings").PerformClick();
                Assert.Equal(DataSourceLinkType.ManageWeb, d.Panel.clsUtil.LinkType);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PanelDriver.Key))
                {
                    Assert.Equal(1, key.GetValue("LinkType"));
                    // The password is stored encrypted and read back as typed.
                    Assert.DoesNotContain("demo", (string)key.GetValue("LilyPWD"));
                }
                // A fresh Utility reads the stored, encrypted value back to the typed text.
                Assert.Equal("demo", new global::DesignLabeling.Utility(false).LilyPwd);

                WhenShown("frmLabelSettings", f =>
                {
                    // Choosing radNone stores LinkType 0.
                    Get<RadioButton>(f, "radNone").Checked = true;
                    Get<Button>(f, "btnOK").PerformClick();
                });
                Get<ToolStripButton>(d.Panel, "tsbtnSettings").PerformClick();
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PanelDriver.Key))
                    Assert.Equal(0, key.GetValue("LinkType"));
            });
        }

        [Fact]
        public void Settings_LegacyWithoutADatabase_ReportsItAndKeepsTheSource()
        {
            // No legacy database is stored (the stored one is put back afterwards).
            const string design = @"SOFTWARE\GarvoLio\Design";
            // The ?. covers a missing key; DeleteValue with false does not throw when the value is
            // absent.
            object server = Registry.CurrentUser.OpenSubKey(design)?.GetValue("Servername");
            Registry.CurrentUser.CreateSubKey(design).DeleteValue("Servername", false);
            try
            {
                Run(() => ChooseLegacy());
            }
            finally
            {
                // Restored only if a value existed before.
                if (server != null)
                    Registry.CurrentUser.CreateSubKey(design).SetValue("Servername", server);
            }
        }

        /// <summary>
        /// Choosing radLegacy opens frmConnection, which is cancelled by its button text; a message
        /// box answered OK follows, and the choice falls back to radNone. Both handlers are armed
        /// inside the settings form's modal loop, before the radio change that opens the nested
        /// dialog.
        /// </summary>
        private void ChooseLegacy()
        {
            d.Open(d.LabelFile());
            WhenShown("frmLabelSettings", f =>
            {
                WhenShown("frmConnection", c => Click(c, "Cancel"));
                Answer("OK");
                Get<RadioButton>(f, "radLegacy").Checked = true;
                Assert.True(Get<RadioButton>(f, "radNone").Checked);
                Get<Button>(f, "btnOK").PerformClick();
            });
            Get<ToolStripButton>(d.Panel, "tsbtnSettings").PerformClick();
            Assert.Equal(DataSourceLinkType.None, d.Panel.clsUtil.LinkType);
        }

        [Fact]
        public void EstimatingLabels_EachTabFindsByTextAndFilter_AndSendsThePick()
        {
            Run(() =>
            {
                // labelType EstimatingLabels makes the panel start on the estimating tabs.
                d.Open(d.LabelFile(), linkType: 1, labelType: "EstimatingLabels");
                var tabs = Get<TabControl>(d.Panel, "tabEstimatingLabels");

                Get<TextBox>(d.Panel, "txtEstKitSearch").Text = "patio";
                Get<Button>(d.Panel, "btnEstKitsSearch").PerformClick();
                ListBox kits = Get<ListBox>(d.Panel, "lstEstKitKits");
                // "patio" finds two kits; index 1 is Flagstone Patio.
                Assert.Equal(2, kits.Items.Count);
                kits.SelectedIndex = 1;
                Assert.Equal(new[] { "Flagstone Patio", "2" }, d.LastItem().Skip(1).Take(2));

                tabs.SelectedIndex = 1;
                // Switching tabs makes PanelLoad the latest Panel event again.
                Assert.Equal("PanelLoad()", d.Command.Events.Last(e => e.StartsWith("Panel")));
                // SelectedValue 2 chooses the category whose value is 2, not the third entry.
                Get<ComboBox>(d.Panel, "cboEstMaterialCategory").SelectedValue = 2;
                Get<TextBox>(d.Panel, "txtEstMaterialSearch").Text = "";
                Get<Button>(d.Panel, "btnEstMaterialSearch").PerformClick();
                ListBox materials = Get<ListBox>(d.Panel, "lstEstMaterialMaterials");
                Assert.Equal(new[] { "Flagstone Bluestone", "Crushed Stone Base" }, materials.Items.Cast<MaterialListItem>().Select(i => i.Text));
                materials.SelectedIndex = 1;
                Assert.Equal(new[] { "Crushed Stone Base", "1" }, d.LastItem().Skip(1).Take(2));

                string[] labor = Pick(tabs, 2, "Labor", "crew", null, 0);
                Assert.Equal(new[] { "Labor", "Paver Installation Crew", "HR", "1" }, labor);
                Assert.Equal("Equipment Mulch Blower HR 1", string.Join(" ", Pick(tabs, 3, "Equipment", "", "cboEstEquipmentDivision", 0)));
                Assert.Equal("Subcontractor Landscape Lighting EA 1", string.Join(" ", Pick(tabs, 4, "Subs", "light", null, 0)));
                Assert.Equal("Misc Item Permit EA 1", string.Join(" ", Pick(tabs, 5, "MiscItem", "per", null, 0)));
            });
        }

        /// <summary>Chooses a labor/equipment/subs/misc tab, searches it and picks the first result.</summary>
        private string[] Pick(TabControl tabs, int tab, string name, string text, string division, int index)
        {
            // Each switch to one of these tabs places exactly one PlaceLELabel event, checked
            // against the count taken before it.
            int placed = d.Events("PlaceLELabel").Count;
            tabs.SelectedIndex = tab;
            Assert.Equal(placed + 1, d.Events("PlaceLELabel").Count);
            if (division != null)
                Get<ComboBox>(d.Panel, division).SelectedValue = 2;
            Get<TextBox>(d.Panel, "txtEst" + name + "Search").Text = text;
            Get<Button>(d.Panel, "btnEst" + name + "Search").PerformClick();
            ListBox results = Get<ListBox>(d.Panel, "lstEst" + name + "Results");
            // Resetting to -1 first makes the next assignment raise a selection change even when
            // the index is already selected.
            results.SelectedIndex = -1;
            results.SelectedIndex = index;
            string line = d.Events("ItemSelected2").Last();
            // The last ItemSelected2 line loses its name and first field, then its closing
            // bracket, and is split on ", ": "ItemSelected2(x, Labor, Paver Installation Crew, HR,
            // 1)" gives Labor, Paver Installation Crew, HR, 1.
            return line.Substring(line.IndexOf(", ") + 2).TrimEnd(')').Split(new[] { ", " }, StringSplitOptions.None);
        }

        [Fact]
        public void Close_ByEscAndByTheHost_RaisesCloseAndSavesSettings()
        {
            Run(() =>
            {
                d.Open(d.LabelFile());
                Get<CheckBox>(d.Panel, "chkShowQty").Checked = true;
                Call(d.Panel, "frmDesignLabel_KeyPress", d.Panel, new KeyPressEventArgs('\u001B'));
                Assert.Equal(new[] { "PanelClose()", "PanelShutdown()" }, d.Command.Events.Skip(d.Command.Events.Count - 2));
                Assert.False(d.Panel.Visible);

                // After reopening, Close hides the panel instead of disposing it.
                d.Command.Open();
                Pump(() => d.Panel.Visible);
                d.Panel.Close();
                Assert.False(d.Panel.IsDisposed);
                Assert.False(d.Panel.Visible);
                // Closing saved the checked show-quantities box to the registry as 1.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PanelDriver.Key))
                    Assert.Equal(1, key.GetValue("ShowQuantities"));
            });
        }
    }
}
