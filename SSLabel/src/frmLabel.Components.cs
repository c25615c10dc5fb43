/*
 * Builds the labeling panel's interface in code and prepares its data at start-up.
 * InitializeComponent draws the icon swatches and creates the tool strip, search rows, hidden
 * advanced filters, results grid with details pane, and quantity row, wiring each control to its
 * handler. StartUp then fills the search types for the plant source named in Utility.MyPlantsLoc.
 * It reloads plant data or opens a legacy SQL connection, then loads the stored settings.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DSErrorHandler;

namespace SSLabel
{
    public partial class frmLabel
    {
        /// <summary>
        /// Creates the panel's controls. The form has no .resx, so the image lists get bitmaps drawn
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tTip = new ToolTip(this.components);

            // Image lists: the index is the id less one (exposure, moisture, bloom and leaf colour).
            this.ExposureImages = NewImageList(Swatch(Color.DimGray, Color.DimGray), Swatch(Color.Gold, Color.DimGray), Swatch(Color.Gold, Color.Gold));
            this.MoistureImages = NewImageList(Swatch(Color.Tan, Color.Tan), Swatch(Color.Tan, Color.LightSkyBlue), Swatch(Color.RoyalBlue, Color.RoyalBlue));
            this.BloomImages = NewImageList(Swatch(Color.Black), Swatch(Color.Blue), Swatch(Color.SaddleBrown), Swatch(Color.Green),
                Swatch(Color.Lavender), Swatch(Color.Silver), Swatch(Color.Orange), Swatch(Color.Pink), Swatch(Color.Purple),
                Swatch(Color.Red), Swatch(Color.Sienna), Swatch(Color.Salmon), Swatch(Color.Gainsboro), Swatch(Color.White),
                Swatch(Color.Yellow));
            this.FoliageImages = NewImageList(Swatch(Color.SteelBlue), Swatch(Color.ForestGreen), Swatch(Color.Orange), Swatch(Color.Pink),
                Swatch(Color.Purple), Swatch(Color.Silver), Swatch(Color.YellowGreen, Color.ForestGreen), Swatch(Color.Yellow));
            // Plant list, online database (also the web link), hot list, softscape kits.
            this.SearchTypeImages = NewImageList(Swatch(Color.ForestGreen, Color.White), Swatch(Color.RoyalBlue, Color.White),
                Swatch(Color.OrangeRed, Color.White), Swatch(Color.SaddleBrown, Color.White));

            // Tool strip
            this.toolStrip1 = new DSToolStrip();
            this.tsbtnPlantListEditor = new ToolStripButton("Plant List Editor");
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbtnSettings = new ToolStripButton("Settings");
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tscboLabelStyle = new ToolStripComboBox();
            this.toolStripLabel1 = new ToolStripLabel("Label Style:");
            this.tsbtnPlantListEditor.Click += new EventHandler(tsbtnPlantListEditor_Click);
            this.tsbtnSettings.Click += new EventHandler(tsbtnSettings_Click);
            this.tscboLabelStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tscboLabelStyle.Alignment = ToolStripItemAlignment.Right;
            this.tscboLabelStyle.Size = new Size(170, 21);
            this.tscboLabelStyle.Items.AddRange(new object[] { "Normal (text with leaders)", "Text Only (without leaders)", "Key Codes" });
            this.tscboLabelStyle.SelectedIndexChanged += new EventHandler(tscboLabelStyle_SelectedIndexChanged);
            this.toolStripLabel1.Alignment = ToolStripItemAlignment.Right;
            this.toolStrip1.Dock = DockStyle.Top;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbtnPlantListEditor, this.toolStripSeparator1, this.tsbtnSettings,
                this.toolStripSeparator2, this.tscboLabelStyle, this.toolStripLabel1 });

            // Search rows
            Panel pnlSearch = new Panel() { Dock = DockStyle.Top, Height = 58 };
            this.label1 = NewLabel("Name:", 4, 7);
            this.txtName = new TextBox() { Location = new Point(48, 4), Width = 200 };
            this.txtName.KeyUp += new KeyEventHandler(txtName_KeyUp);
            this.btnSearch = new Button() { Text = "Search", Location = new Point(254, 3), Width = 64 };
            this.btnSearch.Click += new EventHandler(btnSearch_Click);
            this.label2 = NewLabel("Search:", 326, 7);
            this.cboSearchType = NewIconCombo(376, 4, 220);
            this.cboSearchType.SelectedIndexChanged += new EventHandler(cboSearchType_SelectedIndexChanged);
            this.cboCategoryType = NewIconCombo(4, 31, 112);
            this.cboCategoryType.Items.AddRange(new object[] { "Plant Categories", "Plant Types" });
            this.cboCategoryType.SelectedIndexChanged += new EventHandler(cboCategoryType_SelectedIndexChanged);
            this.cboPlantType = NewIconCombo(120, 31, 128);
            this.lblAttributes = NewLabel("Attribute:", 254, 34);
            this.cboAttribute = new ComboBox() { Location = new Point(312, 31), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
            this.linkMore = new LinkLabel() { Text = "More options", Location = new Point(470, 34), AutoSize = true };
            this.linkMore.LinkClicked += new LinkLabelLinkClickedEventHandler(linkMore_LinkClicked);
            this.lnkClear = new LinkLabel() { Text = "Clear", Location = new Point(556, 34), AutoSize = true };
            this.lnkClear.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkClear_LinkClicked);
            pnlSearch.Controls.AddRange(new Control[] { this.label1, this.txtName, this.btnSearch, this.label2, this.cboSearchType,
                this.cboCategoryType, this.cboPlantType, this.lblAttributes, this.cboAttribute, this.linkMore, this.lnkClear });

            // Advanced filters
            this.grpAdvanced = new GroupBox() { Text = "More options", Dock = DockStyle.Top, Height = 190, Visible = false };
            this.lnkHideAdvanced = new LinkLabel() { Text = "Hide", Location = new Point(570, 0), AutoSize = true };
            this.lnkHideAdvanced.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkHideAdvanced_LinkClicked);
            this.lblSupplier = NewLabel("Supplier:", 6, 21);
            this.cboSupplier = new ComboBox() { Location = new Point(62, 18), Width = 130, DropDownStyle = ComboBoxStyle.DropDownList };
            this.cboSupplier.SelectedIndexChanged += new EventHandler(cboSupplier_SelectedIndexChanged);
            this.label3 = NewLabel("Exposure:", 200, 21);
            this.cboExposure = NewIconCombo(260, 18, 150);
            this.label5 = NewLabel("Moisture:", 418, 21);
            this.cboMoisture = NewIconCombo(474, 18, 120);
            this.groupBox7 = new GroupBox() { Text = "Zone", Location = new Point(6, 44), Size = new Size(200, 140) };
            this.radUSDA = new RadioButton() { Text = "USDA", Location = new Point(8, 18), Width = 64, Checked = true };
            this.cboZone = NewIconCombo(72, 17, 120);
            this.radSunset = new RadioButton() { Text = "Sunset", Location = new Point(8, 48), Width = 64 };
            this.cboSunsetZone = new ComboBox() { Location = new Point(72, 47), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            this.groupBox7.Controls.AddRange(new Control[] { this.radUSDA, this.cboZone, this.radSunset, this.cboSunsetZone });
            this.groupBox1 = new GroupBox() { Text = "Bloom Color", Location = new Point(212, 44), Size = new Size(398, 84) };
            this.bc1 = NewColorBox(groupBox1, 0, "Black"); this.bc2 = NewColorBox(groupBox1, 1, "Blue");
            this.bc3 = NewColorBox(groupBox1, 2, "Brown"); this.bc4 = NewColorBox(groupBox1, 3, "Green");
            this.bc5 = NewColorBox(groupBox1, 4, "Lavender"); this.bc6 = NewColorBox(groupBox1, 5, "None");
            this.bc7 = NewColorBox(groupBox1, 6, "Orange"); this.bc8 = NewColorBox(groupBox1, 7, "Pink");
            this.bc9 = NewColorBox(groupBox1, 8, "Purple"); this.bc10 = NewColorBox(groupBox1, 9, "Red");
            this.bc11 = NewColorBox(groupBox1, 10, "Rust"); this.bc12 = NewColorBox(groupBox1, 11, "Salmon");
            this.bc13 = NewColorBox(groupBox1, 12, "Unknown"); this.bc14 = NewColorBox(groupBox1, 13, "White");
            this.bc15 = NewColorBox(groupBox1, 14, "Yellow");
            this.groupBox5 = new GroupBox() { Text = "Leaf Color", Location = new Point(212, 128), Size = new Size(398, 58) };
            this.lc1 = NewColorBox(groupBox5, 0, "Blue"); this.lc2 = NewColorBox(groupBox5, 1, "Green");
            this.lc3 = NewColorBox(groupBox5, 2, "Orange"); this.lc4 = NewColorBox(groupBox5, 3, "Pink");
            this.lc5 = NewColorBox(groupBox5, 4, "Purple"); this.lc6 = NewColorBox(groupBox5, 5, "Silvery");
            this.lc7 = NewColorBox(groupBox5, 6, "Variegated"); this.lc8 = NewColorBox(groupBox5, 7, "Yellow");
            this.grpAdvanced.Controls.AddRange(new Control[] { this.lnkHideAdvanced, this.lblSupplier, this.cboSupplier, this.label3,
                this.cboExposure, this.label5, this.cboMoisture, this.groupBox7, this.groupBox1, this.groupBox5 });

            // Results and details
            this.ctxGrid = new ContextMenuStrip(this.components);
            this.mnuAddToPlantList = new ToolStripMenuItem("Add to My Plant List");
            this.mnuAddToHotList = new ToolStripMenuItem("Add to My Hot List");
            this.mnuAddToPlantList.Click += new EventHandler(mnuAddToPlantList_Click);
            this.mnuAddToHotList.Click += new EventHandler(mnuAddToHotList_Click);
            this.ctxGrid.Items.AddRange(new ToolStripItem[] { this.mnuAddToPlantList, this.mnuAddToHotList });
            this.ctxGrid.Opening += new System.ComponentModel.CancelEventHandler(ctxGrid_Opening);
            this.ResultsGrid = new DataGrid() { Dock = DockStyle.Fill, ReadOnly = true, ContextMenuStrip = this.ctxGrid };
            this.ResultsGrid.CurrentCellChanged += new EventHandler(ResultsGrid_CurrentCellChanged);
            this.ResultsGrid.MouseDown += new MouseEventHandler(ResultsGrid_MouseDown);
            this.pnlStatus = new Panel() { Size = new Size(320, 56), Location = new Point(40, 60), BackColor = Color.White, BorderStyle = BorderStyle.FixedSingle, Visible = false };
            this.lblStatus = new Label() { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            this.pictureBox1 = new PictureBox() { Dock = DockStyle.Bottom, Height = 10 };
            this.pnlStatus.Controls.Add(this.lblStatus);
            this.pnlStatus.Controls.Add(this.pictureBox1);
            this.lstProperties = new ListBox() { Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 20, IntegralHeight = false };
            this.lstProperties.DrawItem += new DrawItemEventHandler(lstProperties_DrawItem);
            this.lstProperties.Click += new EventHandler(lstProperties_Click);
            this.lblGridName = new Label() { Dock = DockStyle.Top, Height = 20, Font = new Font(this.Font, FontStyle.Bold) };
            this.pnlGridDetails = new Panel() { Dock = DockStyle.Fill };
            this.pnlGridDetails.Controls.Add(this.lstProperties);
            this.pnlGridDetails.Controls.Add(this.lblGridName);
            this.splitMain = new SplitContainer() { Dock = DockStyle.Fill, SplitterDistance = 400 };
            this.splitMain.Panel1.Controls.Add(this.pnlStatus);
            this.splitMain.Panel1.Controls.Add(this.ResultsGrid);
            this.splitMain.Panel2.Controls.Add(this.pnlGridDetails);

            // Key code, tools and quantity rows
            Panel pnlBottom = new Panel() { Dock = DockStyle.Bottom, Height = 58 };
            this.chkDetails = new CheckBox() { Text = "Show Details", Location = new Point(4, 4), Width = 100 };
            this.chkDetails.CheckedChanged += new EventHandler(chkDetails_CheckedChanged);
            this.lblKeyCode = NewLabel("Key Code:", 120, 8);
            this.lblKeyCode.Visible = false;
            this.txtKeyCode = new TextBox() { Location = new Point(180, 5), Width = 60, Visible = false };
            this.txtKeyCode.KeyUp += new KeyEventHandler(txtKeyCode_KeyUp);
            this.label4 = NewLabel("Tools:", 4, 35);
            this.cboTools = new ComboBox() { Location = new Point(44, 32), Width = 206, DropDownStyle = ComboBoxStyle.DropDownList };
            this.cboTools.Items.AddRange(new object[] { "Measure Area (draw polygon)", "Measure Area (select boundary)",
                "Measure Area (by clicking inside)", "Measure Area (cumulative)", "Measure Length (perimeter)",
                "Measure Length (cumulative)", "Auto Count" });
            this.cboTools.SelectedIndexChanged += new EventHandler(cboTools_SelectedIndexChanged);
            this.btnMeasure = new Button() { Text = "Go >>", Location = new Point(254, 31), Width = 50 };
            this.btnMeasure.Click += new EventHandler(btnMeasure_Click);
            this.label13 = NewLabel("Label Qty:", 316, 35);
            this.txtQty = new TextBox() { Text = "1", Location = new Point(376, 32), Width = 60 };
            this.txtQty.KeyUp += new KeyEventHandler(txtQty_KeyUp);
            this.cboUnits = new ComboBox() { Location = new Point(440, 32), Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
            this.cboUnits.Items.AddRange(new object[] { "Each", "Sq. Ft.", "Feet" });
            this.cboUnits.SelectedIndexChanged += new EventHandler(cboUnits_SelectedIndexChanged);
            this.btnInsert = new Button() { Text = "Insert", Location = new Point(526, 31), Width = 64 };
            this.btnInsert.Click += new EventHandler(btnInsert_Click);
            pnlBottom.Controls.AddRange(new Control[] { this.chkDetails, this.lblKeyCode, this.txtKeyCode, this.label4, this.cboTools,
                this.btnMeasure, this.label13, this.txtQty, this.cboUnits, this.btnInsert });

            // Form: docked controls are laid out from the last added, so the fill goes first.
            this.Controls.Add(this.splitMain);
            this.Controls.Add(pnlBottom);
            this.Controls.Add(this.grpAdvanced);
            this.Controls.Add(pnlSearch);
            this.Controls.Add(this.toolStrip1);
            // The name box takes the first focus (under Mono a DataGrid without a data source throws when it loses focus).
            this.ActiveControl = this.txtName;
            this.BackColor = Color.Silver;
            this.Size = new Size(625, 450);
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
            this.Text = "Softscape Labeling";
            this.KeyPress += new KeyPressEventHandler(frmLabel_KeyPress);
            this.FormClosing += new FormClosingEventHandler(frmLabel_FormClosing);
        }

        /// <summary>
        /// Loads the stored settings, the plant source and its lists, then runs the first search.
        /// </summary>
        private void StartUp()
        {
            // A failure is reported through the error handler, and the steps after it are skipped.
            try
            {
                _clsUtil = new Utility();
                FillSearchTypes();
                // Plant data is reloaded only when an editor file is set; an empty path skips the
                // reload.
                if (Utility.MyPlantsLoc == Constants.PlantSearchType.OnlineDatabase && Utility.PlantListEditorFile != string.Empty)
                {
                    Utility.ReloadPlantData();
                }
                else if (Utility.MyPlantsLoc == Constants.PlantSearchType.Legacy)
                {
                    SqlConnection c = new SqlConnection();
                    // The connection is kept only when initialization returns true; otherwise
                    // LegacyConnection keeps its previous value.
                    if (new Panels.Utility().InitializeDatabaseConnection(ref c))
                    {
                        Utility.LegacyConnection = c;
                    }
                }
                LoadSettings();
                UpdateCaptionText();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// The search types of the current plant source; their positions are the ones GetSearchType reads.
        /// </summary>
        private void FillSearchTypes()
        {
            cboSearchType.Items.Clear();
            // Every source lists the online database second, so that position means the same in
            // all three lists.
            if (Utility.MyPlantsLoc == Constants.PlantSearchType.OnlineDatabase)
            {
                cboSearchType.Items.AddRange(new object[] { "My Plant List", "Online Plant Database", "My Hot List" });
            }
            else if (Utility.MyPlantsLoc == Constants.PlantSearchType.MyPlants)
            {
                cboSearchType.Items.AddRange(new object[] { "Manage Website", "Online Plant Database", "Manage Website Favorites" });
            }
            else
            {
                // Any other source, Legacy included, gets four entries; only this list has
                // softscape kits.
                cboSearchType.Items.AddRange(new object[] { "Legacy Q/M", "Online Plant Database", "Legacy Hot List", "Legacy Softscape Kits" });
            }
        }

        private static ImageList NewImageList(params Image[] images)
        {
            ImageList list = new ImageList() { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth24Bit };
            list.Images.AddRange(images);
            return list;
        }

        /// <summary>
        /// A 16 x 16 square in one colour, or split diagonally in two.
        /// </summary>
        private static Bitmap Swatch(Color color, Color? second = null)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
                if (second.HasValue)
                {
                    using (Brush b = new SolidBrush(second.Value))
                    {
                        // The triangle from top right through bottom right to bottom left fills
                        // the lower-right half with the second colour.
                        g.FillPolygon(b, new Point[] { new Point(16, 0), new Point(16, 16), new Point(0, 16) });
                    }
                }
                // A size of 15 keeps the border inside the bitmap, because DrawRectangle covers
                // one pixel more than its width and height.
                g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
            }
            return bmp;
        }

        private static Label NewLabel(string text, int x, int y)
        {
            return new Label() { Text = text, Location = new Point(x, y), AutoSize = true };
        }

        private static IconCombo NewIconCombo(int x, int y, int width)
        {
            return new IconCombo() { Location = new Point(x, y), Width = width, DropDownStyle = ComboBoxStyle.DropDownList };
        }

        /// <summary>
        /// Check box n of a colour group, five to a row.
        /// </summary>
        private static CheckBox NewColorBox(GroupBox group, int n, string text)
        {
            // For example, n = 7 gives column 2 and row 1: x = 8 + 2 * 78 = 164 and y = 16 + 21 =
            // 37.
            CheckBox box = new CheckBox() { Text = text, Location = new Point(8 + (n % 5) * 78, 16 + (n / 5) * 21), Width = 78 };
            group.Controls.Add(box);
            return box;
        }
    }
}
