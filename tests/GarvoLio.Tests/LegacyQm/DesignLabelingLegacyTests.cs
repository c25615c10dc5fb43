/*
 * Tests the design-labeling panel, driven through PanelDriver, against the in-process legacy Q/M
 * server from LegacyQmServerFixture. Each test goes through Run, which stores the GarvoLioQM
 * connection, clears the driver's errors and runs the body on the driver's UI thread. Helpers read
 * a list's bound items back as strings, switch tabs, and press a tab's Find button by building
 * control and handler names from the tab name. Checks are made on the lists the panel fills and on
 * the last item or event the panel reports to the driver.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DesignLabeling;
using GarvoLio.Tests.DesignLabeling;
using Xunit;
using static GarvoLio.Tests.DesignLabeling.PanelDriver;

namespace GarvoLio.Tests.LegacyQm
{
    /// <summary>The design-labeling panel with the Legacy Q/M source, against the legacy Q/M SQL Server stand-in.</summary>
    public class DesignLabelingLegacyTests : IClassFixture<PanelDriver>, IClassFixture<LegacyQmServerFixture>
    {
        /// <summary>
        /// The driver is an xUnit class fixture, so one instance and its Errors list are shared by
        /// every test in the class; Run clears the errors for that reason.
        /// </summary>
        readonly PanelDriver d;
        /// <summary>
        /// This is also a class fixture, so one server serves all tests in the class. A test that
        /// stops it must start it again, or later tests lose their server.
        /// </summary>
        readonly LegacyQmServerFixture q;

        public DesignLabelingLegacyTests(PanelDriver driver, LegacyQmServerFixture server)
        {
            d = driver;
            q = server;
        }

        void Run(Action body)
        {
            // Start opens the server on port 0, so a restart can land on a new port. Calling Use
            // before each test writes the current address into the registry settings the panel
            // reads.
            q.Use("GarvoLioQM");
            d.Errors.Clear();
            d.Ui(() =>
            {
                // The host is closed in finally so that a failing assertion does not leave the
                // panel open for the next test.
                try { body(); }
                finally { d.CloseHost(); }
            });
        }

        static string[] Texts(ListControl list, string member = "Text")
        {
            // DataSource must be an IList. Each item's named property is read by reflection and
            // cast to string. With "Value", a combo yields its display names; with the default
            // "Text", a list box yields its item texts.
            return ((System.Collections.IList)list.DataSource).Cast<object>().Select(i => (string)i.GetType().GetProperty(member).GetValue(i)).ToArray();
        }

        void Select(string tab)
        {
            // The tab is changed by setting SelectedTab on the Crownwood tab control, so the
            // panel's own tab-change handling runs, such as the labor label event checked below.
            Get<Crownwood.Magic.Controls.TabControl>(d.Panel, "tabEstimatingLabels").SelectedTab = Get<Crownwood.Magic.Controls.TabPage>(d.Panel, tab);
        }

        /// <summary>Types a search text on a tab and presses its Find button.</summary>
        void Find(string tab, string text)
        {
            // For example, "Material" gives txtEstMaterialSearch and btnEstMaterialSearch_Click.
            // The kits tab's handler is named btnEstKitsSearch_Click, which is why the failure
            // test calls it directly instead of going through Find.
            Get<TextBox>(d.Panel, "txtEst" + tab + "Search").Text = text;
            Call(d.Panel, "btnEst" + tab + "Search_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void EstimatingLabels_FiltersFromTheSupportTables_EachTabFindsByTextAndFilter_PickingSendsTheItem()
        {
            Run(() =>
            {
                d.Open(d.LabelFile(), linkType: 2, labelType: "EstimatingLabels");
                // Each filter combo lists its "All"/"Any" entry first, followed by the
                // support-table names in sorted order.
                Assert.Equal(new[] { "All Categories", "Aggregates", "Edging", "Pavers", "Wall Block" },
                    Texts(Get<ComboBox>(d.Panel, "cboEstMaterialCategory"), "Value"));
                Assert.Equal(new[] { "Any Attribute", "Frost resistant", "Permeable", "Recycled content" },
                    Texts(Get<ComboBox>(d.Panel, "cboEstMaterialAttributes"), "Value"));
                Assert.Equal(new[] { "All Profit Centers", "Hardscape", "Irrigation", "Softscape" },
                    Texts(Get<ComboBox>(d.Panel, "cboEstKitDivision"), "Value"));

                // Kits are listed at once; a kit's first variable component is picked with both ids.
                ListBox kits = Get<ListBox>(d.Panel, "lstEstKitKits");
                Assert.Equal(new[] { "Dry Creek Bed", "Paver Patio 10x10", "Retaining Wall 20ft" }, Texts(kits));
                kits.SelectedIndex = 1;
                Assert.Equal(new[] { "Patio field pavers", "Patio base, 4in compacted", "Joint sand", "Patio edge restraint" },
                    Texts(Get<ListBox>(d.Panel, "lstEstKitLeadItems")));
                // The first field of LastItem is skipped. The next fields are the component text
                // and three values fixed by the server's data.
                Assert.Equal(new[] { "Patio field pavers", "4", "101", "201" }, d.LastItem().Skip(1).Take(4));
                // Changing the profit center reloads the kit list at once, with no Find press;
                // value 3 leaves one kit.
                Get<ComboBox>(d.Panel, "cboEstKitDivision").SelectedValue = 3;
                Assert.Equal(new[] { "Dry Creek Bed" }, Texts(kits));

                // Materials by text, category and hot list; a material's kits come with it.
                Select("tpgMaterials");
                // The lower-case "wall" matches names beginning with "Wall", so the text match
                // ignores case.
                Find("Material", "wall");
                Assert.Equal(new[] { "Wall Block, Versa-Lok Standard Gray", "Wall Cap, Versa-Lok 12in Gray" }, Texts(Get<ListBox>(d.Panel, "lstEstMaterialMaterials")));
                Assert.Equal(new[] { "Retaining Wall 20ft" }, Texts(Get<ListBox>(d.Panel, "lstEstMaterialKits")));
                // The Find result's first material is sent as the last item without an explicit
                // selection, and its kit list is filled.
                Assert.Equal(new[] { "Wall Block, Versa-Lok Standard Gray", "1", "103" }, d.LastItem().Skip(1).Take(3));
                Get<CheckBox>(d.Panel, "chkEstMaterialFavorites").Checked = true;
                Get<ComboBox>(d.Panel, "cboEstMaterialCategory").SelectedValue = 3;
                // An empty search text still applies the hot list and the category 3 filter, so
                // empty means "no text filter" and not "no results".
                Find("Material", "");
                Assert.Equal(new[] { "Gravel, 3/4in Crushed Base" }, Texts(Get<ListBox>(d.Panel, "lstEstMaterialMaterials")));

                // Labor, equipment, subcontractors and misc items: the tab places a labor label, a pick sends ItemSelected2.
                Select("tpgLabor");
                Assert.Equal("PlaceLELabel()", d.Events("PlaceLELabel").Last());
                Find("Labor", "install");
                Assert.Equal(new[] { "Install drip zone", "Install pavers" }, Texts(Get<ListBox>(d.Panel, "lstEstLaborResults"), "Description"));
                Get<ListBox>(d.Panel, "lstEstLaborResults").SelectedIndex = 1;
                // The event's arguments are the fields of the selected labor row, "Install pavers"
                // at index 1.
                Assert.Equal("ItemSelected2(L-10, L, Install pavers, SF, 1)", d.Events("ItemSelected2").Last());
                Select("tpgEquipment");
                // The equipment and subcontractor lists reload on a filter change alone.
                Get<ComboBox>(d.Panel, "cboEstEquipmentDivision").SelectedValue = 2;
                Assert.Equal(new[] { "Sod cutter" }, Texts(Get<ListBox>(d.Panel, "lstEstEquipmentResults"), "Description"));
                Select("tpgSubs");
                Get<ComboBox>(d.Panel, "cboEstSubsSuppliers").SelectedValue = 4;
                Assert.Equal(new[] { "Backflow certification", "Irrigation controller wiring" }, Texts(Get<ListBox>(d.Panel, "lstEstSubsResults"), "Description"));
                Select("tpgMiscItems");
                Find("MiscItem", "fees");
                Assert.Equal(new[] { "Dump fees", "Permit fees" }, Texts(Get<ListBox>(d.Panel, "lstEstMiscItemResults"), "Description"));
            });
            // This runs after Run, so errors raised while the host was closing also count.
            Assert.Empty(d.Errors);
        }

        [Fact]
        public void DesignLabel_LinkedToALegacyMaterialAndKit_SendsItsLinkIds()
        {
            Run(() =>
            {
                d.Open(d.LabelFile(), linkType: 2);
                string[] offered = null;
                // frmLink is shown modally by btnChangeLink_Click, so its handler is queued before
                // the click.
                WhenShown("frmLink", f =>
                {
                    Get<TextBox>(f, "txtSearch").Text = "holland";
                    Call(f, "btnFind_Click", null, EventArgs.Empty);
                    ListBox results = Get<ListBox>(f, "lstResults"), kits = Get<ListBox>(f, "lstSecond");
                    // Setting -1 first makes selecting index 0 a real change even if that row was
                    // already selected, so the kits list is filled for it.
                    results.SelectedIndex = -1;
                    results.SelectedIndex = 0;
                    // Texts is read only when the list has items; an empty list yields an empty
                    // array.
                    offered = kits.Items.Count == 0 ? new string[0] : Texts(kits);
                    // Index 1 is the first kit after "(none)". With a single item, the link keeps
                    // no kit.
                    if (kits.Items.Count > 1)
                        kits.SelectedIndex = 1;
                    Call(f, "btnOK_Click", null, EventArgs.Empty);
                });
                Call(d.Panel, "btnChangeLink_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "(none)", "Paver Patio 10x10" }, offered);
                // After skipping two fields, the item carries the three link values from the
                // chosen material and kit.
                Assert.Equal(new[] { "3", "101", "201" }, d.LastItem().Skip(2).Take(3));
            });
            Assert.Empty(d.Errors);
        }

        [Fact]
        public void StandInStopped_SearchReportsTheFailureAndThePanelStaysOpen()
        {
            Run(() =>
            {
                d.Open(d.LabelFile(), linkType: 2, labelType: "EstimatingLabels");
                // The server is stopped only after the panel has loaded, so the kit list already
                // holds three kits. The failed search must leave those kits in place, keep the
                // panel visible and record exactly one error.
                q.Stop();
                try
                {
                    Get<TextBox>(d.Panel, "txtEstKitSearch").Text = "patio";
                    Call(d.Panel, "btnEstKitsSearch_Click", null, EventArgs.Empty);
                }
                finally
                {
                    // The server is restarted in finally so later tests in the class get a server
                    // even if the search throws.
                    q.Start();
                }
                Assert.True(d.Panel.Visible);
                Assert.Equal(3, Get<ListBox>(d.Panel, "lstEstKitKits").Items.Count);
            });
            Assert.Contains("ConnectionString", Assert.Single(d.Errors));
        }
    }
}
