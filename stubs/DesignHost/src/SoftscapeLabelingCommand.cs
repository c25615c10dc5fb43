// Stand-in for the CAD design program: its "Softscape labeling" command, which hosts the SSLabel panel
// as the CAD program does by COM (the same calls and the 12 events), and lets the user make the calls
// the host makes after a measurement.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SSLabel;

namespace DesignHost
{
    public class SoftscapeLabelingCommand
    {
        /// <summary>The 15 fields of an ItemSelected message, in their order.</summary>
        public static readonly string[] ItemFields = { "HorticopiaId", "LocalId", "CommonName", "BotanicalName", "PlantTypes",
            "Exposure", "Moisture", "BloomColors", "LeafColors", "SunsetZones", "USDAZones", "Size", "KeyCode", "Price", "KitID" };

        private readonly MainForm _host;
        private readonly TextBox txtValue = new TextBox { Text = "1", Width = 60 };

        public SSPanel Panel { get; private set; }
        /// <summary>Every event the panel raised, one line each as written to the host's log.</summary>
        public readonly List<string> Events = new List<string>();
        /// <summary>Labels placed on QuantitySet.</summary>
        public readonly List<string> Placed = new List<string>();
        /// <summary>HorticopiaId and LocalId of each placed label.</summary>
        private readonly List<string> _placedIds = new List<string>();

        // State set by the panel's events.
        public string[] CurrentItem { get; private set; }
        public bool TextMode { get; private set; }
        public bool KeyMode { get; private set; }
        public string KeyCode { get; private set; } = "";
        public int MeasurementType { get; private set; }

        public SoftscapeLabelingCommand(MainForm host)
        {
            _host = host;
            host.AddCommand("Softscape labeling", delegate { Open(); });

            // The calls the host makes to the open panel, with the value typed here.
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 62 };
            pnl.Controls.Add(new Label { Text = "Softscape panel:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            AddButton(pnl, "Imperial", delegate { Panel?.SetUnits(0); });
            AddButton(pnl, "Metric", delegate { Panel?.SetUnits(1); });
            AddButton(pnl, "Each", delegate { Panel?.SSLabelMTypeSet(0); });
            AddButton(pnl, "Area", delegate { Panel?.SSLabelMTypeSet(1); });
            AddButton(pnl, "Length", delegate { Panel?.SSLabelMTypeSet(2); });
            pnl.Controls.Add(txtValue);
            AddButton(pnl, "Set quantity", delegate { Panel?.SSLabelQtySet(double.Parse(txtValue.Text, CultureInfo.CurrentCulture)); });
            AddButton(pnl, "Close panel", delegate { Panel?.CloseForm(); });
            host.Controls.Add(pnl);
        }

        private static void AddButton(Control parent, string text, EventHandler click)
        {
            Button btn = new Button { Text = text, AutoSize = true };
            btn.Click += click;
            parent.Controls.Add(btn);
        }

        /// <summary>Creates the panel on first use and shows it owned by the host window.</summary>
        public void Open()
        {
            if (Panel == null)
            {
                Panel = new SSPanel();
                Panel.ItemSelected += m =>
                {
                    CurrentItem = m.Split('\u0178');
                    KeyCode = CurrentItem.Length > 12 ? CurrentItem[12] : "";
                    List<string> fields = new List<string>();
                    for (int i = 0; i < ItemFields.Length && i < CurrentItem.Length; i++)
                        fields.Add(ItemFields[i] + "=" + CurrentItem[i]);
                    Log("ItemSelected(" + string.Join("; ", fields) + ")");
                };
                Panel.AttributesClick += () => Log("AttributesClick()");
                Panel.PanelLoad += () => Log("PanelLoad()");
                Panel.PanelShutdown += () => Log("PanelShutdown()");
                Panel.AutoCountClick += () => { Log("AutoCountClick()"); AutoCount(); };
                Panel.TextModeChanged += b => { Log("TextModeChanged(" + b + ")"); TextMode = b; };
                Panel.QuantitySet += q =>
                {
                    Log("QuantitySet(" + q.ToString(CultureInfo.InvariantCulture) + ")");
                    // The user places the label in the drawing after the panel hands over.
                    _host.BeginInvoke(new Action(() => PlaceLabel(q)));
                };
                Panel.ToolSelected += i => Log("ToolSelected(" + i + ")");
                Panel.PanelClose += () => { Log("PanelClose()"); Panel.CloseForm(); };
                Panel.MTypeSet += t => { Log("MTypeSet(" + t + ")"); MeasurementType = t; };
                Panel.KeyModeChanged += b => { Log("KeyModeChanged(" + b + ")"); KeyMode = b; };
                Panel.KeyCodeChanged += c => { Log("KeyCodeChanged(" + c + ")"); KeyCode = c; };
            }
            Panel.ShowForm(_host.Handle);
        }

        private void Log(string line)
        {
            Events.Add(line);
            _host.Log(line);
        }

        /// <summary>
        /// Places a label of the current item with the panel's settings, then tells the panel.
        /// </summary>
        private void PlaceLabel(double qty)
        {
            if (CurrentItem == null)
                return;
            if (Panel.RoundingOn() == 1)
                qty = Math.Ceiling(qty);
            string line = string.Format(CultureInfo.InvariantCulture, "Label [{0}] qty {1} measure {2} text-only {3} key-codes {4} key {5} layer {6}",
                CurrentItem[2] + " / " + CurrentItem[3], qty, MeasurementType, TextMode, KeyMode, KeyMode ? KeyCode : "",
                Panel.AutomodeOn() == 1 ? "Softscape" : "current");
            Placed.Add(line);
            _placedIds.Add(CurrentItem[0] + "|" + CurrentItem[1]);
            _host.Log("Placed: " + line);
            Panel.UpdateSSLabelAdded();
        }

        /// <summary>Counts the placed labels of the current item and hands the count to the panel.</summary>
        private void AutoCount()
        {
            if (CurrentItem == null)
                return;
            Panel.SSLabelQtySet(_placedIds.Count(id => id == CurrentItem[0] + "|" + CurrentItem[1]));
        }
    }
}
