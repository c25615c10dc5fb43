/*
 * Tests Panels' frmConnection dialog and Utility against the in-process legacy Q/M server. The
 * fixture's Use writes the registry settings that Utility.InitializeDatabaseConnection reads, and
 * the dialog stores the user's choice under the same key. Modal dialogs are answered by handlers
 * queued with WhenShown before the call that shows them.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Panels;
using Xunit;
using static GarvoLio.Tests.DesignLabeling.PanelDriver;

namespace GarvoLio.Tests.LegacyQm
{
    using Utility = global::Panels.Utility;

    /// <summary>Panels' database connection dialog and Utility against the legacy Q/M SQL Server stand-in.</summary>
    public class PanelsLegacyTests : IClassFixture<LegacyQmServerFixture>
    {
        readonly LegacyQmServerFixture q;

        public PanelsLegacyTests(LegacyQmServerFixture fixture)
        {
            q = fixture;
        }

        [Fact]
        public void ConnectionDialog_ListsTheIrisDatabasesStoresTheChoiceAndUtilityConnects()
        {
            // The stored server is pointed at the fixture's current port, and the database is left
            // empty for the dialog to fill.
            q.Use("");
            string[] listed = null;
            frmConnection frm = new frmConnection();
            WhenShown("frmConnection", f =>
            {
                Get<ComboBox>(f, "cboServer").Text = q.Server;
                // Refresh queries the server while the click runs, so the database list can be
                // read right after it.
                Get<Button>(f, "btnRefresh").PerformClick();
                ComboBox databases = Get<ComboBox>(f, "cboDatabase");
                listed = databases.Items.Cast<string>().ToArray();
                databases.SelectedItem = "QM Archive 2009";
                Get<Button>(f, "btnOK").PerformClick();
            });
            // Initialize shows the dialog modally and returns once the queued handler has pressed
            // OK.
            frm.Initialize(null);

            // Only databases with an IrisVersion table, sorted; "]" in a name is doubled inside the brackets.
            Assert.Equal(new[] { "Estimates [2011]", "GarvoLioQM", "QM Archive 2009" }, listed);
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal("QM Archive 2009", frm.DatabaseConnection.Database);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(LegacyQmServerFixture.DesignKey))
            {
                Assert.Equal(q.Server, key.GetValue("Servername"));
                Assert.Equal("QM Archive 2009", key.GetValue("DBName"));
            }

            SqlConnection conn = null;
            // Utility builds its connection from the values the dialog just stored. It returns
            // true with the connection still closed.
            Assert.True(new Utility().InitializeDatabaseConnection(ref conn));
            Assert.Equal(ConnectionState.Closed, conn.State);
            Assert.Equal("QM Archive 2009", conn.Database);
        }

        [Fact]
        public void CustomPasswordWithASemicolonAndQuotes_ListsAndConnects()
        {
            // The password holds a semicolon and both quote kinds, each of which must be escaped
            // to survive a connection string. Both the listing and the stored-settings path are
            // checked with it.
            const string password = "pa;ss'w\"ord";
            Assert.Equal(new[] { "Estimates [2011]", "GarvoLioQM", "QM Archive 2009" }, DatabaseEnumerator.GetDatabases(q.Server, 2, password));

            q.Use("GarvoLioQM");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LegacyQmServerFixture.DesignKey))
            {
                // This must be written as a DWORD; value 2 is the custom-password mode, the same
                // pairing PanelsTests checks through the Advanced dialog.
                key.SetValue("PasswordType", 2, RegistryValueKind.DWord);
                key.SetValue("CustomPassword", password);
            }
            SqlConnection conn = null;
            Assert.True(new Utility().InitializeDatabaseConnection(ref conn));
            Assert.Equal("GarvoLioQM", conn.Database);
        }

        [Fact]
        public void StandInStopped_DatabaseListReportsTheFailure()
        {
            // The server is stopped before the dialog opens and restarted in finally, so the
            // shared fixture still serves the next test when an assertion fails.
            q.Stop();
            try
            {
                // The dialog's OK against an unreachable server is tested in Panels' own tests; here the listing.
                string message = null;
                int listed = -1;
                bool stayedOpen = false;
                frmConnection frm = new frmConnection();
                WhenShown("frmConnection", f =>
                {
                    Get<ComboBox>(f, "cboServer").Text = q.Server;
                    // The error box is queued inside the first handler because Refresh shows it
                    // modally. Its caption is captured and the box is closed so Refresh can
                    // return.
                    WhenShown("MessageBoxForm", box =>
                    {
                        message = box.Text;
                        box.Close();
                    });
                    Get<Button>(f, "btnRefresh").PerformClick();
                    listed = Get<ComboBox>(f, "cboDatabase").Items.Count;
                    stayedOpen = f.Visible;
                    Get<Button>(f, "btnCancel").PerformClick();
                });
                frm.Initialize(null);

                Assert.Equal("Database List", message);
                Assert.Equal(0, listed);
                Assert.True(stayedOpen);
                // Cancel after a failed listing leaves no connection.
                Assert.Null(frm.DatabaseConnection);
            }
            finally
            {
                q.Start();
            }
        }
    }
}
