using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Panels;
using Xunit;
using static GarvoLio.Tests.LegacyQm.LegacyQmServerFixture;

namespace GarvoLio.Tests.LegacyQm
{
    /// <summary>Panels' database connection dialog and Utility against the legacy Q/M SQL Server stand-in.</summary>
    public class PanelsLegacyTests : IClassFixture<LegacyQmServerFixture>
    {
        readonly LegacyQmServerFixture q;

        public PanelsLegacyTests(LegacyQmServerFixture fixture)
        {
            q = fixture;
        }

        static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void ConnectionDialog_ListsTheIrisDatabasesStoresTheChoiceAndUtilityConnects()
        {
            q.Use("");
            string[] listed = null;
            frmConnection frm = new frmConnection();
            WhenShown("frmConnection", f =>
            {
                Get<ComboBox>(f, "cboServer").Text = q.Server;
                Get<Button>(f, "btnRefresh").PerformClick();
                ComboBox databases = Get<ComboBox>(f, "cboDatabase");
                listed = databases.Items.Cast<string>().ToArray();
                databases.SelectedItem = "QM Archive 2009";
                Get<Button>(f, "btnOK").PerformClick();
            });
            frm.Initialize(null);

            // Only databases with an IrisVersion table, sorted; "]" in a name is doubled inside the brackets.
            Assert.Equal(new[] { "Estimates [2011]", "GarvoLioQM", "QM Archive 2009" }, listed);
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal("QM Archive 2009", frm.DatabaseConnection.Database);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DesignKey))
            {
                Assert.Equal(q.Server, key.GetValue("Servername"));
                Assert.Equal("QM Archive 2009", key.GetValue("DBName"));
            }

            SqlConnection conn = null;
            Assert.True(new Utility().InitializeDatabaseConnection(ref conn));
            Assert.Equal(ConnectionState.Closed, conn.State);
            Assert.Equal("QM Archive 2009", conn.Database);
        }

        [Fact]
        public void StandInStopped_ListingAndConnectingReportTheFailure()
        {
            q.Stop();
            try
            {
                // Each failed connection takes SqlClient's 15 s connect timeout, so the dialog's two
                // calls stand for Utility's too.
                q.Use("GarvoLioQM");
                var messages = new System.Collections.Generic.List<string>();
                bool stayedOpen = false;
                frmConnection frm = new frmConnection();
                WhenShown("frmConnection", f =>
                {
                    Get<ComboBox>(f, "cboServer").Text = q.Server;
                    foreach (string button in new[] { "btnRefresh", "btnOK" })
                    {
                        WhenShown("MessageBoxForm", box =>
                        {
                            messages.Add(box.Text);
                            box.Close();
                        });
                        Get<Button>(f, button).PerformClick();
                    }
                    stayedOpen = f.Visible;
                    Get<Button>(f, "btnCancel").PerformClick();
                });
                frm.Initialize(null);

                Assert.Equal(new[] { "Database List", "Connection Failed" }, messages);
                Assert.True(stayedOpen);
                Assert.Null(frm.DatabaseConnection);
            }
            finally
            {
                q.Start();
            }
        }
    }
}
