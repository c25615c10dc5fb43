namespace DesignLabeling
{
    partial class frmDesignLabel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesignLabel));
            this.chkIncludeQuantities = new System.Windows.Forms.CheckBox();
            this.grpQuantity = new System.Windows.Forms.GroupBox();
            this.btnInsert = new System.Windows.Forms.Button();
            this.pnlQtyControls = new System.Windows.Forms.Panel();
            this.cboUnits = new System.Windows.Forms.ComboBox();
            this.cboTools = new System.Windows.Forms.ComboBox();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.lblTools = new System.Windows.Forms.Label();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chkTakeoffLayer = new System.Windows.Forms.CheckBox();
            this.chkShowQty = new System.Windows.Forms.CheckBox();
            this.chkAutomaticRounding = new System.Windows.Forms.CheckBox();
            this.lblUnits = new System.Windows.Forms.Label();
            this.pnlLabelType = new System.Windows.Forms.Panel();
            this.rdoEstimatingLabels = new System.Windows.Forms.RadioButton();
            this.rdoDesignLabels = new System.Windows.Forms.RadioButton();
            this.pnlDesignLabels = new System.Windows.Forms.Panel();
            this.lnkClear = new System.Windows.Forms.LinkLabel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.lstDesignLabels = new System.Windows.Forms.ListBox();
            this.pnlLink = new System.Windows.Forms.Panel();
            this.lblLink = new System.Windows.Forms.TextBox();
            this.btnClearLink = new System.Windows.Forms.Button();
            this.btnChangeLink = new System.Windows.Forms.Button();
            this.pnlEstimatingLabels = new System.Windows.Forms.Panel();
            this.tabEstimatingLabels = new Crownwood.Magic.Controls.TabControl();
            this.tpgKits = new Crownwood.Magic.Controls.TabPage();
            this.cboEstKitDivision = new System.Windows.Forms.ComboBox();
            this.lblEstKitDivision = new System.Windows.Forms.Label();
            this.btnEstKitsSearch = new System.Windows.Forms.Button();
            this.cboEstKitCategory = new System.Windows.Forms.ComboBox();
            this.lnkEstKitClearSearch = new System.Windows.Forms.LinkLabel();
            this.txtEstKitSearch = new System.Windows.Forms.TextBox();
            this.lblEstKitSearch = new System.Windows.Forms.Label();
            this.lblEstKitCategory = new System.Windows.Forms.Label();
            this.spltEstKits = new System.Windows.Forms.SplitContainer();
            this.lstEstKitKits = new System.Windows.Forms.ListBox();
            this.lblEstKitKits = new System.Windows.Forms.Label();
            this.lstEstKitLeadItems = new System.Windows.Forms.ListBox();
            this.lblEstKitLeadItems = new System.Windows.Forms.Label();
            this.lnkEstKitDeselectLeadItem = new System.Windows.Forms.LinkLabel();
            this.tpgMaterials = new Crownwood.Magic.Controls.TabPage();
            this.btnEstMaterialSearch = new System.Windows.Forms.Button();
            this.lnkEstMaterialSearch = new System.Windows.Forms.LinkLabel();
            this.txtEstMaterialSearch = new System.Windows.Forms.TextBox();
            this.lblEstMaterialSearch = new System.Windows.Forms.Label();
            this.spltEstMaterials = new System.Windows.Forms.SplitContainer();
            this.lstEstMaterialMaterials = new System.Windows.Forms.ListBox();
            this.lblEstMaterialMaterials = new System.Windows.Forms.Label();
            this.lstEstMaterialKits = new System.Windows.Forms.ListBox();
            this.lblEstMaterialKits = new System.Windows.Forms.Label();
            this.lnkEstMaterialDeselectKit = new System.Windows.Forms.LinkLabel();
            this.spltEstMaterialCriteria = new System.Windows.Forms.SplitContainer();
            this.cboEstMaterialSupplier = new System.Windows.Forms.ComboBox();
            this.lblEstMaterialSupplier = new System.Windows.Forms.Label();
            this.cboEstMaterialCategory = new System.Windows.Forms.ComboBox();
            this.lblEstMaterialCategory = new System.Windows.Forms.Label();
            this.cboEstMaterialAttributes = new System.Windows.Forms.ComboBox();
            this.lblEstMaterialAttributes = new System.Windows.Forms.Label();
            this.chkEstMaterialFavorites = new System.Windows.Forms.CheckBox();
            this.tpgLabor = new Crownwood.Magic.Controls.TabPage();
            this.btnEstLaborSearch = new System.Windows.Forms.Button();
            this.cboEstLaborDivision = new System.Windows.Forms.ComboBox();
            this.lnkEstLaborClearSearch = new System.Windows.Forms.LinkLabel();
            this.txtEstLaborSearch = new System.Windows.Forms.TextBox();
            this.lblEstLaborSearch = new System.Windows.Forms.Label();
            this.lblEstLaborDivision = new System.Windows.Forms.Label();
            this.lstEstLaborResults = new System.Windows.Forms.ListBox();
            this.tpgEquipment = new Crownwood.Magic.Controls.TabPage();
            this.btnEstEquipmentSearch = new System.Windows.Forms.Button();
            this.cboEstEquipmentDivision = new System.Windows.Forms.ComboBox();
            this.lnkEstEquipmentClearSearch = new System.Windows.Forms.LinkLabel();
            this.txtEstEquipmentSearch = new System.Windows.Forms.TextBox();
            this.lblEstEquipmentSearch = new System.Windows.Forms.Label();
            this.lblEstEquipmentDivision = new System.Windows.Forms.Label();
            this.lstEstEquipmentResults = new System.Windows.Forms.ListBox();
            this.tpgSubs = new Crownwood.Magic.Controls.TabPage();
            this.btnEstSubsSearch = new System.Windows.Forms.Button();
            this.cboEstSubsDivision = new System.Windows.Forms.ComboBox();
            this.lnkEstSubsClearSearch = new System.Windows.Forms.LinkLabel();
            this.txtEstSubsSearch = new System.Windows.Forms.TextBox();
            this.lblEstSubsSearch = new System.Windows.Forms.Label();
            this.lblEstSubsDivision = new System.Windows.Forms.Label();
            this.cboEstSubsSuppliers = new System.Windows.Forms.ComboBox();
            this.lstEstSubsResults = new System.Windows.Forms.ListBox();
            this.lblEstSubsSuppliers = new System.Windows.Forms.Label();
            this.tpgMiscItems = new Crownwood.Magic.Controls.TabPage();
            this.btnEstMiscItemSearch = new System.Windows.Forms.Button();
            this.cboEstMiscItemDivision = new System.Windows.Forms.ComboBox();
            this.lnkEstMiscItemClearSearch = new System.Windows.Forms.LinkLabel();
            this.txtEstMiscItemSearch = new System.Windows.Forms.TextBox();
            this.lblEstMiscItemSearch = new System.Windows.Forms.Label();
            this.lblEstMiscItemDivision = new System.Windows.Forms.Label();
            this.lstEstMiscItemResults = new System.Windows.Forms.ListBox();
            this.toolStrip1 = new DSToolStrip();
            this.tsbtnPlantListEditor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tscboLabelStyle = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.grpQuantity.SuspendLayout();
            this.pnlQtyControls.SuspendLayout();
            this.pnlLabelType.SuspendLayout();
            this.pnlDesignLabels.SuspendLayout();
            this.pnlLink.SuspendLayout();
            this.pnlEstimatingLabels.SuspendLayout();
            this.tpgKits.SuspendLayout();
            this.spltEstKits.Panel1.SuspendLayout();
            this.spltEstKits.Panel2.SuspendLayout();
            this.spltEstKits.SuspendLayout();
            this.tpgMaterials.SuspendLayout();
            this.spltEstMaterials.Panel1.SuspendLayout();
            this.spltEstMaterials.Panel2.SuspendLayout();
            this.spltEstMaterials.SuspendLayout();
            this.spltEstMaterialCriteria.Panel1.SuspendLayout();
            this.spltEstMaterialCriteria.Panel2.SuspendLayout();
            this.spltEstMaterialCriteria.SuspendLayout();
            this.tpgLabor.SuspendLayout();
            this.tpgEquipment.SuspendLayout();
            this.tpgSubs.SuspendLayout();
            this.tpgMiscItems.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkIncludeQuantities
            // 
            this.chkIncludeQuantities.AutoSize = true;
            this.chkIncludeQuantities.Checked = true;
            this.chkIncludeQuantities.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeQuantities.Location = new System.Drawing.Point(6, 0);
            this.chkIncludeQuantities.Name = "chkIncludeQuantities";
            this.chkIncludeQuantities.Size = new System.Drawing.Size(111, 17);
            this.chkIncludeQuantities.TabIndex = 6;
            this.chkIncludeQuantities.Text = "Include Quantities";
            this.chkIncludeQuantities.UseVisualStyleBackColor = true;
            this.chkIncludeQuantities.CheckedChanged += new System.EventHandler(this.chkIncludeQuantities_CheckedChanged);
            // 
            // grpQuantity
            // 
            this.grpQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpQuantity.Controls.Add(this.chkIncludeQuantities);
            this.grpQuantity.Location = new System.Drawing.Point(10, 388);
            this.grpQuantity.Name = "grpQuantity";
            this.grpQuantity.Size = new System.Drawing.Size(529, 86);
            this.grpQuantity.TabIndex = 10;
            this.grpQuantity.TabStop = false;
            this.grpQuantity.Text = "                              ";
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInsert.Enabled = false;
            this.btnInsert.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInsert.Location = new System.Drawing.Point(440, 478);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(101, 22);
            this.btnInsert.TabIndex = 2;
            this.btnInsert.Text = "Insert";
            this.btnInsert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // pnlQtyControls
            // 
            this.pnlQtyControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlQtyControls.Controls.Add(this.cboUnits);
            this.pnlQtyControls.Controls.Add(this.cboTools);
            this.pnlQtyControls.Controls.Add(this.btnMeasure);
            this.pnlQtyControls.Controls.Add(this.lblTools);
            this.pnlQtyControls.Controls.Add(this.txtQty);
            this.pnlQtyControls.Controls.Add(this.label13);
            this.pnlQtyControls.Controls.Add(this.chkTakeoffLayer);
            this.pnlQtyControls.Controls.Add(this.chkShowQty);
            this.pnlQtyControls.Controls.Add(this.chkAutomaticRounding);
            this.pnlQtyControls.Controls.Add(this.lblUnits);
            this.pnlQtyControls.Location = new System.Drawing.Point(14, 403);
            this.pnlQtyControls.Name = "pnlQtyControls";
            this.pnlQtyControls.Size = new System.Drawing.Size(520, 59);
            this.pnlQtyControls.TabIndex = 70;
            // 
            // cboUnits
            // 
            this.cboUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnits.FormattingEnabled = true;
            this.cboUnits.Items.AddRange(new object[] {
            "Each",
            "Sq. Ft.",
            "Feet"});
            this.cboUnits.Location = new System.Drawing.Point(461, 34);
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.Size = new System.Drawing.Size(60, 21);
            this.cboUnits.TabIndex = 78;
            this.cboUnits.SelectedIndexChanged += new System.EventHandler(this.cboUnits_SelectedIndexChanged);
            // 
            // cboTools
            // 
            this.cboTools.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboTools.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTools.FormattingEnabled = true;
            this.cboTools.Items.AddRange(new object[] {
            "Measure Area (draw polygon)",
            "Measure Area (select boundary)",
            "Measure Area (by clicking inside)",
            "Measure Area (cumulative)",
            "Measure Length (perimeter)",
            "Measure Length (cumulative)"});
            this.cboTools.Location = new System.Drawing.Point(45, 34);
            this.cboTools.Name = "cboTools";
            this.cboTools.Size = new System.Drawing.Size(196, 21);
            this.cboTools.TabIndex = 77;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMeasure.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMeasure.Location = new System.Drawing.Point(245, 35);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(55, 22);
            this.btnMeasure.TabIndex = 76;
            this.btnMeasure.Text = "Go >>";
            this.btnMeasure.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // lblTools
            // 
            this.lblTools.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTools.Location = new System.Drawing.Point(6, 35);
            this.lblTools.Name = "lblTools";
            this.lblTools.Size = new System.Drawing.Size(41, 18);
            this.lblTools.TabIndex = 75;
            this.lblTools.Text = "Tools:";
            this.lblTools.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtQty
            // 
            this.txtQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtQty.Location = new System.Drawing.Point(376, 35);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(80, 20);
            this.txtQty.TabIndex = 73;
            this.txtQty.Text = "1";
            this.txtQty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtQty_KeyUp);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.Location = new System.Drawing.Point(316, 36);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 16);
            this.label13.TabIndex = 74;
            this.label13.Text = "Label Qty:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkTakeoffLayer
            // 
            this.chkTakeoffLayer.AutoSize = true;
            this.chkTakeoffLayer.Checked = true;
            this.chkTakeoffLayer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTakeoffLayer.Location = new System.Drawing.Point(152, 6);
            this.chkTakeoffLayer.Name = "chkTakeoffLayer";
            this.chkTakeoffLayer.Size = new System.Drawing.Size(171, 17);
            this.chkTakeoffLayer.TabIndex = 72;
            this.chkTakeoffLayer.Text = "Insert Labels on Takeoffs layer";
            this.chkTakeoffLayer.UseVisualStyleBackColor = true;
            this.chkTakeoffLayer.CheckedChanged += new System.EventHandler(this.chkTakeoffLayer_CheckedChanged);
            // 
            // chkShowQty
            // 
            this.chkShowQty.AutoSize = true;
            this.chkShowQty.Checked = true;
            this.chkShowQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowQty.Location = new System.Drawing.Point(332, 6);
            this.chkShowQty.Name = "chkShowQty";
            this.chkShowQty.Size = new System.Drawing.Size(144, 17);
            this.chkShowQty.TabIndex = 71;
            this.chkShowQty.Text = "Show Quantity on Labels";
            this.chkShowQty.UseVisualStyleBackColor = true;
            this.chkShowQty.CheckedChanged += new System.EventHandler(this.chkShowQty_CheckedChanged);
            // 
            // chkAutomaticRounding
            // 
            this.chkAutomaticRounding.AutoSize = true;
            this.chkAutomaticRounding.Checked = true;
            this.chkAutomaticRounding.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutomaticRounding.Location = new System.Drawing.Point(24, 6);
            this.chkAutomaticRounding.Name = "chkAutomaticRounding";
            this.chkAutomaticRounding.Size = new System.Drawing.Size(122, 17);
            this.chkAutomaticRounding.TabIndex = 70;
            this.chkAutomaticRounding.Text = "Automatic Rounding";
            this.chkAutomaticRounding.UseVisualStyleBackColor = true;
            this.chkAutomaticRounding.CheckedChanged += new System.EventHandler(this.chkAutomaticRounding_CheckedChanged);
            // 
            // lblUnits
            // 
            this.lblUnits.Location = new System.Drawing.Point(461, 34);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(60, 21);
            this.lblUnits.TabIndex = 96;
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLabelType
            // 
            this.pnlLabelType.Controls.Add(this.rdoEstimatingLabels);
            this.pnlLabelType.Controls.Add(this.rdoDesignLabels);
            this.pnlLabelType.Location = new System.Drawing.Point(9, 31);
            this.pnlLabelType.Name = "pnlLabelType";
            this.pnlLabelType.Size = new System.Drawing.Size(448, 20);
            this.pnlLabelType.TabIndex = 72;
            // 
            // rdoEstimatingLabels
            // 
            this.rdoEstimatingLabels.AutoSize = true;
            this.rdoEstimatingLabels.Location = new System.Drawing.Point(157, 0);
            this.rdoEstimatingLabels.Name = "rdoEstimatingLabels";
            this.rdoEstimatingLabels.Size = new System.Drawing.Size(129, 17);
            this.rdoEstimatingLabels.TabIndex = 1;
            this.rdoEstimatingLabels.TabStop = true;
            this.rdoEstimatingLabels.Text = "Use Estimating Labels";
            this.rdoEstimatingLabels.UseVisualStyleBackColor = true;
            this.rdoEstimatingLabels.CheckedChanged += new System.EventHandler(this.rdoEstimatingLabels_CheckChanged);
            // 
            // rdoDesignLabels
            // 
            this.rdoDesignLabels.AutoSize = true;
            this.rdoDesignLabels.Checked = true;
            this.rdoDesignLabels.Location = new System.Drawing.Point(7, 0);
            this.rdoDesignLabels.Name = "rdoDesignLabels";
            this.rdoDesignLabels.Size = new System.Drawing.Size(114, 17);
            this.rdoDesignLabels.TabIndex = 0;
            this.rdoDesignLabels.TabStop = true;
            this.rdoDesignLabels.Text = "Use Design Labels";
            this.rdoDesignLabels.UseVisualStyleBackColor = true;
            this.rdoDesignLabels.CheckedChanged += new System.EventHandler(this.rdoDesignLabels_CheckChanged);
            // 
            // pnlDesignLabels
            // 
            this.pnlDesignLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDesignLabels.Controls.Add(this.lnkClear);
            this.pnlDesignLabels.Controls.Add(this.txtSearch);
            this.pnlDesignLabels.Controls.Add(this.label1);
            this.pnlDesignLabels.Controls.Add(this.btnNew);
            this.pnlDesignLabels.Controls.Add(this.lstDesignLabels);
            this.pnlDesignLabels.Controls.Add(this.pnlLink);
            this.pnlDesignLabels.Location = new System.Drawing.Point(0, 54);
            this.pnlDesignLabels.Name = "pnlDesignLabels";
            this.pnlDesignLabels.Size = new System.Drawing.Size(542, 335);
            this.pnlDesignLabels.TabIndex = 73;
            // 
            // lnkClear
            // 
            this.lnkClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkClear.Location = new System.Drawing.Point(447, 13);
            this.lnkClear.Name = "lnkClear";
            this.lnkClear.Size = new System.Drawing.Size(72, 16);
            this.lnkClear.TabIndex = 91;
            this.lnkClear.TabStop = true;
            this.lnkClear.Text = "Clear Search";
            this.lnkClear.Click += new System.EventHandler(this.lnkClear_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Location = new System.Drawing.Point(106, 9);
            this.txtSearch.MaxLength = 255;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(274, 20);
            this.txtSearch.TabIndex = 88;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 90;
            this.label1.Text = "Label Text Search:";
            // 
            // btnNew
            // 
            this.btnNew.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(194)))), ((int)(((byte)(190)))));
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNew.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNew.Location = new System.Drawing.Point(385, 7);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(57, 22);
            this.btnNew.TabIndex = 89;
            this.btnNew.Text = "New...";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lstDesignLabels
            // 
            this.lstDesignLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDesignLabels.FormattingEnabled = true;
            this.lstDesignLabels.IntegralHeight = false;
            this.lstDesignLabels.Location = new System.Drawing.Point(4, 39);
            this.lstDesignLabels.Name = "lstDesignLabels";
            this.lstDesignLabels.Size = new System.Drawing.Size(515, 239);
            this.lstDesignLabels.TabIndex = 86;
            this.lstDesignLabels.SelectedIndexChanged += new System.EventHandler(this.lstDesignLabels_SelectedIndexChanged);
            // 
            // pnlLink
            // 
            this.pnlLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLink.Controls.Add(this.lblLink);
            this.pnlLink.Controls.Add(this.btnClearLink);
            this.pnlLink.Controls.Add(this.btnChangeLink);
            this.pnlLink.Location = new System.Drawing.Point(6, 279);
            this.pnlLink.Name = "pnlLink";
            this.pnlLink.Size = new System.Drawing.Size(514, 52);
            this.pnlLink.TabIndex = 87;
            // 
            // lblLink
            // 
            this.lblLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLink.BackColor = System.Drawing.Color.Silver;
            this.lblLink.Location = new System.Drawing.Point(4, 5);
            this.lblLink.Multiline = true;
            this.lblLink.Name = "lblLink";
            this.lblLink.ReadOnly = true;
            this.lblLink.Size = new System.Drawing.Size(421, 45);
            this.lblLink.TabIndex = 7;
            this.lblLink.TabStop = false;
            // 
            // btnClearLink
            // 
            this.btnClearLink.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnClearLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearLink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(194)))), ((int)(((byte)(190)))));
            this.btnClearLink.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClearLink.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClearLink.Location = new System.Drawing.Point(431, 28);
            this.btnClearLink.Name = "btnClearLink";
            this.btnClearLink.Size = new System.Drawing.Size(64, 22);
            this.btnClearLink.TabIndex = 6;
            this.btnClearLink.Text = "Clear";
            this.btnClearLink.UseVisualStyleBackColor = false;
            this.btnClearLink.Click += new System.EventHandler(this.btnClearLink_Click);
            // 
            // btnChangeLink
            // 
            this.btnChangeLink.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnChangeLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeLink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(194)))), ((int)(((byte)(190)))));
            this.btnChangeLink.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChangeLink.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnChangeLink.Location = new System.Drawing.Point(431, 5);
            this.btnChangeLink.Name = "btnChangeLink";
            this.btnChangeLink.Size = new System.Drawing.Size(64, 22);
            this.btnChangeLink.TabIndex = 5;
            this.btnChangeLink.Text = "Change";
            this.btnChangeLink.UseVisualStyleBackColor = false;
            this.btnChangeLink.Click += new System.EventHandler(this.btnChangeLink_Click);
            // 
            // pnlEstimatingLabels
            // 
            this.pnlEstimatingLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEstimatingLabels.Controls.Add(this.tabEstimatingLabels);
            this.pnlEstimatingLabels.Location = new System.Drawing.Point(0, 54);
            this.pnlEstimatingLabels.Name = "pnlEstimatingLabels";
            this.pnlEstimatingLabels.Size = new System.Drawing.Size(542, 335);
            this.pnlEstimatingLabels.TabIndex = 93;
            // 
            // tabEstimatingLabels
            // 
            this.tabEstimatingLabels.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(194)))), ((int)(((byte)(190)))));
            this.tabEstimatingLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabEstimatingLabels.HideTabsMode = Crownwood.Magic.Controls.TabControl.HideTabsModes.ShowAlways;
            this.tabEstimatingLabels.InsetBorderPagesOnly = true;
            this.tabEstimatingLabels.InsetPlain = false;
            this.tabEstimatingLabels.Location = new System.Drawing.Point(0, 0);
            this.tabEstimatingLabels.Name = "tabEstimatingLabels";
            this.tabEstimatingLabels.PositionTop = true;
            this.tabEstimatingLabels.SelectedIndex = 0;
            this.tabEstimatingLabels.SelectedTab = this.tpgKits;
            this.tabEstimatingLabels.Size = new System.Drawing.Size(542, 335);
            this.tabEstimatingLabels.Style = Crownwood.Magic.Common.VisualStyle.Plain;
            this.tabEstimatingLabels.TabIndex = 95;
            this.tabEstimatingLabels.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tpgKits,
            this.tpgMaterials,
            this.tpgLabor,
            this.tpgEquipment,
            this.tpgSubs,
            this.tpgMiscItems});
            this.tabEstimatingLabels.SelectionChanged += new System.EventHandler(this.tabEstimatingLabels_SelectionChanged);
            // 
            // tpgKits
            // 
            this.tpgKits.Controls.Add(this.cboEstKitDivision);
            this.tpgKits.Controls.Add(this.lblEstKitDivision);
            this.tpgKits.Controls.Add(this.btnEstKitsSearch);
            this.tpgKits.Controls.Add(this.cboEstKitCategory);
            this.tpgKits.Controls.Add(this.lnkEstKitClearSearch);
            this.tpgKits.Controls.Add(this.txtEstKitSearch);
            this.tpgKits.Controls.Add(this.lblEstKitSearch);
            this.tpgKits.Controls.Add(this.lblEstKitCategory);
            this.tpgKits.Controls.Add(this.spltEstKits);
            this.tpgKits.Location = new System.Drawing.Point(0, 0);
            this.tpgKits.Name = "tpgKits";
            this.tpgKits.Size = new System.Drawing.Size(543, 306);
            this.tpgKits.TabIndex = 0;
            this.tpgKits.Title = "Kits";
            // 
            // cboEstKitDivision
            // 
            this.cboEstKitDivision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstKitDivision.DisplayMember = "Value";
            this.cboEstKitDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstKitDivision.FormattingEnabled = true;
            this.cboEstKitDivision.Location = new System.Drawing.Point(85, 5);
            this.cboEstKitDivision.Name = "cboEstKitDivision";
            this.cboEstKitDivision.Size = new System.Drawing.Size(245, 23);
            this.cboEstKitDivision.TabIndex = 29;
            this.cboEstKitDivision.ValueMember = "Code";
            this.cboEstKitDivision.SelectedIndexChanged += new System.EventHandler(this.cboEstKitDivision_SelectedIndexChanged);
            // 
            // lblEstKitDivision
            // 
            this.lblEstKitDivision.Location = new System.Drawing.Point(3, 8);
            this.lblEstKitDivision.Name = "lblEstKitDivision";
            this.lblEstKitDivision.Size = new System.Drawing.Size(80, 20);
            this.lblEstKitDivision.TabIndex = 30;
            this.lblEstKitDivision.Text = "Division:";
            this.lblEstKitDivision.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnEstKitsSearch
            // 
            this.btnEstKitsSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEstKitsSearch.Location = new System.Drawing.Point(336, 64);
            this.btnEstKitsSearch.Name = "btnEstKitsSearch";
            this.btnEstKitsSearch.Size = new System.Drawing.Size(75, 23);
            this.btnEstKitsSearch.TabIndex = 9;
            this.btnEstKitsSearch.Text = "Find";
            this.btnEstKitsSearch.UseVisualStyleBackColor = true;
            this.btnEstKitsSearch.Click += new System.EventHandler(this.btnEstKitsSearch_Click);
            // 
            // cboEstKitCategory
            // 
            this.cboEstKitCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstKitCategory.DisplayMember = "Value";
            this.cboEstKitCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstKitCategory.FormattingEnabled = true;
            this.cboEstKitCategory.Location = new System.Drawing.Point(85, 35);
            this.cboEstKitCategory.Name = "cboEstKitCategory";
            this.cboEstKitCategory.Size = new System.Drawing.Size(245, 23);
            this.cboEstKitCategory.TabIndex = 0;
            this.cboEstKitCategory.ValueMember = "Code";
            this.cboEstKitCategory.SelectedIndexChanged += new System.EventHandler(this.cboEstKitCategory_SelectedIndexChanged);
            // 
            // lnkEstKitClearSearch
            // 
            this.lnkEstKitClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEstKitClearSearch.AutoSize = true;
            this.lnkEstKitClearSearch.Location = new System.Drawing.Point(417, 67);
            this.lnkEstKitClearSearch.Name = "lnkEstKitClearSearch";
            this.lnkEstKitClearSearch.Size = new System.Drawing.Size(72, 15);
            this.lnkEstKitClearSearch.TabIndex = 4;
            this.lnkEstKitClearSearch.TabStop = true;
            this.lnkEstKitClearSearch.Text = "Clear Search";
            this.lnkEstKitClearSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEstKitClearSearch_LinkClicked);
            // 
            // txtEstKitSearch
            // 
            this.txtEstKitSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEstKitSearch.Location = new System.Drawing.Point(85, 67);
            this.txtEstKitSearch.Name = "txtEstKitSearch";
            this.txtEstKitSearch.Size = new System.Drawing.Size(245, 23);
            this.txtEstKitSearch.TabIndex = 3;
            this.txtEstKitSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEstKitSearch_KeyUp);
            // 
            // lblEstKitSearch
            // 
            this.lblEstKitSearch.Location = new System.Drawing.Point(10, 70);
            this.lblEstKitSearch.Name = "lblEstKitSearch";
            this.lblEstKitSearch.Size = new System.Drawing.Size(70, 20);
            this.lblEstKitSearch.TabIndex = 2;
            this.lblEstKitSearch.Text = "Search:";
            this.lblEstKitSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblEstKitCategory
            // 
            this.lblEstKitCategory.Location = new System.Drawing.Point(3, 38);
            this.lblEstKitCategory.Name = "lblEstKitCategory";
            this.lblEstKitCategory.Size = new System.Drawing.Size(80, 20);
            this.lblEstKitCategory.TabIndex = 1;
            this.lblEstKitCategory.Text = "Category:";
            this.lblEstKitCategory.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // spltEstKits
            // 
            this.spltEstKits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spltEstKits.Location = new System.Drawing.Point(10, 96);
            this.spltEstKits.Name = "spltEstKits";
            // 
            // spltEstKits.Panel1
            // 
            this.spltEstKits.Panel1.Controls.Add(this.lstEstKitKits);
            this.spltEstKits.Panel1.Controls.Add(this.lblEstKitKits);
            // 
            // spltEstKits.Panel2
            // 
            this.spltEstKits.Panel2.Controls.Add(this.lstEstKitLeadItems);
            this.spltEstKits.Panel2.Controls.Add(this.lblEstKitLeadItems);
            this.spltEstKits.Panel2.Controls.Add(this.lnkEstKitDeselectLeadItem);
            this.spltEstKits.Size = new System.Drawing.Size(524, 205);
            this.spltEstKits.SplitterDistance = 173;
            this.spltEstKits.TabIndex = 11;
            // 
            // lstEstKitKits
            // 
            this.lstEstKitKits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEstKitKits.DisplayMember = "Text";
            this.lstEstKitKits.FormattingEnabled = true;
            this.lstEstKitKits.ItemHeight = 15;
            this.lstEstKitKits.Location = new System.Drawing.Point(0, 17);
            this.lstEstKitKits.Name = "lstEstKitKits";
            this.lstEstKitKits.Size = new System.Drawing.Size(171, 184);
            this.lstEstKitKits.TabIndex = 6;
            this.lstEstKitKits.ValueMember = "KitId";
            this.lstEstKitKits.SelectedIndexChanged += new System.EventHandler(this.lstEstKitKits_SelectedIndexChanged);
            // 
            // lblEstKitKits
            // 
            this.lblEstKitKits.AutoSize = true;
            this.lblEstKitKits.Location = new System.Drawing.Point(0, 0);
            this.lblEstKitKits.Name = "lblEstKitKits";
            this.lblEstKitKits.Size = new System.Drawing.Size(66, 15);
            this.lblEstKitKits.TabIndex = 8;
            this.lblEstKitKits.Text = "Kits Found:";
            // 
            // lstEstKitLeadItems
            // 
            this.lstEstKitLeadItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEstKitLeadItems.DisplayMember = "Text";
            this.lstEstKitLeadItems.FormattingEnabled = true;
            this.lstEstKitLeadItems.ItemHeight = 15;
            this.lstEstKitLeadItems.Location = new System.Drawing.Point(0, 17);
            this.lstEstKitLeadItems.Name = "lstEstKitLeadItems";
            this.lstEstKitLeadItems.Size = new System.Drawing.Size(347, 184);
            this.lstEstKitLeadItems.TabIndex = 7;
            this.lstEstKitLeadItems.ValueMember = "LinkId";
            this.lstEstKitLeadItems.SelectedIndexChanged += new System.EventHandler(this.lstEstKitLeadItems_SelectedIndexChanged);
            // 
            // lblEstKitLeadItems
            // 
            this.lblEstKitLeadItems.AutoSize = true;
            this.lblEstKitLeadItems.Location = new System.Drawing.Point(2, 0);
            this.lblEstKitLeadItems.Name = "lblEstKitLeadItems";
            this.lblEstKitLeadItems.Size = new System.Drawing.Size(62, 15);
            this.lblEstKitLeadItems.TabIndex = 9;
            this.lblEstKitLeadItems.Text = "Lead Item:";
            // 
            // lnkEstKitDeselectLeadItem
            // 
            this.lnkEstKitDeselectLeadItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEstKitDeselectLeadItem.AutoSize = true;
            this.lnkEstKitDeselectLeadItem.Location = new System.Drawing.Point(285, 0);
            this.lnkEstKitDeselectLeadItem.Name = "lnkEstKitDeselectLeadItem";
            this.lnkEstKitDeselectLeadItem.Size = new System.Drawing.Size(51, 15);
            this.lnkEstKitDeselectLeadItem.TabIndex = 11;
            this.lnkEstKitDeselectLeadItem.TabStop = true;
            this.lnkEstKitDeselectLeadItem.Text = "Deselect";
            this.lnkEstKitDeselectLeadItem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEstKitDeselectLeadItem_LinkClicked);
            // 
            // tpgMaterials
            // 
            this.tpgMaterials.Controls.Add(this.btnEstMaterialSearch);
            this.tpgMaterials.Controls.Add(this.lnkEstMaterialSearch);
            this.tpgMaterials.Controls.Add(this.txtEstMaterialSearch);
            this.tpgMaterials.Controls.Add(this.lblEstMaterialSearch);
            this.tpgMaterials.Controls.Add(this.spltEstMaterials);
            this.tpgMaterials.Controls.Add(this.spltEstMaterialCriteria);
            this.tpgMaterials.Location = new System.Drawing.Point(0, 0);
            this.tpgMaterials.Name = "tpgMaterials";
            this.tpgMaterials.Selected = false;
            this.tpgMaterials.Size = new System.Drawing.Size(543, 306);
            this.tpgMaterials.TabIndex = 1;
            this.tpgMaterials.Title = "Materials";
            // 
            // btnEstMaterialSearch
            // 
            this.btnEstMaterialSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEstMaterialSearch.Location = new System.Drawing.Point(385, 67);
            this.btnEstMaterialSearch.Name = "btnEstMaterialSearch";
            this.btnEstMaterialSearch.Size = new System.Drawing.Size(75, 23);
            this.btnEstMaterialSearch.TabIndex = 24;
            this.btnEstMaterialSearch.Text = "Find";
            this.btnEstMaterialSearch.UseVisualStyleBackColor = true;
            this.btnEstMaterialSearch.Click += new System.EventHandler(this.btnEstMaterialSearch_Click);
            // 
            // lnkEstMaterialSearch
            // 
            this.lnkEstMaterialSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEstMaterialSearch.AutoSize = true;
            this.lnkEstMaterialSearch.Location = new System.Drawing.Point(462, 70);
            this.lnkEstMaterialSearch.Name = "lnkEstMaterialSearch";
            this.lnkEstMaterialSearch.Size = new System.Drawing.Size(72, 15);
            this.lnkEstMaterialSearch.TabIndex = 13;
            this.lnkEstMaterialSearch.TabStop = true;
            this.lnkEstMaterialSearch.Text = "Clear Search";
            this.lnkEstMaterialSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEstMaterialSearch_LinkClicked);
            // 
            // txtEstMaterialSearch
            // 
            this.txtEstMaterialSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEstMaterialSearch.Location = new System.Drawing.Point(85, 67);
            this.txtEstMaterialSearch.Name = "txtEstMaterialSearch";
            this.txtEstMaterialSearch.Size = new System.Drawing.Size(300, 23);
            this.txtEstMaterialSearch.TabIndex = 12;
            this.txtEstMaterialSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEstMaterialSearch_KeyUp);
            // 
            // lblEstMaterialSearch
            // 
            this.lblEstMaterialSearch.Location = new System.Drawing.Point(10, 70);
            this.lblEstMaterialSearch.Name = "lblEstMaterialSearch";
            this.lblEstMaterialSearch.Size = new System.Drawing.Size(70, 20);
            this.lblEstMaterialSearch.TabIndex = 11;
            this.lblEstMaterialSearch.Text = "Search:";
            this.lblEstMaterialSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // spltEstMaterials
            // 
            this.spltEstMaterials.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spltEstMaterials.Location = new System.Drawing.Point(10, 96);
            this.spltEstMaterials.Name = "spltEstMaterials";
            // 
            // spltEstMaterials.Panel1
            // 
            this.spltEstMaterials.Panel1.Controls.Add(this.lstEstMaterialMaterials);
            this.spltEstMaterials.Panel1.Controls.Add(this.lblEstMaterialMaterials);
            // 
            // spltEstMaterials.Panel2
            // 
            this.spltEstMaterials.Panel2.Controls.Add(this.lstEstMaterialKits);
            this.spltEstMaterials.Panel2.Controls.Add(this.lblEstMaterialKits);
            this.spltEstMaterials.Panel2.Controls.Add(this.lnkEstMaterialDeselectKit);
            this.spltEstMaterials.Size = new System.Drawing.Size(524, 205);
            this.spltEstMaterials.SplitterDistance = 173;
            this.spltEstMaterials.TabIndex = 26;
            // 
            // lstEstMaterialMaterials
            // 
            this.lstEstMaterialMaterials.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEstMaterialMaterials.DisplayMember = "Text";
            this.lstEstMaterialMaterials.FormattingEnabled = true;
            this.lstEstMaterialMaterials.ItemHeight = 15;
            this.lstEstMaterialMaterials.Location = new System.Drawing.Point(0, 18);
            this.lstEstMaterialMaterials.Name = "lstEstMaterialMaterials";
            this.lstEstMaterialMaterials.Size = new System.Drawing.Size(170, 184);
            this.lstEstMaterialMaterials.TabIndex = 21;
            this.lstEstMaterialMaterials.ValueMember = "LinkId";
            this.lstEstMaterialMaterials.SelectedIndexChanged += new System.EventHandler(this.lstEstMaterialMaterials_SelectedIndexChanged);
            // 
            // lblEstMaterialMaterials
            // 
            this.lblEstMaterialMaterials.AutoSize = true;
            this.lblEstMaterialMaterials.Location = new System.Drawing.Point(0, 0);
            this.lblEstMaterialMaterials.Name = "lblEstMaterialMaterials";
            this.lblEstMaterialMaterials.Size = new System.Drawing.Size(58, 15);
            this.lblEstMaterialMaterials.TabIndex = 22;
            this.lblEstMaterialMaterials.Text = "Materials:";
            // 
            // lstEstMaterialKits
            // 
            this.lstEstMaterialKits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEstMaterialKits.DisplayMember = "Text";
            this.lstEstMaterialKits.FormattingEnabled = true;
            this.lstEstMaterialKits.ItemHeight = 15;
            this.lstEstMaterialKits.Location = new System.Drawing.Point(0, 18);
            this.lstEstMaterialKits.Name = "lstEstMaterialKits";
            this.lstEstMaterialKits.Size = new System.Drawing.Size(347, 184);
            this.lstEstMaterialKits.TabIndex = 26;
            this.lstEstMaterialKits.ValueMember = "KitId";
            this.lstEstMaterialKits.SelectedIndexChanged += new System.EventHandler(this.lstEstMaterialKits_SelectedIndexChanged);
            // 
            // lblEstMaterialKits
            // 
            this.lblEstMaterialKits.AutoSize = true;
            this.lblEstMaterialKits.Location = new System.Drawing.Point(0, 0);
            this.lblEstMaterialKits.Name = "lblEstMaterialKits";
            this.lblEstMaterialKits.Size = new System.Drawing.Size(29, 15);
            this.lblEstMaterialKits.TabIndex = 27;
            this.lblEstMaterialKits.Text = "Kits:";
            // 
            // lnkEstMaterialDeselectKit
            // 
            this.lnkEstMaterialDeselectKit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEstMaterialDeselectKit.AutoSize = true;
            this.lnkEstMaterialDeselectKit.Location = new System.Drawing.Point(296, 0);
            this.lnkEstMaterialDeselectKit.Name = "lnkEstMaterialDeselectKit";
            this.lnkEstMaterialDeselectKit.Size = new System.Drawing.Size(51, 15);
            this.lnkEstMaterialDeselectKit.TabIndex = 28;
            this.lnkEstMaterialDeselectKit.TabStop = true;
            this.lnkEstMaterialDeselectKit.Text = "Deselect";
            this.lnkEstMaterialDeselectKit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEstMaterialDeselectKit_LinkClicked);
            // 
            // spltEstMaterialCriteria
            // 
            this.spltEstMaterialCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spltEstMaterialCriteria.IsSplitterFixed = true;
            this.spltEstMaterialCriteria.Location = new System.Drawing.Point(0, 0);
            this.spltEstMaterialCriteria.Name = "spltEstMaterialCriteria";
            // 
            // spltEstMaterialCriteria.Panel1
            // 
            this.spltEstMaterialCriteria.Panel1.Controls.Add(this.cboEstMaterialSupplier);
            this.spltEstMaterialCriteria.Panel1.Controls.Add(this.lblEstMaterialSupplier);
            this.spltEstMaterialCriteria.Panel1.Controls.Add(this.cboEstMaterialCategory);
            this.spltEstMaterialCriteria.Panel1.Controls.Add(this.lblEstMaterialCategory);
            // 
            // spltEstMaterialCriteria.Panel2
            // 
            this.spltEstMaterialCriteria.Panel2.Controls.Add(this.cboEstMaterialAttributes);
            this.spltEstMaterialCriteria.Panel2.Controls.Add(this.lblEstMaterialAttributes);
            this.spltEstMaterialCriteria.Panel2.Controls.Add(this.chkEstMaterialFavorites);
            this.spltEstMaterialCriteria.Size = new System.Drawing.Size(543, 61);
            this.spltEstMaterialCriteria.SplitterDistance = 269;
            this.spltEstMaterialCriteria.SplitterWidth = 1;
            this.spltEstMaterialCriteria.TabIndex = 29;
            // 
            // cboEstMaterialSupplier
            // 
            this.cboEstMaterialSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstMaterialSupplier.DisplayMember = "Value";
            this.cboEstMaterialSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstMaterialSupplier.FormattingEnabled = true;
            this.cboEstMaterialSupplier.Location = new System.Drawing.Point(85, 35);
            this.cboEstMaterialSupplier.Name = "cboEstMaterialSupplier";
            this.cboEstMaterialSupplier.Size = new System.Drawing.Size(184, 23);
            this.cboEstMaterialSupplier.TabIndex = 26;
            this.cboEstMaterialSupplier.ValueMember = "Code";
            this.cboEstMaterialSupplier.SelectedIndexChanged += new System.EventHandler(this.cboEstMaterialSupplier_SelectedIndexChanged);
            // 
            // lblEstMaterialSupplier
            // 
            this.lblEstMaterialSupplier.Location = new System.Drawing.Point(3, 41);
            this.lblEstMaterialSupplier.Name = "lblEstMaterialSupplier";
            this.lblEstMaterialSupplier.Size = new System.Drawing.Size(80, 20);
            this.lblEstMaterialSupplier.TabIndex = 27;
            this.lblEstMaterialSupplier.Text = "Supplier:";
            this.lblEstMaterialSupplier.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboEstMaterialCategory
            // 
            this.cboEstMaterialCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstMaterialCategory.DisplayMember = "Value";
            this.cboEstMaterialCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstMaterialCategory.FormattingEnabled = true;
            this.cboEstMaterialCategory.Location = new System.Drawing.Point(85, 6);
            this.cboEstMaterialCategory.Name = "cboEstMaterialCategory";
            this.cboEstMaterialCategory.Size = new System.Drawing.Size(184, 23);
            this.cboEstMaterialCategory.TabIndex = 24;
            this.cboEstMaterialCategory.ValueMember = "Code";
            this.cboEstMaterialCategory.SelectedIndexChanged += new System.EventHandler(this.cboEstMaterialCategory_SelectedIndexChanged);
            // 
            // lblEstMaterialCategory
            // 
            this.lblEstMaterialCategory.Location = new System.Drawing.Point(3, 8);
            this.lblEstMaterialCategory.Name = "lblEstMaterialCategory";
            this.lblEstMaterialCategory.Size = new System.Drawing.Size(80, 20);
            this.lblEstMaterialCategory.TabIndex = 25;
            this.lblEstMaterialCategory.Text = "Category:";
            this.lblEstMaterialCategory.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboEstMaterialAttributes
            // 
            this.cboEstMaterialAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstMaterialAttributes.DisplayMember = "Value";
            this.cboEstMaterialAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstMaterialAttributes.FormattingEnabled = true;
            this.cboEstMaterialAttributes.Location = new System.Drawing.Point(79, 35);
            this.cboEstMaterialAttributes.Name = "cboEstMaterialAttributes";
            this.cboEstMaterialAttributes.Size = new System.Drawing.Size(193, 23);
            this.cboEstMaterialAttributes.TabIndex = 30;
            this.cboEstMaterialAttributes.ValueMember = "Code";
            this.cboEstMaterialAttributes.SelectedIndexChanged += new System.EventHandler(this.cboEstMaterialsAttributes_SelectedIndexChanged);
            // 
            // lblEstMaterialAttributes
            // 
            this.lblEstMaterialAttributes.Location = new System.Drawing.Point(7, 41);
            this.lblEstMaterialAttributes.Name = "lblEstMaterialAttributes";
            this.lblEstMaterialAttributes.Size = new System.Drawing.Size(70, 20);
            this.lblEstMaterialAttributes.TabIndex = 31;
            this.lblEstMaterialAttributes.Text = "Attribute:";
            this.lblEstMaterialAttributes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkEstMaterialFavorites
            // 
            this.chkEstMaterialFavorites.AutoSize = true;
            this.chkEstMaterialFavorites.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkEstMaterialFavorites.Location = new System.Drawing.Point(24, 7);
            this.chkEstMaterialFavorites.Name = "chkEstMaterialFavorites";
            this.chkEstMaterialFavorites.Size = new System.Drawing.Size(73, 19);
            this.chkEstMaterialFavorites.TabIndex = 29;
            this.chkEstMaterialFavorites.Text = "Favorites";
            this.chkEstMaterialFavorites.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkEstMaterialFavorites.UseVisualStyleBackColor = true;
            this.chkEstMaterialFavorites.CheckedChanged += new System.EventHandler(this.chkEstMaterialFavorites_CheckedChanged);
            // 
            // tpgLabor
            // 
            this.tpgLabor.Controls.Add(this.btnEstLaborSearch);
            this.tpgLabor.Controls.Add(this.cboEstLaborDivision);
            this.tpgLabor.Controls.Add(this.lnkEstLaborClearSearch);
            this.tpgLabor.Controls.Add(this.txtEstLaborSearch);
            this.tpgLabor.Controls.Add(this.lblEstLaborSearch);
            this.tpgLabor.Controls.Add(this.lblEstLaborDivision);
            this.tpgLabor.Controls.Add(this.lstEstLaborResults);
            this.tpgLabor.Location = new System.Drawing.Point(0, 0);
            this.tpgLabor.Name = "tpgLabor";
            this.tpgLabor.Selected = false;
            this.tpgLabor.Size = new System.Drawing.Size(543, 306);
            this.tpgLabor.TabIndex = 2;
            this.tpgLabor.Title = "Labor";
            // 
            // btnEstLaborSearch
            // 
            this.btnEstLaborSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEstLaborSearch.Location = new System.Drawing.Point(336, 34);
            this.btnEstLaborSearch.Name = "btnEstLaborSearch";
            this.btnEstLaborSearch.Size = new System.Drawing.Size(75, 23);
            this.btnEstLaborSearch.TabIndex = 26;
            this.btnEstLaborSearch.Text = "Find";
            this.btnEstLaborSearch.UseVisualStyleBackColor = true;
            this.btnEstLaborSearch.Click += new System.EventHandler(this.btnEstLaborSearch_Click);
            // 
            // cboEstLaborDivision
            // 
            this.cboEstLaborDivision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstLaborDivision.DisplayMember = "Value";
            this.cboEstLaborDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstLaborDivision.FormattingEnabled = true;
            this.cboEstLaborDivision.Location = new System.Drawing.Point(85, 5);
            this.cboEstLaborDivision.Name = "cboEstLaborDivision";
            this.cboEstLaborDivision.Size = new System.Drawing.Size(245, 23);
            this.cboEstLaborDivision.TabIndex = 21;
            this.cboEstLaborDivision.ValueMember = "Code";
            this.cboEstLaborDivision.SelectedIndexChanged += new System.EventHandler(this.cboEstLaborDivision_SelectedIndexChanged);
            // 
            // lnkEstLaborClearSearch
            // 
            this.lnkEstLaborClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEstLaborClearSearch.AutoSize = true;
            this.lnkEstLaborClearSearch.Location = new System.Drawing.Point(417, 37);
            this.lnkEstLaborClearSearch.Name = "lnkEstLaborClearSearch";
            this.lnkEstLaborClearSearch.Size = new System.Drawing.Size(72, 15);
            this.lnkEstLaborClearSearch.TabIndex = 25;
            this.lnkEstLaborClearSearch.TabStop = true;
            this.lnkEstLaborClearSearch.Text = "Clear Search";
            this.lnkEstLaborClearSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEstLaborClearSearch_LinkClicked);
            // 
            // txtEstLaborSearch
            // 
            this.txtEstLaborSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEstLaborSearch.Location = new System.Drawing.Point(85, 34);
            this.txtEstLaborSearch.Name = "txtEstLaborSearch";
            this.txtEstLaborSearch.Size = new System.Drawing.Size(245, 23);
            this.txtEstLaborSearch.TabIndex = 24;
            this.txtEstLaborSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEstLaborSearch_KeyUp);
            // 
            // lblEstLaborSearch
            // 
            this.lblEstLaborSearch.Location = new System.Drawing.Point(3, 41);
            this.lblEstLaborSearch.Name = "lblEstLaborSearch";
            this.lblEstLaborSearch.Size = new System.Drawing.Size(80, 20);
            this.lblEstLaborSearch.TabIndex = 23;
            this.lblEstLaborSearch.Text = "Search:";
            this.lblEstLaborSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblEstLaborDivision
            // 
            this.lblEstLaborDivision.Location = new System.Drawing.Point(3, 8);
            this.lblEstLaborDivision.Name = "lblEstLaborDivision";
            this.lblEstLaborDivision.Size = new System.Drawing.Size(80, 20);
            this.lblEstLaborDivision.TabIndex = 22;
            this.lblEstLaborDivision.Text = "Category:";
            this.lblEstLaborDivision.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lstEstLaborResults
            // 
            this.lstEstLaborResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEstLaborResults.DisplayMember = "Description";
            this.lstEstLaborResults.FormattingEnabled = true;
            this.lstEstLaborResults.ItemHeight = 15;
            this.lstEstLaborResults.Location = new System.Drawing.Point(3, 67);
            this.lstEstLaborResults.Name = "lstEstLaborResults";
            this.lstEstLaborResults.Size = new System.Drawing.Size(536, 229);
            this.lstEstLaborResults.TabIndex = 20;
            this.lstEstLaborResults.ValueMember = "UniqueId";
            this.lstEstLaborResults.SelectedIndexChanged += new System.EventHandler(this.lstEstLEResults_SelectedIndexChanged);
            // 
            // tpgEquipment
            // 
            this.tpgEquipment.Controls.Add(this.btnEstEquipmentSearch);
            this.tpgEquipment.Controls.Add(this.cboEstEquipmentDivision);
            this.tpgEquipment.Controls.Add(this.lnkEstEquipmentClearSearch);
            this.tpgEquipment.Controls.Add(this.txtEstEquipmentSearch);
            this.tpgEquipment.Controls.Add(this.lblEstEquipmentSearch);
            this.tpgEquipment.Controls.Add(this.lblEstEquipmentDivision);
            this.tpgEquipment.Controls.Add(this.lstEstEquipmentResults);
            this.tpgEquipment.Location = new System.Drawing.Point(0, 0);
            this.tpgEquipment.Name = "tpgEquipment";
            this.tpgEquipment.Selected = false;
            this.tpgEquipment.Size = new System.Drawing.Size(543, 306);
            this.tpgEquipment.TabIndex = 3;
            this.tpgEquipment.Title = "Equipment";
            // 
            // btnEstEquipmentSearch
            // 
            this.btnEstEquipmentSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEstEquipmentSearch.Location = new System.Drawing.Point(336, 34);
            this.btnEstEquipmentSearch.Name = "btnEstEquipmentSearch";
            this.btnEstEquipmentSearch.Size = new System.Drawing.Size(75, 23);
            this.btnEstEquipmentSearch.TabIndex = 32;
            this.btnEstEquipmentSearch.Text = "Find";
            this.btnEstEquipmentSearch.UseVisualStyleBackColor = true;
            this.btnEstEquipmentSearch.Click += new System.EventHandler(this.btnEstEquipmentSearch_Click);
            // 
            // cboEstEquipmentDivision
            // 
            this.cboEstEquipmentDivision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstEquipmentDivision.DisplayMember = "Value";
            this.cboEstEquipmentDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstEquipmentDivision.FormattingEnabled = true;
            this.cboEstEquipmentDivision.Location = new System.Drawing.Point(85, 5);
            this.cboEstEquipmentDivision.Name = "cboEstEquipmentDivision";
            this.cboEstEquipmentDivision.Size = new System.Drawing.Size(245, 23);
            this.cboEstEquipmentDivision.TabIndex = 27;
            this.cboEstEquipmentDivision.ValueMember = "Code";
            this.cboEstEquipmentDivision.SelectedIndexChanged += new System.EventHandler(this.cboEstEquipmentDivision_SelectedIndexChanged);
            // 
            // lnkEstEquipmentClearSearch
            // 
            this.lnkEstEquipmentClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEstEquipmentClearSearch.AutoSize = true;
            this.lnkEstEquipmentClearSearch.Location = new System.Drawing.Point(417, 37);
            this.lnkEstEquipmentClearSearch.Name = "lnkEstEquipmentClearSearch";
            this.lnkEstEquipmentClearSearch.Size = new System.Drawing.Size(72, 15);
            this.lnkEstEquipmentClearSearch.TabIndex = 31;
            this.lnkEstEquipmentClearSearch.TabStop = true;
            this.lnkEstEquipmentClearSearch.Text = "Clear Search";
            this.lnkEstEquipmentClearSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEstEquipmentClearSearch_LinkClicked);
            // 
            // txtEstEquipmentSearch
            // 
            this.txtEstEquipmentSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEstEquipmentSearch.Location = new System.Drawing.Point(85, 34);
            this.txtEstEquipmentSearch.Name = "txtEstEquipmentSearch";
            this.txtEstEquipmentSearch.Size = new System.Drawing.Size(245, 23);
            this.txtEstEquipmentSearch.TabIndex = 30;
            this.txtEstEquipmentSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEstEquipmentSearch_KeyUp);
            // 
            // lblEstEquipmentSearch
            // 
            this.lblEstEquipmentSearch.Location = new System.Drawing.Point(3, 41);
            this.lblEstEquipmentSearch.Name = "lblEstEquipmentSearch";
            this.lblEstEquipmentSearch.Size = new System.Drawing.Size(80, 20);
            this.lblEstEquipmentSearch.TabIndex = 29;
            this.lblEstEquipmentSearch.Text = "Search:";
            this.lblEstEquipmentSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblEstEquipmentDivision
            // 
            this.lblEstEquipmentDivision.Location = new System.Drawing.Point(3, 8);
            this.lblEstEquipmentDivision.Name = "lblEstEquipmentDivision";
            this.lblEstEquipmentDivision.Size = new System.Drawing.Size(80, 20);
            this.lblEstEquipmentDivision.TabIndex = 28;
            this.lblEstEquipmentDivision.Text = "Division:";
            this.lblEstEquipmentDivision.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lstEstEquipmentResults
            // 
            this.lstEstEquipmentResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEstEquipmentResults.DisplayMember = "Description";
            this.lstEstEquipmentResults.FormattingEnabled = true;
            this.lstEstEquipmentResults.ItemHeight = 15;
            this.lstEstEquipmentResults.Location = new System.Drawing.Point(3, 67);
            this.lstEstEquipmentResults.Name = "lstEstEquipmentResults";
            this.lstEstEquipmentResults.Size = new System.Drawing.Size(536, 229);
            this.lstEstEquipmentResults.TabIndex = 25;
            this.lstEstEquipmentResults.ValueMember = "UniqueId";
            this.lstEstEquipmentResults.SelectedIndexChanged += new System.EventHandler(this.lstEstLEResults_SelectedIndexChanged);
            // 
            // tpgSubs
            // 
            this.tpgSubs.Controls.Add(this.btnEstSubsSearch);
            this.tpgSubs.Controls.Add(this.cboEstSubsDivision);
            this.tpgSubs.Controls.Add(this.lnkEstSubsClearSearch);
            this.tpgSubs.Controls.Add(this.txtEstSubsSearch);
            this.tpgSubs.Controls.Add(this.lblEstSubsSearch);
            this.tpgSubs.Controls.Add(this.lblEstSubsDivision);
            this.tpgSubs.Controls.Add(this.cboEstSubsSuppliers);
            this.tpgSubs.Controls.Add(this.lstEstSubsResults);
            this.tpgSubs.Controls.Add(this.lblEstSubsSuppliers);
            this.tpgSubs.Location = new System.Drawing.Point(0, 0);
            this.tpgSubs.Name = "tpgSubs";
            this.tpgSubs.Selected = false;
            this.tpgSubs.Size = new System.Drawing.Size(543, 306);
            this.tpgSubs.TabIndex = 4;
            this.tpgSubs.Title = "Subs";
            // 
            // btnEstSubsSearch
            // 
            this.btnEstSubsSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEstSubsSearch.Location = new System.Drawing.Point(336, 64);
            this.btnEstSubsSearch.Name = "btnEstSubsSearch";
            this.btnEstSubsSearch.Size = new System.Drawing.Size(75, 23);
            this.btnEstSubsSearch.TabIndex = 33;
            this.btnEstSubsSearch.Text = "Find";
            this.btnEstSubsSearch.UseVisualStyleBackColor = true;
            this.btnEstSubsSearch.Click += new System.EventHandler(this.btnEstSubsSearch_Click);
            // 
            // cboEstSubsDivision
            // 
            this.cboEstSubsDivision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstSubsDivision.DisplayMember = "Value";
            this.cboEstSubsDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstSubsDivision.FormattingEnabled = true;
            this.cboEstSubsDivision.Location = new System.Drawing.Point(85, 5);
            this.cboEstSubsDivision.Name = "cboEstSubsDivision";
            this.cboEstSubsDivision.Size = new System.Drawing.Size(245, 23);
            this.cboEstSubsDivision.TabIndex = 28;
            this.cboEstSubsDivision.ValueMember = "Code";
            this.cboEstSubsDivision.SelectedIndexChanged += new System.EventHandler(this.cboEstSubsDivision_SelectedIndexChanged);
            // 
            // lnkEstSubsClearSearch
            // 
            this.lnkEstSubsClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEstSubsClearSearch.AutoSize = true;
            this.lnkEstSubsClearSearch.Location = new System.Drawing.Point(417, 67);
            this.lnkEstSubsClearSearch.Name = "lnkEstSubsClearSearch";
            this.lnkEstSubsClearSearch.Size = new System.Drawing.Size(72, 15);
            this.lnkEstSubsClearSearch.TabIndex = 32;
            this.lnkEstSubsClearSearch.TabStop = true;
            this.lnkEstSubsClearSearch.Text = "Clear Search";
            this.lnkEstSubsClearSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEstSubsClearSearch_LinkClicked);
            // 
            // txtEstSubsSearch
            // 
            this.txtEstSubsSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEstSubsSearch.Location = new System.Drawing.Point(85, 64);
            this.txtEstSubsSearch.Name = "txtEstSubsSearch";
            this.txtEstSubsSearch.Size = new System.Drawing.Size(245, 23);
            this.txtEstSubsSearch.TabIndex = 31;
            this.txtEstSubsSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEstSubsSearch_KeyUp);
            // 
            // lblEstSubsSearch
            // 
            this.lblEstSubsSearch.Location = new System.Drawing.Point(3, 71);
            this.lblEstSubsSearch.Name = "lblEstSubsSearch";
            this.lblEstSubsSearch.Size = new System.Drawing.Size(80, 20);
            this.lblEstSubsSearch.TabIndex = 30;
            this.lblEstSubsSearch.Text = "Search:";
            this.lblEstSubsSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblEstSubsDivision
            // 
            this.lblEstSubsDivision.Location = new System.Drawing.Point(3, 8);
            this.lblEstSubsDivision.Name = "lblEstSubsDivision";
            this.lblEstSubsDivision.Size = new System.Drawing.Size(80, 20);
            this.lblEstSubsDivision.TabIndex = 29;
            this.lblEstSubsDivision.Text = "Division:";
            this.lblEstSubsDivision.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboEstSubsSuppliers
            // 
            this.cboEstSubsSuppliers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstSubsSuppliers.DisplayMember = "Value";
            this.cboEstSubsSuppliers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstSubsSuppliers.FormattingEnabled = true;
            this.cboEstSubsSuppliers.Location = new System.Drawing.Point(85, 35);
            this.cboEstSubsSuppliers.Name = "cboEstSubsSuppliers";
            this.cboEstSubsSuppliers.Size = new System.Drawing.Size(245, 23);
            this.cboEstSubsSuppliers.TabIndex = 27;
            this.cboEstSubsSuppliers.ValueMember = "Code";
            this.cboEstSubsSuppliers.SelectedIndexChanged += new System.EventHandler(this.cboEstSubsSuppliers_SelectedIndexChanged);
            // 
            // lstEstSubsResults
            // 
            this.lstEstSubsResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEstSubsResults.DisplayMember = "Description";
            this.lstEstSubsResults.FormattingEnabled = true;
            this.lstEstSubsResults.ItemHeight = 15;
            this.lstEstSubsResults.Location = new System.Drawing.Point(3, 97);
            this.lstEstSubsResults.Name = "lstEstSubsResults";
            this.lstEstSubsResults.Size = new System.Drawing.Size(536, 199);
            this.lstEstSubsResults.TabIndex = 25;
            this.lstEstSubsResults.ValueMember = "UniqueId";
            this.lstEstSubsResults.SelectedIndexChanged += new System.EventHandler(this.lstEstLEResults_SelectedIndexChanged);
            // 
            // lblEstSubsSuppliers
            // 
            this.lblEstSubsSuppliers.Location = new System.Drawing.Point(3, 38);
            this.lblEstSubsSuppliers.Name = "lblEstSubsSuppliers";
            this.lblEstSubsSuppliers.Size = new System.Drawing.Size(80, 15);
            this.lblEstSubsSuppliers.TabIndex = 22;
            this.lblEstSubsSuppliers.Text = "Supplier:";
            this.lblEstSubsSuppliers.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tpgMiscItems
            // 
            this.tpgMiscItems.Controls.Add(this.btnEstMiscItemSearch);
            this.tpgMiscItems.Controls.Add(this.cboEstMiscItemDivision);
            this.tpgMiscItems.Controls.Add(this.lnkEstMiscItemClearSearch);
            this.tpgMiscItems.Controls.Add(this.txtEstMiscItemSearch);
            this.tpgMiscItems.Controls.Add(this.lblEstMiscItemSearch);
            this.tpgMiscItems.Controls.Add(this.lblEstMiscItemDivision);
            this.tpgMiscItems.Controls.Add(this.lstEstMiscItemResults);
            this.tpgMiscItems.Location = new System.Drawing.Point(0, 0);
            this.tpgMiscItems.Name = "tpgMiscItems";
            this.tpgMiscItems.Selected = false;
            this.tpgMiscItems.Size = new System.Drawing.Size(543, 306);
            this.tpgMiscItems.TabIndex = 5;
            this.tpgMiscItems.Title = "Misc Items";
            // 
            // btnEstMiscItemSearch
            // 
            this.btnEstMiscItemSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEstMiscItemSearch.Location = new System.Drawing.Point(336, 34);
            this.btnEstMiscItemSearch.Name = "btnEstMiscItemSearch";
            this.btnEstMiscItemSearch.Size = new System.Drawing.Size(75, 23);
            this.btnEstMiscItemSearch.TabIndex = 32;
            this.btnEstMiscItemSearch.Text = "Find";
            this.btnEstMiscItemSearch.UseVisualStyleBackColor = true;
            this.btnEstMiscItemSearch.Click += new System.EventHandler(this.btnEstMiscItemSearch_Click);
            // 
            // cboEstMiscItemDivision
            // 
            this.cboEstMiscItemDivision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEstMiscItemDivision.DisplayMember = "Value";
            this.cboEstMiscItemDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEstMiscItemDivision.FormattingEnabled = true;
            this.cboEstMiscItemDivision.Location = new System.Drawing.Point(85, 5);
            this.cboEstMiscItemDivision.Name = "cboEstMiscItemDivision";
            this.cboEstMiscItemDivision.Size = new System.Drawing.Size(245, 23);
            this.cboEstMiscItemDivision.TabIndex = 27;
            this.cboEstMiscItemDivision.ValueMember = "Code";
            this.cboEstMiscItemDivision.SelectedIndexChanged += new System.EventHandler(this.cboEstMiscItemDivision_SelectedIndexChanged);
            // 
            // lnkEstMiscItemClearSearch
            // 
            this.lnkEstMiscItemClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEstMiscItemClearSearch.AutoSize = true;
            this.lnkEstMiscItemClearSearch.Location = new System.Drawing.Point(417, 37);
            this.lnkEstMiscItemClearSearch.Name = "lnkEstMiscItemClearSearch";
            this.lnkEstMiscItemClearSearch.Size = new System.Drawing.Size(72, 15);
            this.lnkEstMiscItemClearSearch.TabIndex = 31;
            this.lnkEstMiscItemClearSearch.TabStop = true;
            this.lnkEstMiscItemClearSearch.Text = "Clear Search";
            this.lnkEstMiscItemClearSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEstMiscItemClearSearch_LinkClicked);
            // 
            // txtEstMiscItemSearch
            // 
            this.txtEstMiscItemSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEstMiscItemSearch.Location = new System.Drawing.Point(85, 34);
            this.txtEstMiscItemSearch.Name = "txtEstMiscItemSearch";
            this.txtEstMiscItemSearch.Size = new System.Drawing.Size(245, 23);
            this.txtEstMiscItemSearch.TabIndex = 30;
            this.txtEstMiscItemSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEstMiscItemSearch_KeyUp);
            // 
            // lblEstMiscItemSearch
            // 
            this.lblEstMiscItemSearch.Location = new System.Drawing.Point(3, 41);
            this.lblEstMiscItemSearch.Name = "lblEstMiscItemSearch";
            this.lblEstMiscItemSearch.Size = new System.Drawing.Size(80, 20);
            this.lblEstMiscItemSearch.TabIndex = 29;
            this.lblEstMiscItemSearch.Text = "Search:";
            this.lblEstMiscItemSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblEstMiscItemDivision
            // 
            this.lblEstMiscItemDivision.Location = new System.Drawing.Point(3, 8);
            this.lblEstMiscItemDivision.Name = "lblEstMiscItemDivision";
            this.lblEstMiscItemDivision.Size = new System.Drawing.Size(80, 20);
            this.lblEstMiscItemDivision.TabIndex = 28;
            this.lblEstMiscItemDivision.Text = "Division:";
            this.lblEstMiscItemDivision.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lstEstMiscItemResults
            // 
            this.lstEstMiscItemResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstEstMiscItemResults.DisplayMember = "Description";
            this.lstEstMiscItemResults.FormattingEnabled = true;
            this.lstEstMiscItemResults.ItemHeight = 15;
            this.lstEstMiscItemResults.Location = new System.Drawing.Point(3, 67);
            this.lstEstMiscItemResults.Name = "lstEstMiscItemResults";
            this.lstEstMiscItemResults.Size = new System.Drawing.Size(536, 229);
            this.lstEstMiscItemResults.TabIndex = 25;
            this.lstEstMiscItemResults.ValueMember = "UniqueId";
            this.lstEstMiscItemResults.SelectedIndexChanged += new System.EventHandler(this.lstEstLEResults_SelectedIndexChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnPlantListEditor,
            this.toolStripSeparator1,
            this.tsbtnSettings,
            this.toolStripSeparator2,
            this.tscboLabelStyle,
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(544, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnPlantListEditor
            // 
            this.tsbtnPlantListEditor.AutoSize = false;
            this.tsbtnPlantListEditor.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPlantListEditor.Image")));
            this.tsbtnPlantListEditor.ImageTransparentColor = System.Drawing.Color.Black;
            this.tsbtnPlantListEditor.Name = "tsbtnPlantListEditor";
            this.tsbtnPlantListEditor.Size = new System.Drawing.Size(125, 24);
            this.tsbtnPlantListEditor.Text = " Edit My Labels";
            this.tsbtnPlantListEditor.ToolTipText = "Manage your design label list";
            this.tsbtnPlantListEditor.Click += new System.EventHandler(this.tsbtnPlantListEditor_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbtnSettings
            // 
            this.tsbtnSettings.AutoSize = false;
            this.tsbtnSettings.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSettings.Image")));
            this.tsbtnSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbtnSettings.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbtnSettings.Name = "tsbtnSettings";
            this.tsbtnSettings.Size = new System.Drawing.Size(125, 24);
            this.tsbtnSettings.Text = " Settings";
            this.tsbtnSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbtnSettings.Click += new System.EventHandler(this.tsbtnSettings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // tscboLabelStyle
            // 
            this.tscboLabelStyle.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tscboLabelStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscboLabelStyle.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tscboLabelStyle.Items.AddRange(new object[] {
            "Normal (text with leaders)",
            "Text Only (without leaders)"});
            this.tscboLabelStyle.Name = "tscboLabelStyle";
            this.tscboLabelStyle.Size = new System.Drawing.Size(175, 27);
            this.tscboLabelStyle.SelectedIndexChanged += new System.EventHandler(this.tscboLabelStyle_SelectedIndexChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(66, 24);
            this.toolStripLabel1.Text = "Label Style:";
            // 
            // frmDesignLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(544, 505);
            this.Controls.Add(this.pnlEstimatingLabels);
            this.Controls.Add(this.pnlDesignLabels);
            this.Controls.Add(this.pnlQtyControls);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.grpQuantity);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pnlLabelType);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 390);
            this.Name = "frmDesignLabel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Design Labeling";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDesignLabel_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.frmDesignLabel_VisibleChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDesignLabel_KeyPress);
            this.grpQuantity.ResumeLayout(false);
            this.grpQuantity.PerformLayout();
            this.pnlQtyControls.ResumeLayout(false);
            this.pnlQtyControls.PerformLayout();
            this.pnlLabelType.ResumeLayout(false);
            this.pnlLabelType.PerformLayout();
            this.pnlDesignLabels.ResumeLayout(false);
            this.pnlDesignLabels.PerformLayout();
            this.pnlLink.ResumeLayout(false);
            this.pnlLink.PerformLayout();
            this.pnlEstimatingLabels.ResumeLayout(false);
            this.tpgKits.ResumeLayout(false);
            this.tpgKits.PerformLayout();
            this.spltEstKits.Panel1.ResumeLayout(false);
            this.spltEstKits.Panel1.PerformLayout();
            this.spltEstKits.Panel2.ResumeLayout(false);
            this.spltEstKits.Panel2.PerformLayout();
            this.spltEstKits.ResumeLayout(false);
            this.tpgMaterials.ResumeLayout(false);
            this.tpgMaterials.PerformLayout();
            this.spltEstMaterials.Panel1.ResumeLayout(false);
            this.spltEstMaterials.Panel1.PerformLayout();
            this.spltEstMaterials.Panel2.ResumeLayout(false);
            this.spltEstMaterials.Panel2.PerformLayout();
            this.spltEstMaterials.ResumeLayout(false);
            this.spltEstMaterialCriteria.Panel1.ResumeLayout(false);
            this.spltEstMaterialCriteria.Panel2.ResumeLayout(false);
            this.spltEstMaterialCriteria.Panel2.PerformLayout();
            this.spltEstMaterialCriteria.ResumeLayout(false);
            this.tpgLabor.ResumeLayout(false);
            this.tpgLabor.PerformLayout();
            this.tpgEquipment.ResumeLayout(false);
            this.tpgEquipment.PerformLayout();
            this.tpgSubs.ResumeLayout(false);
            this.tpgSubs.PerformLayout();
            this.tpgMiscItems.ResumeLayout(false);
            this.tpgMiscItems.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DSToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnPlantListEditor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscboLabelStyle;
        private System.Windows.Forms.CheckBox chkIncludeQuantities;
        private System.Windows.Forms.GroupBox grpQuantity;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Panel pnlQtyControls;
        private System.Windows.Forms.ComboBox cboUnits;
        private System.Windows.Forms.ComboBox cboTools;
        private System.Windows.Forms.Button btnMeasure;
        private System.Windows.Forms.Label lblTools;
        public System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chkTakeoffLayer;
        private System.Windows.Forms.CheckBox chkAutomaticRounding;
        private System.Windows.Forms.Panel pnlLabelType;
        private System.Windows.Forms.RadioButton rdoEstimatingLabels;
        private System.Windows.Forms.RadioButton rdoDesignLabels;
        private System.Windows.Forms.Panel pnlDesignLabels;
        private System.Windows.Forms.LinkLabel lnkClear;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ListBox lstDesignLabels;
        private System.Windows.Forms.Panel pnlLink;
        private System.Windows.Forms.TextBox lblLink;
        private System.Windows.Forms.Button btnClearLink;
        private System.Windows.Forms.Button btnChangeLink;
        private System.Windows.Forms.Panel pnlEstimatingLabels;
        private Crownwood.Magic.Controls.TabControl tabEstimatingLabels;
        private Crownwood.Magic.Controls.TabPage tpgKits;
        private Crownwood.Magic.Controls.TabPage tpgLabor;
        private Crownwood.Magic.Controls.TabPage tpgEquipment;
        private Crownwood.Magic.Controls.TabPage tpgSubs;
        private Crownwood.Magic.Controls.TabPage tpgMiscItems;
        private System.Windows.Forms.Label lblEstKitCategory;
        private System.Windows.Forms.ComboBox cboEstKitCategory;
        private System.Windows.Forms.LinkLabel lnkEstKitClearSearch;
        private System.Windows.Forms.TextBox txtEstKitSearch;
        private System.Windows.Forms.Label lblEstKitSearch;
        private Crownwood.Magic.Controls.TabPage tpgMaterials;
        private System.Windows.Forms.LinkLabel lnkEstMaterialSearch;
        private System.Windows.Forms.TextBox txtEstMaterialSearch;
        private System.Windows.Forms.Label lblEstMaterialSearch;
        private System.Windows.Forms.ListBox lstEstMiscItemResults;
        private System.Windows.Forms.ListBox lstEstLaborResults;
        private System.Windows.Forms.ListBox lstEstEquipmentResults;
        private System.Windows.Forms.ListBox lstEstSubsResults;
        private System.Windows.Forms.Label lblEstSubsSuppliers;
        private System.Windows.Forms.ComboBox cboEstSubsSuppliers;
        private System.Windows.Forms.Button btnEstKitsSearch;
        private System.Windows.Forms.Button btnEstMaterialSearch;
        private System.Windows.Forms.SplitContainer spltEstKits;
        private System.Windows.Forms.ListBox lstEstKitKits;
        private System.Windows.Forms.Label lblEstKitKits;
        private System.Windows.Forms.ListBox lstEstKitLeadItems;
        private System.Windows.Forms.Label lblEstKitLeadItems;
        private System.Windows.Forms.LinkLabel lnkEstKitDeselectLeadItem;
        private System.Windows.Forms.SplitContainer spltEstMaterials;
        private System.Windows.Forms.ListBox lstEstMaterialMaterials;
        private System.Windows.Forms.Label lblEstMaterialMaterials;
        private System.Windows.Forms.ListBox lstEstMaterialKits;
        private System.Windows.Forms.Label lblEstMaterialKits;
        private System.Windows.Forms.LinkLabel lnkEstMaterialDeselectKit;
        private System.Windows.Forms.SplitContainer spltEstMaterialCriteria;
        private System.Windows.Forms.ComboBox cboEstMaterialSupplier;
        private System.Windows.Forms.Label lblEstMaterialSupplier;
        private System.Windows.Forms.ComboBox cboEstMaterialCategory;
        private System.Windows.Forms.Label lblEstMaterialCategory;
        private System.Windows.Forms.ComboBox cboEstMaterialAttributes;
        private System.Windows.Forms.Label lblEstMaterialAttributes;
        private System.Windows.Forms.CheckBox chkEstMaterialFavorites;
        private System.Windows.Forms.Button btnEstLaborSearch;
        private System.Windows.Forms.ComboBox cboEstLaborDivision;
        private System.Windows.Forms.LinkLabel lnkEstLaborClearSearch;
        private System.Windows.Forms.TextBox txtEstLaborSearch;
        private System.Windows.Forms.Label lblEstLaborSearch;
        private System.Windows.Forms.Label lblEstLaborDivision;
        private System.Windows.Forms.Button btnEstSubsSearch;
        private System.Windows.Forms.ComboBox cboEstSubsDivision;
        private System.Windows.Forms.LinkLabel lnkEstSubsClearSearch;
        private System.Windows.Forms.TextBox txtEstSubsSearch;
        private System.Windows.Forms.Label lblEstSubsSearch;
        private System.Windows.Forms.Label lblEstSubsDivision;
        private System.Windows.Forms.Button btnEstEquipmentSearch;
        private System.Windows.Forms.ComboBox cboEstEquipmentDivision;
        private System.Windows.Forms.LinkLabel lnkEstEquipmentClearSearch;
        private System.Windows.Forms.TextBox txtEstEquipmentSearch;
        private System.Windows.Forms.Label lblEstEquipmentSearch;
        private System.Windows.Forms.Label lblEstEquipmentDivision;
        private System.Windows.Forms.Button btnEstMiscItemSearch;
        private System.Windows.Forms.ComboBox cboEstMiscItemDivision;
        private System.Windows.Forms.LinkLabel lnkEstMiscItemClearSearch;
        private System.Windows.Forms.TextBox txtEstMiscItemSearch;
        private System.Windows.Forms.Label lblEstMiscItemSearch;
        private System.Windows.Forms.Label lblEstMiscItemDivision;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.CheckBox chkShowQty;
        private System.Windows.Forms.ComboBox cboEstKitDivision;
        private System.Windows.Forms.Label lblEstKitDivision;
    }
}
