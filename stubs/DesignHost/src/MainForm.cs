// Stand-in for the CAD design program: its main window, with one command for each hosted panel or plug-in.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesignHost
{
    public class MainForm : Form
    {
        private readonly FlowLayoutPanel pnlCommands = new FlowLayoutPanel();
        private readonly TextBox txtLog = new TextBox();
        internal readonly TextBox txtHorticopiaId = new TextBox();
        internal readonly TextBox txtPlantGuid = new TextBox();
        internal readonly TextBox txtSearch = new TextBox();
        internal readonly TextBox txtResult = new TextBox();
        public readonly SoftscapeLabelingCommand SoftscapeLabeling;
        public readonly DesignLabelingCommand DesignLabeling;

        public MainForm()
        {
            Text = "Design Host (CAD stand-in)";
            ClientSize = new Size(640, 420);

            pnlCommands.Dock = DockStyle.Top;
            pnlCommands.AutoSize = true;
            txtLog.Dock = DockStyle.Fill;
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Vertical;

            // The image inserter's call arguments and the string it returns.
            Panel pnlImage = new Panel { Dock = DockStyle.Top, Height = 130 };
            AddField(pnlImage, "Horticopia id:", txtHorticopiaId, 8);
            AddField(pnlImage, "Plant GUID:", txtPlantGuid, 38);
            AddField(pnlImage, "Search text:", txtSearch, 68);
            AddField(pnlImage, "Result:", txtResult, 98);
            txtResult.ReadOnly = true;

            Controls.Add(txtLog);
            Controls.Add(pnlImage);
            Controls.Add(pnlCommands);

            AddCommand("Insert plant image...", InsertImage_Click);
            SoftscapeLabeling = new SoftscapeLabelingCommand(this);
            DesignLabeling = new DesignLabelingCommand(this, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "drawing.xml"));
        }

        /// <summary>Adds a host command button for a panel or plug-in.</summary>
        public void AddCommand(string text, EventHandler click)
        {
            Button btn = new Button { Text = text, AutoSize = true };
            btn.Click += click;
            pnlCommands.Controls.Add(btn);
        }

        /// <summary>Writes a line to the host's event log box.</summary>
        public void Log(string line)
        {
            txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss ") + line + Environment.NewLine);
        }

        private static void AddField(Control parent, string label, TextBox box, int top)
        {
            parent.Controls.Add(new Label { Text = label, Location = new Point(8, top + 3), AutoSize = true });
            box.Location = new Point(110, top);
            box.Width = 510;
            parent.Controls.Add(box);
        }

        /// <summary>Calls the image inserter as the CAD program does and shows the string it returns.</summary>
        internal string InsertImage()
        {
            string result = new ImageInserter.ImageInsertionPlugin().SearchImages(IntPtr.Zero, txtHorticopiaId.Text, txtPlantGuid.Text, txtSearch.Text);
            // Mono leaves the other windows disabled when a modal dialog ends by Hide (as Insert does); the host takes its window back.
            Enabled = false;
            Enabled = true;
            if (result.Length == 0)
            {
                txtResult.Text = "(nothing inserted)";
            }
            else
            {
                int bar = result.IndexOf('|');
                txtResult.Text = result;
                Log(string.Format("Image inserted: border {0}, names \"{1}\", file {2}", result[0], result.Substring(1, bar - 1), result.Substring(bar + 1)));
            }
            return result;
        }

        private void InsertImage_Click(object sender, EventArgs e)
        {
            InsertImage();
        }
    }
}
