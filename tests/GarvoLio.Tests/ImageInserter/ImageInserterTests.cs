/*
 * Drives the image inserter plug-in's dialog the way the CAD host does, against an OPD service
 * opened on the client endpoint address in the test config and served from the output's data
 * folder. Each test calls SearchImages on its own STA thread. While that call sits in the dialog's
 * modal loop, a WinForms timer runs the test's step functions against frmImages, reading its
 * private fields through reflection. A result is "1" followed by the caption, "|" and an image
 * path, and an empty string on cancel.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Plugin = global::ImageInserter;

namespace GarvoLio.Tests.ImageInserter
{
    /// <summary>
    /// The image inserter's jobs, driven as the CAD host drives them, against the OPD stand-in opened here.
    /// </summary>
    public class ImageInserterTests : IDisposable
    {
        private const string SettingsKey = @"SOFTWARE\GarvoLio\Design\ImageInserter";
        /// <summary>
        /// Each test gets its own host; Dispose checks its state because the stopped-service test
        /// closes it early.
        /// </summary>
        private readonly ServiceHost opd;
        private readonly string temp = Path.Combine(Path.GetTempPath(), "ImageInserterTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Used as the OPD host's data and as the source of the sample images copied into the temp
        /// folder.
        /// </summary>
        private readonly string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public ImageInserterTests()
        {
            Directory.CreateDirectory(temp);
            DesignHost.HostRegistry.Seed();
            // Clearing the plug-in's settings key means values such as LastImageDirectory from
            // earlier runs cannot change the dialog, and the custom-image test reads back only
            // what its own run wrote.
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            // Taking the address from the client section makes the host listen exactly where the
            // plug-in's client connects.
            opd = OpdService.Program.Open(client.Endpoints[0].Address.ToString(), dataFolder);
        }

        public void Dispose()
        {
            if (opd.State == CommunicationState.Opened)
                opd.Close();
            Directory.Delete(temp, true);
        }

        [Fact]
        public void OnlineSearchInsertsTheShownImageAsCacheFile()
        {
            // The steps wait for two results with no operation running, select the second, wait
            // for its details and picture to load, then insert.
            string result = Run("", "", "maple",
                f => Ctl<ListBox>(f, "lstSearchResults").Items.Count == 2 && Idle(f),
                f => { Ctl<ListBox>(f, "lstSearchResults").SelectedIndex = 1; return true; },
                f => Idle(f) && Ctl<Label>(f, "lblBotanical").Text == "Acer rubrum" && Ctl<PictureBox>(f, "picImage").Image != null,
                f => Click(f, "btnInsert"));

            Assert.StartsWith("1Acer rubrum (Red maple)|", result);
            string file = result.Substring(result.IndexOf('|') + 1);
            // The cache file name starts with the digits of the plant's id followed by one more
            // digit, as in the second test where HC606 gives 606.
            Assert.Matches(@"rasters\\513\d_800\.opd$", file);
            byte[] bytes = File.ReadAllBytes(file);
            // Take(2) and Skip(Length - 4) compare the first two and the last four bytes of the
            // written file.
            Assert.Equal(new byte[] { 0xFF, 0xD8, 0, 1, 2, 3 }, bytes.Take(2).Concat(bytes.Skip(bytes.Length - 4)).ToArray());
        }

        [Fact]
        public void MyPlantsSearchShowsTheCustomPictureAndInsertsTheOnlineOneWhenSwitched()
        {
            string picture = Path.Combine(temp, "oak.jpg");
            File.Copy(Path.Combine(dataFolder, "images", "6101.jpg"), picture);
            // Only HC606 has a custom picture with UseCustomPicture set, so an OAK search on the
            // list should open on the custom option.
            var list = new PlantList();
            list.Add(new Plant { BotanicalName = "Acer rubrum", CommonName = "Red maple", HorticopiaId = "HC513" });
            list.Add(new Plant { BotanicalName = "Quercus virginiana", CommonName = "Live oak", HorticopiaId = "HC606", CustomPicture = picture, UseCustomPicture = true });
            string listFile = Path.Combine(temp, "plants.dpl");
            new PlantRepository().SaveFile(list, listFile);

            using (RegistryKey ple = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GarvoLio\PlantListEditor"))
            using (RegistryKey labeling = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling"))
            {
                // The old values are restored in finally; a missing value comes back as "" or 0
                // rather than being deleted.
                object oldFile = ple.GetValue("LastOpenedFilePath"), oldMyPlants = labeling.GetValue("MyPlants");
                ple.SetValue("LastOpenedFilePath", listFile);
                labeling.SetValue("MyPlants", 0);
                try
                {
                    string result = Run("", "", "",
                        f => { Ctl<ComboBox>(f, "cboDatasource").SelectedIndex = 1; Ctl<TextBox>(f, "txtSearch").Text = "OAK"; return Click(f, "btnSearch"); },
                        f => Ctl<ListBox>(f, "lstSearchResults").Items.Count == 1 && Ctl<RadioButton>(f, "radUseCustom").Checked && Ctl<PictureBox>(f, "picImage").Image != null,
                        f => { Ctl<RadioButton>(f, "radUseOnline").Checked = true; return true; },
                        f => Idle(f) && Ctl<Button>(f, "btnInsert").Enabled,
                        f => Click(f, "btnInsert"));

                    Assert.Matches(@"^1Quercus virginiana \(Live oak\)\|.*rasters\\606\d_800\.opd$", result);
                    // Switching to the online image is saved back into the list file, clearing
                    // UseCustomPicture for that plant.
                    Assert.False(new PlantRepository().OpenFile(listFile).Items.Single(p => p.HorticopiaId == "HC606").UseCustomPicture);
                }
                finally
                {
                    ple.SetValue("LastOpenedFilePath", oldFile ?? "");
                    labeling.SetValue("MyPlants", oldMyPlants ?? 0);
                }
            }
        }

        [Fact]
        public void CustomImageAfterAnOnlineImageReturnsItsPathAndEditedCaption()
        {
            string picture = Path.Combine(temp, "my oak.jpg");
            File.Copy(Path.Combine(dataFolder, "images", "6061.jpg"), picture);

            // The steps wait for an image, pick the custom option and browse, type the file path,
            // wait until the common-name label reads "my oak", edit the caption in frmCaption,
            // then insert.
            string result = Run("", "", "lavender",
                f => Idle(f) && Ctl<PictureBox>(f, "picImage").Image != null,
                f => { Ctl<RadioButton>(f, "radCustom").Checked = true; return Click(f, "btnBrowse"); },
                f => ChooseFile(picture),
                f => Ctl<Label>(f, "lblCommon").Text == "my oak" && Click(f, "btnCaption"),
                f => OnForm<Plugin.frmCaption>(c => { c.CaptionText = "Oak in autumn"; c.AcceptButton.PerformClick(); }),
                f => Ctl<Label>(f, "lblCommon").Text == "Oak in autumn" && Click(f, "btnInsert"));

            // A custom image is returned as the chosen file's own path, with the edited caption.
            Assert.Equal("1Oak in autumn|" + picture, result);
            // The folder of the chosen picture is stored as LastImageDirectory.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(SettingsKey))
                Assert.Equal(temp, rk.GetValue("LastImageDirectory"));
        }

        [Fact]
        public void CancelReturnsNothing()
        {
            Assert.Equal("", Run("", "", "", f => Click(f, "btnCancel")));
        }

        [Fact]
        public void ShortSearchIsRefusedWithoutSearching()
        {
            string refused = null;
            // A two-letter search is refused with a message box titled "Search too General", and
            // the list stays empty.
            Run("", "", "",
                f => { Ctl<TextBox>(f, "txtSearch").Text = "ab"; return Click(f, "btnSearch"); },
                f => CloseMessage(ref refused),
                f => Ctl<ListBox>(f, "lstSearchResults").Items.Count == 0 && Idle(f) && Click(f, "btnCancel"));

            Assert.Equal("Search too General", refused);
        }

        [Fact]
        public void StoppedServiceIsReportedAndSearchIsUsableAgain()
        {
            // With the host closed before Run, the "maple" search fails; the last step checks that
            // the search controls are enabled again and the searching panel is hidden.
            opd.Close();
            string reported = null;
            Run("", "", "maple",
                f => CloseMessage(ref reported),
                f => Idle(f) && Ctl<TextBox>(f, "txtSearch").Enabled && Ctl<Button>(f, "btnSearch").Enabled
                     && !Ctl<Panel>(f, "pnlSearching").Visible && Click(f, "btnCancel"));

            Assert.Equal("Search Error", reported);
        }

        private static T Ctl<T>(Form form, string name)
        {
            return (T)typeof(Plugin.frmImages).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static bool Idle(Form form)
        {
            // The dialog counts as idle when its private _opInProgress flag is false.
            return !(bool)typeof(Plugin.frmImages).GetField("_opInProgress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Clicks a button after the current step, so a modal window it opens does not hold up the steps.</summary>
        private static bool Click(Form form, string button)
        {
            // BeginInvoke lets the step return true at once; clicking directly would run any modal
            // window inside this timer tick and block all later steps.
            form.BeginInvoke((MethodInvoker)Ctl<Button>(form, button).PerformClick);
            return true;
        }

        private static bool OnForm<T>(Action<T> act) where T : Form
        {
            // Application.OpenForms covers all threads; InvokeRequired false keeps only forms
            // created on the current thread.
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => !f.InvokeRequired);
            if (form == null || !form.Visible) return false;
            act(form);
            return true;
        }

        /// <summary>Closes the message box that is open, if any, and keeps its caption.</summary>
        private static bool CloseMessage(ref string caption)
        {
            // Matches the message box by its type name.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && !f.InvokeRequired);
            if (box == null) return false;
            caption = box.Text;
            box.Close();
            return true;
        }

        /// <summary>Types a path into the open file dialog and presses its Open button.</summary>
        private static bool ChooseFile(string path)
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Select Custom Image" && !f.InvokeRequired);
            if (dialog == null || !dialog.Visible) return false;
            List<Control> all = All(dialog).ToList();
            // The editable combo box in the file dialog is the file-name field.
            all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            return true;
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Flattens the control tree depth-first, each parent before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Calls SearchImages as the host does, on a thread of its own, and works through the steps while the dialog
        /// runs: each step is retried every 100 ms until it returns true.
        /// </summary>
        private static string Run(string horticopiaId, string plantGuid, string search, params Func<Form, bool>[] steps)
        {
            string result = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                // The CAD program is a native host: its UI thread has no .NET synchronization context. With
                // WinForms' one installed here, Mono's WCF client intermittently waits a full minute.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                int next = 0;
                // The 40-second deadline sits below the 60-second Join, so a stuck step is
                // normally reported as a TimeoutException naming it.
                DateTime deadline = DateTime.Now.AddSeconds(40);
                var seen = new HashSet<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Every form created on this thread is recorded so that all of them can be
                    // disposed once SearchImages returns.
                    seen.UnionWith(Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired));
                    Form form = Application.OpenForms.OfType<Plugin.frmImages>().FirstOrDefault(f => !f.InvokeRequired);
                    // At most one step advances per 100 ms tick, and only while frmImages is
                    // visible; a step that returns false is tried again on the next tick.
                    if (next < steps.Length && form != null && form.Visible && steps[next](form))
                        next++;
                    if (DateTime.Now > deadline)
                    {
                        timer.Stop();
                        error = new TimeoutException("step " + next + " never finished; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
                        // Hiding the open forms, newest first, ends their modal loops so
                        // SearchImages returns and the timeout can be reported.
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).Reverse().ToList())
                            open.Hide();
                    }
                };
                timer.Start();
                try
                {
                    result = new Plugin.ImageInsertionPlugin().SearchImages(IntPtr.Zero, horticopiaId, plantGuid, search);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                timer.Stop();
                // The plug-in leaves its closed dialogs to the finalizer, and Mono's GDI+ can crash finalizing them
                // while the test domain unloads; they are disposed here, on their own thread.
                foreach (Form form in seen)
                    form.Dispose();
            });
            // WinForms dialogs need an STA thread; as a background thread it cannot keep the test
            // process alive if the dialog never returns.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60)))
                throw new Xunit.Sdk.XunitException("the dialog did not return");
            if (error != null)
                throw new Xunit.Sdk.XunitException(error.ToString());
            return result;
        }
    }
}
