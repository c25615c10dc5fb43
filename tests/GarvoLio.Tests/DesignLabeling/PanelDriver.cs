using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DesignHost;
using DesignLabeling;
using Microsoft.Win32;

namespace GarvoLio.Tests.DesignLabeling
{
    /// <summary>
    /// Runs the design-labeling panel inside the CAD host stand-in, on one UI thread for all tests, with
    /// the Lily stand-in started on a free loopback port. Restores the panel's registry key at the end.
    /// </summary>
    public sealed class PanelDriver : IDisposable
    {
        public const string Key = @"SOFTWARE\GarvoLio\Design\DesignLabeling";
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread _ui;
        private readonly Dictionary<string, object> _savedKey;
        public readonly string LilyUrl;
        private readonly Process _lily;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dl-tests-" + Guid.NewGuid().ToString("N"));

        public MainForm Host;
        public DesignLabelingCommand Command => Host.DesignLabeling;
        public frmDesignLabel Panel => Command.Panel.frmSearch;
        /// <summary>Texts of error dialogs (DSErrorHandler) that appeared and were closed.</summary>
        public readonly List<string> Errors = new List<string>();
        /// <summary>Failures inside the actions run on modal dialogs.</summary>
        public static readonly List<string> Failures = new List<string>();

        public PanelDriver()
        {
            Directory.CreateDirectory(Folder);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
                _savedKey = key?.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            LilyUrl = "http://127.0.0.1:" + port;
            // The stand-in runs in its own process, as in a real run.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            _lily = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1}/public/lilydata.svc \"{2}\"",
                Path.Combine(bin, "LilyService.exe"), LilyUrl, Path.Combine(bin, "data", "lily.xml"))) { UseShellExecute = false });
            for (int i = 0; i < 300 && !Listening(port); i++)
                Thread.Sleep(50);
            // The CAD program is a native host: its UI thread has no .NET synchronization context. With
            // WinForms' one installed here, Mono's WCF client intermittently waits a full minute.
            _ui = new Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                foreach (Action a in _queue.GetConsumingEnumerable()) a();
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
        }

        private static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>Runs a test body on the UI thread and rethrows its failure.</summary>
        public void Ui(Action body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            _queue.Add(() =>
            {
                try { body(); } catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null)
                throw new Exception("UI thread: " + error.Message, error);
        }

        /// <summary>Writes the panel's whole registry key, then starts the host and opens the panel.</summary>
        public void Open(string file, int linkType = 0, string labelType = "DesignLabels", int useQty = 0)
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
            {
                key.SetValue("LastOpenedFilePath", file);
                key.SetValue("AutoMinimize", 0);
                key.SetValue("UseQuantities", useQty);
                key.SetValue("ShowQuantities", 0);
                key.SetValue("UseTakeoff", 0);
                key.SetValue("AutoRound", 1);
                key.SetValue("LinkType", linkType);
                key.SetValue("LilyUrl", LilyUrl);
                key.SetValue("LilyUID", "demo");
                key.SetValue("LilyPWD", "demo");
                key.SetValue("LastLabelType", labelType);
            }
            Host = new MainForm();
            Host.Show();
            WatchErrors();
            Command.Open();
            Pump(() => Panel.Visible);
        }

        /// <summary>A label list file of the first commit's format with three labels.</summary>
        public string LabelFile()
        {
            var list = new MaterialList();
            list.Add(new MaterialListItem { Id = Guid.NewGuid(), Text = "Patio Pavers", Price = 12.25M, MeasurementType = 1 });
            list.Add(new MaterialListItem { Id = Guid.NewGuid(), Text = "Oak Tree", Price = 150M });
            list.Add(new MaterialListItem { Id = Guid.NewGuid(), Text = "Brick Edging", Price = 3.5M, MeasurementType = 2 });
            string path = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".dlb");
            MaterialListLoader.Save(list, path);
            return path;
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

        /// <summary>A private control or field of a form, by its designer name.</summary>
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>Calls a private handler of a form.</summary>
        public static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>Acts on the next shown form whose type name is given, from inside the modal loop that shows it.</summary>
        public static void WhenShown(string typeName, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    try { act(form); }
                    catch (Exception ex) { Failures.Add(ex.ToString()); form.Close(); }
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next message box by the button with this text.</summary>
        public static void Answer(string button)
        {
            WhenShown("MessageBoxForm", box => Click(box, button));
        }

        /// <summary>Clicks the button with this text somewhere on a form.</summary>
        public static void Click(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button b && b.Text.Replace("&", "") == text)
                {
                    b.PerformClick();
                    return;
                }
                Click(c, text);
            }
        }

        private System.Windows.Forms.Timer _errorWatch;

        private void WatchErrors()
        {
            var timer = _errorWatch = new System.Windows.Forms.Timer { Interval = 100 };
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

        /// <summary>The lines the host logged for one event name.</summary>
        public List<string> Events(string name)
        {
            return Command.Events.Where(e => e.StartsWith(name + "(")).ToList();
        }

        /// <summary>The fields of the last ItemSelected event.</summary>
        public string[] LastItem()
        {
            string line = Events("ItemSelected").Last();
            return line.Substring("ItemSelected(".Length, line.Length - "ItemSelected(".Length - 1).Split('\u0178');
        }

        public void CloseHost()
        {
            _errorWatch?.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            Host = null;
        }

        public void Dispose()
        {
            Ui(CloseHost);
            _queue.CompleteAdding();
            _lily.Kill();
            _lily.WaitForExit();
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            if (_savedKey != null)
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
                    foreach (var v in _savedKey)
                        key.SetValue(v.Key, v.Value);
            Directory.Delete(Folder, true);
        }
    }
}
