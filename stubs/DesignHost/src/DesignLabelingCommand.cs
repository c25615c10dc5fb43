// Stand-in for the CAD design program: its "Design labeling" command, which hosts the DesignLabeling
// panel as the CAD program does by COM (through the same events and calls), measures on a small drawing
// file and keeps the state the panel's command strings set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DesignLabeling;
using Microsoft.Win32;

namespace DesignHost
{
    public class DesignLabelingCommand
    {
        private const string KEY_DESLABELING = @"SOFTWARE\GarvoLio\Design\DesignLabeling";
        /// <summary>Base address of the Lily stand-in (stubs/LilyService).</summary>
        public const string LilyStandInUrl = "http://127.0.0.1:18733";

        private readonly MainForm _host;
        private readonly List<double[]> _polygons = new List<double[]>();
        private readonly List<double[]> _polylines = new List<double[]>();
        private int _nextPolygon;

        public DESPanel Panel { get; private set; }
        /// <summary>Every event the panel raised, one line each as written to the host's log.</summary>
        public readonly List<string> Events = new List<string>();
        /// <summary>Labels placed with "Place label", as written to the drawing log.</summary>
        public readonly List<string> Placed = new List<string>();

        // State set by the panel's events and commands.
        public string[] CurrentItem { get; private set; }
        public double Quantity { get; private set; } = 1;
        public bool TextMode { get; private set; }
        public int MeasurementType { get; private set; }
        public bool ShowQuantity { get; private set; }
        public bool UseQuantity { get; private set; }
        public string ActiveLayer { get; private set; } = "";
        public readonly SortedSet<string> ShownLayers = new SortedSet<string>();

        public DesignLabelingCommand(MainForm host, string drawingFile)
        {
            _host = host;
            SeedRegistry();
            foreach (XElement shape in XDocument.Load(drawingFile).Root.Elements("Shape"))
            {
                double[] points = ((string)shape.Attribute("Points")).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                ((string)shape.Attribute("Kind") == "Polygon" ? _polygons : _polylines).Add(points);
            }
            host.AddCommand("Design labeling", delegate { Open(); });
            host.AddCommand("Close panel", delegate { if (Panel != null) Panel.CloseForm(); });
            host.AddCommand("Feet", delegate { if (Panel != null) Panel.SetUnits(0); });
            host.AddCommand("Meters", delegate { if (Panel != null) Panel.SetUnits(1); });
            host.AddCommand("Place label", delegate { PlaceLabel(); });
        }

        /// <summary>
        /// The panel writes its own defaults when its key is absent; the installer's website address
        /// is that of the Lily stand-in, so the key is seeded whole with it.
        /// </summary>
        private static void SeedRegistry()
        {
            if (Registry.CurrentUser.OpenSubKey(KEY_DESLABELING) != null)
            {
                return;
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY_DESLABELING))
            {
                key.SetValue("LastOpenedFilePath", "");
                key.SetValue("AutoMinimize", 1);
                key.SetValue("UseQuantities", 0);
                key.SetValue("ShowQuantities", 0);
                key.SetValue("UseTakeoff", 0);
                key.SetValue("AutoRound", 1);
                key.SetValue("LinkType", 0);
                key.SetValue("LilyUrl", LilyStandInUrl);
                key.SetValue("LilyUID", "");
                key.SetValue("LilyPWD", "");
            }
        }

        /// <summary>Creates the panel on first use and shows it owned by the host window.</summary>
        public void Open()
        {
            if (Panel == null)
            {
                Panel = new DESPanel();
                Panel.ItemSelected += m => { Log("ItemSelected(" + m + ")"); CurrentItem = m.Split('\u0178'); Panel.ItemSelectedComplete(); };
                Panel.AttributesClick += () => { Log("AttributesClick()"); Panel.AttributesClickComplete(); };
                Panel.PanelLoad += () => { Log("PanelLoad()"); Panel.OnPanelLoaded(); };
                Panel.PanelShutdown += () => Log("PanelShutdown()");
                Panel.AutoCountClick += () => Log("AutoCountClick()");
                Panel.TextModeChanged += b => { Log("TextModeChanged(" + b + ")"); TextMode = b; };
                Panel.QuantitySet += q => { Log("QuantitySet(" + q.ToString(CultureInfo.InvariantCulture) + ")"); Quantity = q; };
                Panel.ToolSelected += i => { Log("ToolSelected(" + i + ")"); Measure(i); };
                // The panel asks to be closed (Esc or its close box): the host closes it.
                Panel.PanelClose += () => { Log("PanelClose()"); Panel.CloseForm(); };
                Panel.MTypeSet += t => Log("MTypeSet(" + t + ")");
                Panel.IssueCLICommand += c => { Log("IssueCLICommand(" + c + ")"); Command(c); };
                Panel.ItemSelected2 += (id, type, desc, units, qty) =>
                {
                    Log(string.Format("ItemSelected2({0}, {1}, {2}, {3}, {4})", id, type, desc, units, qty));
                    CurrentItem = new[] { id, type, desc, units, qty };
                    Panel.Item2SelectedComplete();
                };
                Panel.PlaceLELabel += () => { Log("PlaceLELabel()"); Panel.LELabelPlaced(); };
            }
            Panel.ShowForm(_host.Handle);
        }

        private void Log(string line)
        {
            Events.Add(line);
            _host.Log(line);
        }

        /// <summary>Keeps what the panel's command-line strings set; "^r" ends a command.</summary>
        private void Command(string text)
        {
            string[] words = text.Replace("^r", " ").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string command = string.Join(" ", words);
            if (words.Length == 2 && words[0] == "MEASTYP")
                MeasurementType = int.Parse(words[1], CultureInfo.InvariantCulture);
            else if (command == "SHOWQTY ON" || command == "SHOWQTY OFF")
                ShowQuantity = words[1] == "ON";
            else if (command == "USEQTY ON QTYF 1" || command == "USEQTY OFF QTYF 0")
                UseQuantity = words[1] == "ON";
            else if (words.Length == 5 && command.StartsWith("SELECT LAYER TRANSPARENT ACTIVE "))
                ActiveLayer = words[4];
            else if (words.Length == 3 && words[0] == "SHOW" && words[1] == "LAYER")
                ShownLayers.Add(words[2]);
            else
                Log("unknown command: " + text);
        }

        /// <summary>
        /// Tools 0-2 measure the area of the next polygon, 3 the sum of all polygon areas, 4 the perimeter
        /// of the next polygon, 5 the sum of all polyline lengths; the result goes back to the panel.
        /// </summary>
        private void Measure(int tool)
        {
            double value;
            if (tool == 3)
                value = _polygons.Sum(Area);
            else if (tool == 5)
                value = _polylines.Sum(p => Length(p, false));
            else
            {
                double[] polygon = _polygons[_nextPolygon];
                _nextPolygon = (_nextPolygon + 1) % _polygons.Count;
                value = tool == 4 ? Length(polygon, true) : Area(polygon);
            }
            Panel.DESLabelMTypeSet(tool <= 3 ? 1 : 2);
            Panel.DESLabelQtySet(value);
        }

        private static double Area(double[] p)
        {
            double sum = 0;
            for (int i = 0; i < p.Length; i += 2)
            {
                int j = (i + 2) % p.Length;
                sum += p[i] * p[j + 1] - p[j] * p[i + 1];
            }
            return Math.Abs(sum) / 2;
        }

        private static double Length(double[] p, bool closed)
        {
            double sum = 0;
            int end = closed ? p.Length : p.Length - 2;
            for (int i = 0; i < end; i += 2)
            {
                int j = (i + 2) % p.Length;
                sum += Math.Sqrt(Math.Pow(p[j] - p[i], 2) + Math.Pow(p[j + 1] - p[i + 1], 2));
            }
            return sum;
        }

        /// <summary>Places the current item with the kept quantity and the panel's settings.</summary>
        public void PlaceLabel()
        {
            if (Panel == null || CurrentItem == null)
                return;
            string line = string.Format(CultureInfo.InvariantCulture,
                "Label [{0}] qty {1} text-only {2} rounding {3} quantity {4} show-qty {5} autominimize {6}",
                string.Join("|", CurrentItem), Quantity, TextMode, Panel.RoundingOn(), Panel.QuantityOn(), Panel.ShowQuantity(), Panel.AutominimizeOn());
            Placed.Add(line);
            _host.Log("Placed: " + line);
            Panel.UpdateDESLabelAdded();
        }
    }
}
