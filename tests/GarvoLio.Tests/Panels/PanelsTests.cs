using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Panels;
using Xunit;

namespace GarvoLio.Tests.Panels
{
    public class PanelsTests
    {
        // Port 1 on this machine: nothing listens there, so every connection attempt fails.
        private const string AbsentServer = "localhost,1";

        private static string TempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "panels-tests-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void NewPlantListReturnsTheChosenNameWithThePlantListExtension()
        {
            string dir = TempFolder();
            OpenOrSave frm = new OpenOrSave(ListType.Plant);
            DialogResult result;
            using (Ui.Drive(
                () => frm.Visible && Ui.Click(frm, "New Plant List"),
                () => Ui.ChooseFile("Create a GarvoLio Plant List File", Path.Combine(dir, "garden"), "Save")))
            {
                result = frm.ShowDialog();
            }

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(Path.Combine(dir, "garden.dpl"), frm.Filename);
        }

        [Fact]
        public void OpenMaterialListReturnsTheChosenMaterialListFile()
        {
            string file = Path.Combine(TempFolder(), "labels.dlb");
            File.WriteAllText(file, "");
            OpenOrSave frm = new OpenOrSave(ListType.Material);
            DialogResult result;
            using (Ui.Drive(
                () => frm.Visible && Ui.Click(frm, "Open Material List"),
                () => Ui.ChooseFile("Open a GarvoLio Material List File", file, "Open")))
            {
                result = frm.ShowDialog();
            }

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(file, frm.Filename);
        }

        [Fact]
        public void CancellingTheFileDialogKeepsTheListDialogOpenAndCancelLeavesNoFilename()
        {
            OpenOrSave frm = new OpenOrSave(ListType.Plant);
            bool stayedOpen = false;
            DialogResult result;
            using (Ui.Drive(
                () => frm.Visible && Ui.Click(frm, "New Plant List"),
                () => Ui.Click(Ui.Shown("Create a GarvoLio Plant List File"), "Cancel"),
                () => Ui.Shown("Create a GarvoLio Plant List File") == null && (stayedOpen = frm.Visible) && Ui.Click(frm, "Cancel")))
            {
                result = frm.ShowDialog();
            }

            Assert.True(stayedOpen);
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(string.Empty, frm.Filename);
        }

        [Fact]
        public void AdvancedConnectionRefusesAnEmptyServerOrDatabaseAndReturnsTheFilledValues()
        {
            frmConnectionAdvanced frm = new frmConnectionAdvanced();
            DialogResult result;
            using (Ui.Drive(
                () => frm.Visible && Ui.Click(frm, "OK"),
                () => Ui.Click(Ui.Shown("No Server"), "OK"),
                () => { frm.ServerName = @"HOST\GARVOLIO"; return Ui.Shown("No Server") == null && Ui.Click(frm, "OK"); },
                () => Ui.Click(Ui.Shown("No Database"), "OK"),
                () =>
                {
                    frm.DatabaseName = "IrisDb";
                    frm.PasswordType = PasswordType.Custom;
                    frm.CustomPassword = "secret";
                    return Ui.Shown("No Database") == null && Ui.Click(frm, "OK");
                }))
            {
                result = frm.ShowDialog();
            }

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(@"HOST\GARVOLIO", frm.ServerName);
            Assert.Equal("IrisDb", frm.DatabaseName);
            Assert.Equal(PasswordType.Custom, frm.PasswordType);
            Assert.Equal("secret", frm.CustomPassword);
        }

        [Fact]
        public void StoredConnectionFailsWithoutSettingsAndWithAnAbsentServer()
        {
            SqlConnection conn = null;
            using (new DesignSettings())
            {
                Assert.False(new Utility().InitializeDatabaseConnection(ref conn));
                Assert.Null(conn);
            }

            SqlConnection passed = new SqlConnection();
            conn = passed;
            using (new DesignSettings("Servername", AbsentServer, "DBName", "IrisDb", "PasswordType", 0))
            {
                Assert.False(new Utility().InitializeDatabaseConnection(ref conn));
            }
            Assert.Same(passed, conn);
        }

        [Fact]
        public void ConnectionDialogShowsTheStoredChoiceAndStaysOpenWhenTheServerCannotBeReached()
        {
            frmConnection frm = new frmConnection();
            string server = null, database = null, password = null;
            PasswordType kind = PasswordType.Blank;
            bool stayedOpen = false;
            using (new DesignSettings("Servername", AbsentServer, "DBName", "IrisDb", "PasswordType", 2, "CustomPassword", "pw"))
            {
                using (Ui.Drive(
                    () => frm.Visible && Ui.Click(frm, "Advanced..."),
                    () =>
                    {
                        frmConnectionAdvanced adv = Application.OpenForms.OfType<frmConnectionAdvanced>().FirstOrDefault(f => f.Visible);
                        if (adv == null) return false;
                        server = adv.ServerName;
                        database = adv.DatabaseName;
                        kind = adv.PasswordType;
                        password = adv.CustomPassword;
                        adv.DatabaseName = "OtherDb";
                        return Ui.Click(adv, "OK");
                    },
                    () => !Application.OpenForms.OfType<frmConnectionAdvanced>().Any() && Ui.Click(frm, "OK"),
                    () => Ui.Click(Ui.Shown("Connection Failed"), "OK"),
                    () => Ui.Shown("Connection Failed") == null && (stayedOpen = frm.Visible) && Ui.Click(frm, "Cancel")))
                {
                    frm.Initialize(null);
                }

                Assert.Equal("IrisDb", DesignSettings.Get("DBName"));
            }

            Assert.Equal(AbsentServer, server);
            Assert.Equal("IrisDb", database);
            Assert.Equal(PasswordType.Custom, kind);
            Assert.Equal("pw", password);
            Assert.True(stayedOpen);
            Assert.Null(frm.DatabaseConnection);
        }
    }
}
