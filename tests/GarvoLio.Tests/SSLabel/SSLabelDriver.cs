using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DesignHost;
using Microsoft.Win32;
using SSLabel;

namespace GarvoLio.Tests.SSLabel
{
    /// <summary>
    /// Runs the softscape labeling panel inside the CAD host stand-in on one UI thread, on plant list
    /// files made here. Restores the panel's registry values at the end.
    /// </summary>
    public sealed class SSLabelDriver : IDisposable
    {
        public const string Key = @"SOFTWARE\GarvoLio\Design\SoftscapeLabeling";
        public const string EditorKey = @"SOFTWARE\GarvoLio\PlantListEditor";
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Dictionary<string, object> _savedKey;
        private readonly object _savedFile;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ss-tests-" + Guid.NewGuid().ToString("N"));

        public MainForm Host;
        public SoftscapeLabelingCommand Command => Host.SoftscapeLabeling;
        public frmLabel Panel => Command.Panel.frmSearch;
        /// <summary>Texts of the error dialogs (DSErrorHandler) that appeared and were closed.</summary>
        public readonly List<string> Errors = new List<string>();

        public SSLabelDriver()
        {
            Directory.CreateDirectory(Folder);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
                _savedKey = key?.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(EditorKey))
                _savedFile = key?.GetValue("LastOpenedFilePath");
            Thread ui = new Thread(() =>
            {
                // No WinForms synchronization context on the host's UI thread, as in DesignHost's Main.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                foreach (Action a in _queue.GetConsumingEnumerable()) a();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>Runs a test body on the UI thread, closes the host, and fails on any error dialog.</summary>
        public void Run(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Errors.Clear();
            _queue.Add(() =>
            {
                try { body(); } catch (Exception ex) { error = ex; }
                finally { CloseHost(); done.Set(); }
            });
            done.Wait();
            if (error != null)
                throw new Exception("UI thread: " + error.Message, error);
        }

        /// <summary>
        /// Writes the panel's registry values and plant list path, then starts the host and opens the
        /// panel. A differing "version" makes the panel reset its column settings to the defaults.
        /// </summary>
        public void Open(string file, int labelStyle = 0, int autoMinimize = 0)
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
            {
                key.SetValue("LabelStyle", labelStyle);
                key.SetValue("AutoMinimize", autoMinimize);
                key.SetValue("AutoRound", 1);
                key.SetValue("AutoSetMode", 1);
                key.SetValue("ShowDetails", 1);
                key.SetValue("MyPlants", 0);
                key.SetValue("CategoryType", 0);
                key.SetValue("ActionUUID", "A5A2D46A-D024-4F39-AE8A-5D87C49A7532");
                key.SetValue("LilyUrl", "");
                key.SetValue("LilyUID", "");
                key.SetValue("LilyPWD", "");
                key.SetValue("version", "tests");
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(EditorKey))
                key.SetValue("LastOpenedFilePath", file);
            Host = new MainForm();
            Host.Show();
            WatchErrors();
            Command.Open();
            Pump(() => Panel.Visible);
        }

        public List<PlantSearchResult> Rows => Get<DataGrid>(Panel, "ResultsGrid").DataSource as List<PlantSearchResult>;

        /// <summary>Searches by name with the search type at that position of the Search list.</summary>
        public void Search(string name, int searchType = 0)
        {
            Get<IconCombo>(Panel, "cboSearchType").SelectedIndex = searchType;
            Get<TextBox>(Panel, "txtName").Text = name;
            Get<Button>(Panel, "btnSearch").PerformClick();
        }

        /// <summary>Picks a result row as a click on it does.</summary>
        public void Pick(int row)
        {
            DataGrid grid = Get<DataGrid>(Panel, "ResultsGrid");
            if (grid.CurrentCell.RowNumber == row && grid.CurrentCell.ColumnNumber == 1)
                grid.CurrentCell = new DataGridCell(row, 0);
            grid.CurrentCell = new DataGridCell(row, 1);
        }

        /// <summary>
        /// A plant list with Acer rubrum (two sizes, the first on the hot list), Lavandula angustifolia
        /// (one size, USDA zones 5 to 9) and Rosa 'Iceberg' (no size, Sunset zone 14).
        /// </summary>
        public string PlantFile()
        {
            GarvoLio.PlantList list = new GarvoLio.PlantList();
            Plant acer = NewPlant("Acer rubrum", "Red maple", "HC513", 12, 2, 3);
            acer.Sizes.Add(new PlantSize { Size = "5 gal", Price = 20M, IsHotListItem = true });
            acer.Sizes.Add(new PlantSize { Size = "15 gal", Price = 60M });
            acer.FlowerColors[9].Value = true;
            Plant lavender = NewPlant("Lavandula angustifolia", "English lavender", "HC601", 9, 3, 3);
            lavender.Sizes.Add(new PlantSize { Size = "1 gal", Price = 8.5M });
            lavender.FlowerColors[8].Value = true;
            lavender.UsdaHardinessZone1 = new UsdaHardinessZoneCollection().First(z => z.Id == 5);
            lavender.UsdaHardinessZone2 = new UsdaHardinessZoneCollection().First(z => z.Id == 9);
            Plant rose = NewPlant("Rosa 'Iceberg'", "Iceberg rose", "", 10, 3, 3);
            rose.SunsetZones[13].Value = true;
            list.Add(acer);
            list.Add(lavender);
            list.Add(rose);
            string path = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".dpl");
            new PlantRepository().SaveFile(list, path);
            return path;
        }

        private static Plant NewPlant(string botanical, string common, string horticopiaId, int type, int exposure1, int exposure2)
        {
            Plant p = new Plant { BotanicalName = botanical, CommonName = common, HorticopiaId = horticopiaId };
            p.PlantCategories[type - 1].Value = true;
            foreach (FlowerColor c in p.FlowerColors)
                c.Value = false;
            p.Exposure1 = new ExposureCollection().First(e => e.Id == exposure1);
            p.Exposure2 = new ExposureCollection().First(e => e.Id == exposure2);
            return p;
        }

        /// <summary>The plant list as saved in the file, once the panel's background save has written it.</summary>
        public static GarvoLio.PlantList Saved(string path, Func<GarvoLio.PlantList, bool> until)
        {
            GarvoLio.PlantList list = null;
            Pump(() =>
            {
                try { list = new PlantRepository().OpenFile(path); } catch (Exception) { return false; }
                return until(list);
            });
            return list;
        }

        public static void Pump(Func<bool> until, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>A private control or field of the panel, by its name.</summary>
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>Calls a private handler of the panel.</summary>
        public static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// <summary>Acts on the next shown form of a type from inside the modal loop that shows it.</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        private void WatchErrors()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "DSErrorHandler.ErrorMessageBox" && f.Visible).ToList())
                {
                    Errors.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            timer.Start();
        }

        /// <summary>The lines the host logged for one event.</summary>
        public List<string> Events(string name)
        {
            return Command.Events.Where(e => e.StartsWith(name + "(")).ToList();
        }

        private void CloseHost()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            Host = null;
        }

        public void Dispose()
        {
            _queue.CompleteAdding();
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            if (_savedKey != null)
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
                    foreach (KeyValuePair<string, object> v in _savedKey)
                        key.SetValue(v.Key, v.Value);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(EditorKey))
            {
                if (_savedFile != null)
                    key.SetValue("LastOpenedFilePath", _savedFile);
                else
                    key.DeleteValue("LastOpenedFilePath", false);
            }
            Directory.Delete(Folder, true);
        }
    }
}
