/*
 * Lets the user pick where plant data comes from and set three panel behaviour flags, all held on
 * the shared Utility object passed in. The sources are a local plant list file, an online URL with
 * credentials, or a legacy SQL Server connection. The constructor copies stored values into labels
 * and checkboxes, applies the stored source through SetLocalMode, and only then attaches the three
 * radio handlers. Source, file and connection changes go into Utility as soon as they are made and
 * set flags in UpdateInformation; the checkboxes reach Utility only through SaveSettings, which
 * OK, leader settings and label attachments call before hiding. Each event handler passes its
 * exceptions to ErrorHandler instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DSErrorHandler;

namespace SSLabel
{
	/// <summary>
	/// Settings dialog for the labelling panel. The caller reads UpdateInformation afterwards to
	/// learn which settings changed while it was open.
	/// </summary>
	public class frmLabelingSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Longest text shown in a location label before it is shortened with "...".
		/// </summary>
		private int STRINGLEN = 48;
		/// <summary>
		/// Used only to forward the leader settings request; the dialog never reads the parent's
		/// state.
		/// </summary>
		private frmLabel _parent;
		/// <summary>
		/// Shared settings object. Mode, plant list path and legacy connection are written into it
		/// directly while the dialog is open, not when OK is pressed.
		/// </summary>
		private Utility _clsUtil;
		/// <summary>
		/// Backing field for UpdateInformation, created once in the constructor.
		/// </summary>
		private UpdateParameters _updates;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblResultColumns;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btnColumnSettings;
		private System.Windows.Forms.Button btnLabelAttachments;
		private System.Windows.Forms.Button btnLeaderSettings;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblSOmething;
		private System.Windows.Forms.CheckBox chkAutoMode;
		private System.Windows.Forms.CheckBox chkAutoRounding;
		private System.Windows.Forms.CheckBox chkAutoMinimize;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Panel pnlLoading;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton radOnline;
		private System.Windows.Forms.RadioButton radLocal;
		private System.Windows.Forms.Button btnChangeLily;
		private System.Windows.Forms.Label lblLilyLocation;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnChangePlantList;
		private System.Windows.Forms.Label lblPlantListLocation;
		private System.Windows.Forms.RadioButton radLegacy;
		private System.Windows.Forms.Button btnChangeLegacy;
		private Label lblLegacy;

		/// <summary>
		/// Any exception is passed to ErrorHandler and construction still completes, so the steps
		/// after the failing one are left at their designer defaults.
		/// </summary>
		public frmLabelingSettings(frmLabel parent, Utility util)
		{
			try
			{
				_clsUtil = util;

				// Must run before any control is touched below, since it creates every control
				// field.
				InitializeComponent();
				_parent = parent;
				_updates = new UpdateParameters();

				// A reload is tried only for the local source when its file is absent. If the
				// reload reports failure, the label shows "Missing" instead of the path.
				if ((_clsUtil.MyPlantsLoc == 0) && (!System.IO.File.Exists(_clsUtil.PlantListEditorFile)))
				{
					// On success the label shows PlantListEditorFile as read after the reload, not
					// as it was before.
					if (_clsUtil.ReloadPlantData())
					{
						lblPlantListLocation.Text = this.EllipsisLeft(_clsUtil.PlantListEditorFile);
					}
					else
					{
						lblPlantListLocation.Text = "Missing";
					}
				}
				else
				{
					// Reached for the online and legacy sources too, so the stored file path is
					// shown there as well. SetLocalMode then disables the label.
					lblPlantListLocation.Text = this.EllipsisLeft(_clsUtil.PlantListEditorFile);
				}

				// The URL is filled in whatever the source is. Only the online mode enables its
				// label.
				lblLilyLocation.Text = this.EllipsisLeft(_clsUtil.LilyUrl);

				// An empty server name shows "None" rather than " on ".
				if (_clsUtil.LegacyServerName.Length > 0)
				{
					// A database "Plants" on server "SRV1" would show as "Plants on SRV1".
					this.lblLegacy.Text = string.Format("{0} on {1}", _clsUtil.LegacyDatabaseName, _clsUtil.LegacyServerName);
				}
				else
				{
					lblLegacy.Text = "None";
				}

				// Stored flags are ints; only 1 checks the box, and any other value leaves it
				// clear.
				this.chkAutoMinimize.Checked = _clsUtil.AutoMinimize == 1 ? true : false;
				this.chkAutoMode.Checked = _clsUtil.AutoSetMode == 1 ? true : false;
				this.chkAutoRounding.Checked = _clsUtil.AutoRound == 1 ? true : false;

				// A stored value outside 0 to 2 leaves every radio button unchecked, because the
				// designer checks none. It also leaves every location control enabled.
				SetLocalMode(_clsUtil.MyPlantsLoc);
				// The handlers are attached only after SetLocalMode has set the stored mode.
				// Attached earlier, that first check would run them: the stored location would be
				// rewritten, MyPlantListLoc flagged, and the online or legacy path could open a
				// dialog during construction.
				this.radLocal.CheckedChanged += new EventHandler(radLocal_CheckedChanged);
				this.radLegacy.CheckedChanged += new EventHandler(radLegacy_CheckedChanged);
				this.radOnline.CheckedChanged += new EventHandler(radOnline_CheckedChanged);
			}

			catch (Exception err)
			{
				// Construction ends early here, and the radio handlers stay unattached if the
				// failure came before they were wired.
				ErrorHandler.HandleError(err);
			}
		}

		/// <summary>
		/// components owns toolTip1, so disposing it releases the tooltips.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLabelingSettings));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnColumnSettings = new System.Windows.Forms.Button();
            this.lblResultColumns = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlLoading = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnLabelAttachments = new System.Windows.Forms.Button();
            this.btnLeaderSettings = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblSOmething = new System.Windows.Forms.Label();
            this.chkAutoMode = new System.Windows.Forms.CheckBox();
            this.chkAutoRounding = new System.Windows.Forms.CheckBox();
            this.chkAutoMinimize = new System.Windows.Forms.CheckBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnChangeLily = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnChangePlantList = new System.Windows.Forms.Button();
            this.btnChangeLegacy = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblLegacy = new System.Windows.Forms.Label();
            this.radLegacy = new System.Windows.Forms.RadioButton();
            this.radOnline = new System.Windows.Forms.RadioButton();
            this.radLocal = new System.Windows.Forms.RadioButton();
            this.lblLilyLocation = new System.Windows.Forms.Label();
            this.lblPlantListLocation = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnColumnSettings);
            this.groupBox1.Controls.Add(this.lblResultColumns);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(5, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(510, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search Settings";
            // 
            // btnColumnSettings
            // 
            this.btnColumnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnColumnSettings.Location = new System.Drawing.Point(436, 14);
            this.btnColumnSettings.Name = "btnColumnSettings";
            this.btnColumnSettings.Size = new System.Drawing.Size(68, 23);
            this.btnColumnSettings.TabIndex = 4;
            this.btnColumnSettings.Text = "Edit...";
            this.toolTip1.SetToolTip(this.btnColumnSettings, "Change Display Column Settings");
            this.btnColumnSettings.UseVisualStyleBackColor = true;
            this.btnColumnSettings.Click += new System.EventHandler(this.btnColumnSettings_Click);
            // 
            // lblResultColumns
            // 
            this.lblResultColumns.Location = new System.Drawing.Point(122, 19);
            this.lblResultColumns.Name = "lblResultColumns";
            this.lblResultColumns.Size = new System.Drawing.Size(292, 13);
            this.lblResultColumns.TabIndex = 2;
            this.lblResultColumns.Text = "Controls the Search Results Columns Shown";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Result Columns:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlLoading);
            this.groupBox2.Controls.Add(this.btnLabelAttachments);
            this.groupBox2.Controls.Add(this.btnLeaderSettings);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(5, 158);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(510, 67);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Label Settings";
            // 
            // pnlLoading
            // 
            this.pnlLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlLoading.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLoading.Controls.Add(this.label4);
            this.pnlLoading.Controls.Add(this.pictureBox1);
            this.pnlLoading.Location = new System.Drawing.Point(156, 12);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.Size = new System.Drawing.Size(208, 45);
            this.pnlLoading.TabIndex = 10;
            this.pnlLoading.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(163, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Loading Plant List, Please Wait...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(9, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(188, 10);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // btnLabelAttachments
            // 
            this.btnLabelAttachments.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLabelAttachments.Location = new System.Drawing.Point(437, 38);
            this.btnLabelAttachments.Name = "btnLabelAttachments";
            this.btnLabelAttachments.Size = new System.Drawing.Size(68, 23);
            this.btnLabelAttachments.TabIndex = 11;
            this.btnLabelAttachments.Text = "Edit...";
            this.toolTip1.SetToolTip(this.btnLabelAttachments, "Change the way labels are displayed in GarvoLio Design");
            this.btnLabelAttachments.UseVisualStyleBackColor = true;
            this.btnLabelAttachments.Click += new System.EventHandler(this.btnLabelAttachments_Click);
            // 
            // btnLeaderSettings
            // 
            this.btnLeaderSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLeaderSettings.Location = new System.Drawing.Point(437, 14);
            this.btnLeaderSettings.Name = "btnLeaderSettings";
            this.btnLeaderSettings.Size = new System.Drawing.Size(68, 23);
            this.btnLeaderSettings.TabIndex = 10;
            this.btnLeaderSettings.Text = "Edit...";
            this.toolTip1.SetToolTip(this.btnLeaderSettings, "Modify GarvoLio Leader Settings");
            this.btnLeaderSettings.UseVisualStyleBackColor = true;
            this.btnLeaderSettings.Click += new System.EventHandler(this.btnLeaderSettings_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(122, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(224, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Controls the information included in your labels";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(122, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Controls Text Size, Leader Attributes, etc.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(98, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Label Attachments:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Leader Settings:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.lblSOmething);
            this.groupBox3.Controls.Add(this.chkAutoMode);
            this.groupBox3.Controls.Add(this.chkAutoRounding);
            this.groupBox3.Controls.Add(this.chkAutoMinimize);
            this.groupBox3.Location = new System.Drawing.Point(5, 233);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(510, 86);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Panel Behavior";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(122, 60);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(222, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "Automatically set labels to the Softscape layer";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(122, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(172, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Automatically round label quantities";
            // 
            // lblSOmething
            // 
            this.lblSOmething.AutoSize = true;
            this.lblSOmething.Location = new System.Drawing.Point(122, 20);
            this.lblSOmething.Name = "lblSOmething";
            this.lblSOmething.Size = new System.Drawing.Size(243, 13);
            this.lblSOmething.TabIndex = 9;
            this.lblSOmething.Text = "Automatically minimize the panel when appropriate";
            // 
            // chkAutoMode
            // 
            this.chkAutoMode.AutoSize = true;
            this.chkAutoMode.Location = new System.Drawing.Point(10, 60);
            this.chkAutoMode.Name = "chkAutoMode";
            this.chkAutoMode.Size = new System.Drawing.Size(95, 17);
            this.chkAutoMode.TabIndex = 2;
            this.chkAutoMode.Text = "Layer Override";
            this.chkAutoMode.UseVisualStyleBackColor = true;
            // 
            // chkAutoRounding
            // 
            this.chkAutoRounding.AutoSize = true;
            this.chkAutoRounding.Location = new System.Drawing.Point(10, 40);
            this.chkAutoRounding.Name = "chkAutoRounding";
            this.chkAutoRounding.Size = new System.Drawing.Size(97, 17);
            this.chkAutoRounding.TabIndex = 1;
            this.chkAutoRounding.Text = "Auto-Rounding";
            this.chkAutoRounding.UseVisualStyleBackColor = true;
            // 
            // chkAutoMinimize
            // 
            this.chkAutoMinimize.AutoSize = true;
            this.chkAutoMinimize.Location = new System.Drawing.Point(10, 20);
            this.chkAutoMinimize.Name = "chkAutoMinimize";
            this.chkAutoMinimize.Size = new System.Drawing.Size(91, 17);
            this.chkAutoMinimize.TabIndex = 0;
            this.chkAutoMinimize.Text = "Auto-Minimize";
            this.chkAutoMinimize.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdOK.Location = new System.Drawing.Point(426, 327);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(89, 23);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // btnChangeLily
            // 
            this.btnChangeLily.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChangeLily.Location = new System.Drawing.Point(430, 44);
            this.btnChangeLily.Name = "btnChangeLily";
            this.btnChangeLily.Size = new System.Drawing.Size(68, 23);
            this.btnChangeLily.TabIndex = 16;
            this.btnChangeLily.Text = "Change...";
            this.toolTip1.SetToolTip(this.btnChangeLily, "Switch to another plant list");
            this.btnChangeLily.UseVisualStyleBackColor = true;
            this.btnChangeLily.Click += new System.EventHandler(this.btnChangeLily_Click_1);
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefresh.Image = global::SSLabel.Properties.Resources.gtk_refresh;
            this.btnRefresh.Location = new System.Drawing.Point(401, 20);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(27, 23);
            this.btnRefresh.TabIndex = 13;
            this.toolTip1.SetToolTip(this.btnRefresh, "Refresh the current plant list data");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnChangePlantList
            // 
            this.btnChangePlantList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChangePlantList.Location = new System.Drawing.Point(430, 20);
            this.btnChangePlantList.Name = "btnChangePlantList";
            this.btnChangePlantList.Size = new System.Drawing.Size(68, 23);
            this.btnChangePlantList.TabIndex = 12;
            this.btnChangePlantList.Text = "Change...";
            this.toolTip1.SetToolTip(this.btnChangePlantList, "Switch to another plant list");
            this.btnChangePlantList.UseVisualStyleBackColor = true;
            this.btnChangePlantList.Click += new System.EventHandler(this.btnChangePlantList_Click);
            // 
            // btnChangeLegacy
            // 
            this.btnChangeLegacy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChangeLegacy.Location = new System.Drawing.Point(430, 68);
            this.btnChangeLegacy.Name = "btnChangeLegacy";
            this.btnChangeLegacy.Size = new System.Drawing.Size(68, 23);
            this.btnChangeLegacy.TabIndex = 21;
            this.btnChangeLegacy.Text = "Change...";
            this.toolTip1.SetToolTip(this.btnChangeLegacy, "Switch to another plant list");
            this.btnChangeLegacy.UseVisualStyleBackColor = true;
            this.btnChangeLegacy.Click += new System.EventHandler(this.btnChangeLegacy_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnChangeLegacy);
            this.groupBox4.Controls.Add(this.lblLegacy);
            this.groupBox4.Controls.Add(this.radLegacy);
            this.groupBox4.Controls.Add(this.radOnline);
            this.groupBox4.Controls.Add(this.radLocal);
            this.groupBox4.Controls.Add(this.btnChangeLily);
            this.groupBox4.Controls.Add(this.lblLilyLocation);
            this.groupBox4.Controls.Add(this.btnRefresh);
            this.groupBox4.Controls.Add(this.btnChangePlantList);
            this.groupBox4.Controls.Add(this.lblPlantListLocation);
            this.groupBox4.Location = new System.Drawing.Point(5, 55);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(509, 98);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "My Plants Location";
            // 
            // lblLegacy
            // 
            this.lblLegacy.Location = new System.Drawing.Point(97, 72);
            this.lblLegacy.Name = "lblLegacy";
            this.lblLegacy.Size = new System.Drawing.Size(306, 13);
            this.lblLegacy.TabIndex = 20;
            this.lblLegacy.Text = "LOCALMACHINE\\GARVOLIO";
            // 
            // radLegacy
            // 
            this.radLegacy.AutoSize = true;
            this.radLegacy.Location = new System.Drawing.Point(10, 68);
            this.radLegacy.Name = "radLegacy";
            this.radLegacy.Size = new System.Drawing.Size(85, 17);
            this.radLegacy.TabIndex = 19;
            this.radLegacy.TabStop = true;
            this.radLegacy.Text = "Legacy Q/M";
            this.radLegacy.UseVisualStyleBackColor = true;
            // 
            // radOnline
            // 
            this.radOnline.AutoSize = true;
            this.radOnline.Location = new System.Drawing.Point(10, 46);
            this.radOnline.Name = "radOnline";
            this.radOnline.Size = new System.Drawing.Size(106, 17);
            this.radOnline.TabIndex = 18;
            this.radOnline.TabStop = true;
            this.radOnline.Text = "Manage Website";
            this.radOnline.UseVisualStyleBackColor = true;
            // 
            // radLocal
            // 
            this.radLocal.AutoSize = true;
            this.radLocal.Location = new System.Drawing.Point(10, 22);
            this.radLocal.Name = "radLocal";
            this.radLocal.Size = new System.Drawing.Size(51, 17);
            this.radLocal.TabIndex = 17;
            this.radLocal.TabStop = true;
            this.radLocal.Text = "Local";
            this.radLocal.UseVisualStyleBackColor = true;
            // 
            // lblLilyLocation
            // 
            this.lblLilyLocation.Location = new System.Drawing.Point(122, 50);
            this.lblLilyLocation.Name = "lblLilyLocation";
            this.lblLilyLocation.Size = new System.Drawing.Size(285, 13);
            this.lblLilyLocation.TabIndex = 15;
            this.lblLilyLocation.Text = "http://lily.example/mycompany";
            // 
            // lblPlantListLocation
            // 
            this.lblPlantListLocation.Location = new System.Drawing.Point(122, 25);
            this.lblPlantListLocation.Name = "lblPlantListLocation";
            this.lblPlantListLocation.Size = new System.Drawing.Size(288, 13);
            this.lblPlantListLocation.TabIndex = 11;
            this.lblPlantListLocation.Text = "C:\\Users\\User\\Documents\\My Plant List.dpl";
            // 
            // frmLabelingSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(523, 356);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLabelingSettings";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Plant Label Settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlLoading.ResumeLayout(false);
            this.pnlLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Copies the three checkboxes into Utility and persists through Utility.SaveSettings. Used
        /// by OK and by the two buttons that hide the dialog, so the checkbox state is kept on each
        /// of those exits.
        /// </summary>
        private void SaveSettings()
        {
            // Written back as 1 or 0 so the constructor's == 1 test reads them correctly.
            _clsUtil.AutoRound = chkAutoRounding.Checked ? 1 : 0;
            _clsUtil.AutoSetMode = chkAutoMode.Checked ? 1 : 0;
            _clsUtil.AutoMinimize = chkAutoMinimize.Checked ? 1 : 0;

            // Persisting happens through Utility, so whatever else the dialog already wrote into
            // it is handed over in the same call.
            _clsUtil.SaveSettings();
        }

        /// <summary>
        /// Modes are 0 local, 1 online, 2 legacy; any other value leaves the controls unchanged.
        /// Setting Checked here raises the radio handlers once they are attached. Those handlers
        /// act only on the button that became checked, and re-checking an already checked button
        /// raises nothing, so the calls do not recurse.
        /// </summary>
        private void SetLocalMode(int mode)
        {
            try
            {
                #region Local
                // Local: the file path label and its refresh and change buttons are enabled, and
                // the URL and legacy controls are disabled.
                if (mode == 0)
                {
                    this.radLocal.Checked = true;
                    this.lblPlantListLocation.Enabled = true;
                    this.btnRefresh.Enabled = true;
                    this.btnChangePlantList.Enabled = true;
                    this.radOnline.Checked = false;
                    this.lblLilyLocation.Enabled = false;
                    this.btnChangeLily.Enabled = false;
                    this.radLegacy.Checked = false;
                    this.lblLegacy.Enabled = false;
                    this.btnChangeLegacy.Enabled = false;
                }
                #endregion

                #region Online
                // Online: only the URL label and its change button are enabled.
                if (mode == 1)
                {
                    this.radLocal.Checked = false;
                    this.lblPlantListLocation.Enabled = false;
                    this.btnRefresh.Enabled = false;
                    this.btnChangePlantList.Enabled = false;
                    this.radOnline.Checked = true;
                    this.lblLilyLocation.Enabled = true;
                    this.btnChangeLily.Enabled = true;
                    this.radLegacy.Checked = false;
                    this.lblLegacy.Enabled = false;
                    this.btnChangeLegacy.Enabled = false;
                }
                #endregion

                #region Legacy
                // Legacy: only the connection label and its change button are enabled.
                if (mode == 2)
                {
                    this.radLocal.Checked = false;
                    this.lblPlantListLocation.Enabled = false;
                    this.btnRefresh.Enabled = false;
                    this.btnChangePlantList.Enabled = false;
                    this.radOnline.Checked = false;
                    this.lblLilyLocation.Enabled = false;
                    this.btnChangeLily.Enabled = false;
                    this.radLegacy.Checked = true;
                    this.lblLegacy.Enabled = true;
                    this.btnChangeLegacy.Enabled = true;
                }
                #endregion
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        /// <summary>
        /// Keeps the first STRINGLEN characters and appends "...". A string of exactly STRINGLEN
        /// characters is returned unchanged.
        /// </summary>
        private string EllipsisRight(string value)
        {
            try
            {
                // A 50-character URL keeps characters 0 to 47 and gains "...", 51 characters in
                // all. A null value throws inside the try, and the method returns "".
                if (value.Length > this.STRINGLEN) return (value.Substring(0, this.STRINGLEN) + "...");

                return value;
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
                return "";
            }
        }

        /// <summary>
        /// Keeps the last STRINGLEN characters, so the file name end of a long path stays visible.
        /// A 60-character path becomes "..." plus its last 48 characters, 51 in all. A null value
        /// throws inside the try, and the method returns "".
        /// </summary>
        private string EllipsisLeft(string value)
        {
            try
            {
                // The start index is Length minus STRINGLEN, so a 60-character value starts at
                // index 12 and runs to the end.
                if (value.Length > this.STRINGLEN) return ("..." + value.Substring((value.Length - this.STRINGLEN), this.STRINGLEN));

                return value;
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
                return "";
            }
        }

        #region Event Handlers
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.SaveSettings();
                // The result is set whether or not the local reload below succeeds.
                this.DialogResult = DialogResult.OK;
                // Settings are saved before the reload, so they persist even if the reload fails.
                // ReloadPlantData is called only when the source is local (0), because of
                // short-circuiting. Hide runs for the online and legacy sources, or when that
                // local reload succeeds.
                if ((_clsUtil.MyPlantsLoc != 0) || ((_clsUtil.MyPlantsLoc == 0) && _clsUtil.ReloadPlantData()))
                {
                    // Hide does not dispose the form, so the caller can still read
                    // UpdateInformation afterwards.
                    this.Hide();
                }
            }
            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        /// <summary>
        /// Changing the file does not change the source mode; the button is enabled only in local
        /// mode.
        /// </summary>
        private void btnChangePlantList_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog openDlg = new OpenFileDialog();
                openDlg.DefaultExt = ".dpl";
                openDlg.Filter = "GarvoLio Plant List Files|*.dpl";
                openDlg.Title = "Open a GarvoLio Plant List File";
                // Taken before the dialog opens, so the choice can be compared with the file
                // already in use.
                string curfile = _clsUtil.PlantListEditorFile;

                if (openDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Picking nothing, or the file already in use, skips the reload.
                    if ((openDlg.FileName.Length > 0) && (openDlg.FileName != curfile))
                    {
                        this.lblPlantListLocation.Text = this.EllipsisLeft(openDlg.FileName);
                        // The new path and this flag stay set whatever ReloadPlantData returns.
                        this.UpdateInformation.PlantListLocation = true;
                        _clsUtil.PlantListEditorFile = openDlg.FileName;
                        // Refresh forces the loading panel to paint before ReloadPlantData blocks
                        // the UI thread.
                        this.pnlLoading.Visible = true;
                        this.Refresh();
                        _clsUtil.ReloadPlantData();
                        this.pnlLoading.Visible = false;
                    }
                }
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        private void btnColumnSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                // ColumnSettings is flagged only when the columns dialog closes with OK;
                // cancelling leaves the flag as it was.
                frmColumns frm = new frmColumns(_clsUtil);
                if (frm.ShowDialog(this) == DialogResult.OK)
                    this.UpdateInformation.ColumnSettings = true;
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        private void btnLeaderSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The parent handles leader settings. This dialog saves its checkboxes and hides
                // so it does not cover that view.
                _parent.OnAttributesClick(new EventArgs());
                this.SaveSettings();
                this.Hide();
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        private void btnLabelAttachments_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Created without arguments, so it does not receive this dialog's Utility
                // instance.
                frmSettings frm = new frmSettings();
                // frmSettings is shown modeless, so this dialog saves and hides right away rather
                // than waiting for it.
                frm.Show();
                this.SaveSettings();
                this.Hide();
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        /// <summary>
        /// Reloads the current file without changing its path, so no UpdateInformation flag is set.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same pattern as changing the file: the panel paints, then the blocking reload
                // runs.
                this.pnlLoading.Visible = true;
                this.Refresh();
                _clsUtil.ReloadPlantData();
                this.pnlLoading.Visible = false;
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        /// <summary>
        /// Raised both when radLocal is checked and when it is unchecked; only the checked case
        /// acts.
        /// </summary>
        private void radLocal_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (radLocal.Checked)
                {
                    // SetLocalMode re-checks radLocal, which is already checked, so this handler
                    // is not raised again.
                    this.SetLocalMode(0);
                    _clsUtil.MyPlantsLoc = 0;
                    // Set on each switch to local, including the fallbacks from the online
                    // handler.
                    this.UpdateInformation.MyPlantListLoc = true;
                }
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        /// <summary>
        /// As with radLocal, the unchecked case does nothing.
        /// </summary>
        private void radOnline_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (radOnline.Checked)
                {
                    // Online mode needs a URL, user id and password, all non-empty. If any is
                    // empty, the settings dialog opens first. Cancelling it, or saving an empty
                    // URL, falls back to the local source.
                    if ((_clsUtil.LilyUrl.Length == 0) || (_clsUtil.LilyUid.Length == 0) ||
                        (_clsUtil.LilyPwd.Length == 0))
                    {
                        // The URL is read back from Utility after this dialog closes, so the
                        // dialog is expected to write its values there.
                        frmLilySettings frm = new frmLilySettings(_clsUtil);

                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            _clsUtil.SaveSettings();

                            // Here the URL is cut by EllipsisRight, keeping its start. The
                            // constructor uses EllipsisLeft.
                            this.lblLilyLocation.Text = this.EllipsisRight(_clsUtil.LilyUrl);
                            this.UpdateInformation.LilyUrl = true;

                            // Only the URL is checked again after the dialog; the user id and
                            // password are not.
                            if (_clsUtil.LilyUrl.Length > 0)
                            {
                                this.SetLocalMode(1);
                                _clsUtil.MyPlantsLoc = 1;
                                this.UpdateInformation.MyPlantListLoc = true;
                            }
                            else
                            {
                                this.SetLocalMode(0);
                                _clsUtil.MyPlantsLoc = 0;
                                this.UpdateInformation.MyPlantListLoc = true;
                                // This also raises radLocal_CheckedChanged, which repeats the
                                // local-mode steps.
                                this.radLocal.Checked = true;
                            }
                        }
                        else
                        {
                            // Cancelled: the source falls back to local and the flag is set even
                            // though no URL changed.
                            this.SetLocalMode(0);
                            _clsUtil.MyPlantsLoc = 0;
                            this.UpdateInformation.MyPlantListLoc = true;
                            this.radLocal.Checked = true;
                        }
                    }
                    else
                    {
                        // Credentials are already present, so the mode switches without prompting.
                        this.SetLocalMode(1);
                        // Credentials already present: the mode switches straight to online
                        // without checking that they work.
                        _clsUtil.MyPlantsLoc = 1;
                        this.UpdateInformation.MyPlantListLoc = true;
                    }
                }
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        /// <summary>
        /// Updates only the URL. Unlike the online radio path, it neither changes MyPlantsLoc nor
        /// sets MyPlantListLoc.
        /// </summary>
        private void btnChangeLily_Click_1(object sender, System.EventArgs e)
        {
            try
            {
                frmLilySettings frm = new frmLilySettings(_clsUtil);

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Saved as soon as the URL dialog returns OK, without waiting for this
                    // dialog's OK.
                    _clsUtil.SaveSettings();

                    this.lblLilyLocation.Text = this.EllipsisRight(_clsUtil.LilyUrl);
                    this.UpdateInformation.LilyUrl = true;
                }
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        private void btnChangeLegacy_Click(object sender, EventArgs e)
        {
            try
            {
                // The cursor is reset in the finally block, so it returns to normal even if
                // opening the connection form fails.
                this.Cursor = Cursors.WaitCursor;

                Panels.frmConnection frm = new Panels.frmConnection();
                // DatabaseConnection is read right after Initialize returns.
                frm.Initialize(this);

                // A null connection means none was chosen. The previous connection, label and mode
                // are then kept.
                if (frm.DatabaseConnection != null)
                {
                    _clsUtil.LegacyConnection = frm.DatabaseConnection;
                    // Flagged on any new connection, even though the source mode itself is not
                    // changed here.
                    this.UpdateInformation.MyPlantListLoc = true;
                    if (_clsUtil.LegacyServerName.Length > 0)
                    {
                        this.lblLegacy.Text = string.Format("{0} on {1}", _clsUtil.LegacyDatabaseName, _clsUtil.LegacyServerName);
                    }
                    else
                    {
                        lblLegacy.Text = "None";
                    }
                }
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void radLegacy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radLegacy.Checked)
                {
                    // Get all the connection info...
                    Panels.Utility _util = new Panels.Utility();
                    // Passed by ref so InitializeDatabaseConnection can fill or replace it.
                    System.Data.SqlClient.SqlConnection _conn = new System.Data.SqlClient.SqlConnection();

                    // The stored connection settings are tried first; the connection form opens
                    // only when they fail.
                    if (_util.InitializeDatabaseConnection(ref _conn))
                    {
                        // The stored settings worked: the connection is taken without showing any
                        // form.
                        _clsUtil.LegacyConnection = _conn;
                        _clsUtil.MyPlantsLoc = 2;
                        this.SetLocalMode(2);
                        _clsUtil.MyPlantsLoc = 2;
                        this.UpdateInformation.MyPlantListLoc = true;
                        if (_clsUtil.LegacyServerName.Length > 0)
                        {
                            this.lblLegacy.Text = string.Format("{0} on {1}", _clsUtil.LegacyDatabaseName, _clsUtil.LegacyServerName);
                        }
                        else
                        {
                            lblLegacy.Text = "None";
                        }
                    }
                    else
                    {
                        // Same connection form as the change button, used here only as the
                        // fallback.
                        Panels.frmConnection frm = new Panels.frmConnection();
                        frm.Initialize(this);

                        if (frm.DatabaseConnection != null)
                        {
                            _clsUtil.LegacyConnection = frm.DatabaseConnection;
                            _clsUtil.MyPlantsLoc = 2;
                            this.SetLocalMode(2);
                            _clsUtil.MyPlantsLoc = 2;
                            this.UpdateInformation.MyPlantListLoc = true;
                            if (_clsUtil.LegacyServerName.Length > 0)
                            {
                                this.lblLegacy.Text = string.Format("{0} on {1}", _clsUtil.LegacyDatabaseName, _clsUtil.LegacyServerName);
                            }
                            else
                            {
                                lblLegacy.Text = "None";
                            }
                        }
                        else
                        {
                            // Neither the stored settings nor the form gave a connection. The mode
                            // is not switched to legacy.
                            MessageBox.Show("No Conn Info set");
                        }
                    }
                }
            }

            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        #region Properties
        /// <summary>
        /// Each flag starts false and is only ever set to true while the dialog lives. A new
        /// instance is needed to start again from no changes.
        /// </summary>
        public UpdateParameters UpdateInformation
        {
            // Returns the same instance for the whole life of the dialog, so flags set by any
            // handler are visible through it.
            get { return _updates; }
        }
        #endregion
        #endregion
        #region Classes
        #region Update Parameter Class
        /// <summary>
        /// Change flags the caller checks to decide what to reload after the dialog closes.
        /// </summary>
        public class UpdateParameters
        {
            /// <summary>
            /// Set when a different plant list file is picked.
            /// </summary>
            public bool PlantListLocation;
            /// <summary>
            /// Set when the columns dialog closes with OK.
            /// </summary>
            public bool ColumnSettings;
            /// <summary>
            /// Set when the URL dialog closes with OK, whether or not the URL actually changed.
            /// </summary>
            public bool LilyUrl;
            /// <summary>
            /// Set on each source switch and on each new legacy connection.
            /// </summary>
            public bool MyPlantListLoc;

            /// <summary>
            /// Sets the same false values the fields would have by default, so a new instance
            /// reports no changes.
            /// </summary>
            public UpdateParameters()
            {
                this.PlantListLocation = false;
                this.ColumnSettings = false;
                this.LilyUrl = false;
                this.MyPlantListLoc = false;
            }
        }
        #endregion
        #endregion
    }
}
