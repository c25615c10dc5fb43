namespace ImageInserter
{
    partial class frmImages
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImages));
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.lblSearching = new System.Windows.Forms.Label();
            this.lblImages = new System.Windows.Forms.Label();
            this.pnlSearching = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSearchResults = new System.Windows.Forms.Label();
            this.lstSearchResults = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkCommon = new System.Windows.Forms.CheckBox();
            this.chkBotanical = new System.Windows.Forms.CheckBox();
            this.chkBorder = new System.Windows.Forms.CheckBox();
            this.radBotanical = new System.Windows.Forms.RadioButton();
            this.radCommon = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.lblCommon = new System.Windows.Forms.Label();
            this.lblBotanical = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCaption = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radCustom = new System.Windows.Forms.RadioButton();
            this.radNormal = new System.Windows.Forms.RadioButton();
            this.cboDatasource = new System.Windows.Forms.ComboBox();
            this.pnlPLE = new System.Windows.Forms.Panel();
            this.radUseCustom = new System.Windows.Forms.RadioButton();
            this.radUseOnline = new System.Windows.Forms.RadioButton();
            this.pnlSearching.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlPLE.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearching
            // 
            this.lblSearching.AutoSize = true;
            this.lblSearching.Location = new System.Drawing.Point(7, 7);
            this.lblSearching.Name = "lblSearching";
            this.lblSearching.Size = new System.Drawing.Size(64, 13);
            this.lblSearching.TabIndex = 5;
            this.lblSearching.Text = "Searching...";
            // 
            // lblImages
            // 
            this.lblImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImages.AutoEllipsis = true;
            this.lblImages.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblImages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImages.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblImages.Location = new System.Drawing.Point(271, 75);
            this.lblImages.Name = "lblImages";
            this.lblImages.Size = new System.Drawing.Size(254, 25);
            this.lblImages.TabIndex = 11;
            this.lblImages.Text = "Available Images";
            this.lblImages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblImages.UseCompatibleTextRendering = true;
            // 
            // pnlSearching
            // 
            this.pnlSearching.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlSearching.BackColor = System.Drawing.SystemColors.Window;
            this.pnlSearching.Controls.Add(this.pictureBox1);
            this.pnlSearching.Controls.Add(this.lblSearching);
            this.pnlSearching.Location = new System.Drawing.Point(30, 191);
            this.pnlSearching.Name = "pnlSearching";
            this.pnlSearching.Size = new System.Drawing.Size(208, 45);
            this.pnlSearching.TabIndex = 9;
            this.pnlSearching.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(187, 10);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // lblSearchResults
            // 
            this.lblSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSearchResults.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblSearchResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSearchResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchResults.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblSearchResults.Location = new System.Drawing.Point(8, 75);
            this.lblSearchResults.Name = "lblSearchResults";
            this.lblSearchResults.Size = new System.Drawing.Size(260, 25);
            this.lblSearchResults.TabIndex = 8;
            this.lblSearchResults.Text = " Search Results";
            this.lblSearchResults.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSearchResults.UseCompatibleTextRendering = true;
            // 
            // lstSearchResults
            // 
            this.lstSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSearchResults.FormattingEnabled = true;
            this.lstSearchResults.IntegralHeight = false;
            this.lstSearchResults.Location = new System.Drawing.Point(8, 102);
            this.lstSearchResults.Name = "lstSearchResults";
            this.lstSearchResults.Size = new System.Drawing.Size(260, 280);
            this.lstSearchResults.Sorted = true;
            this.lstSearchResults.TabIndex = 8;
            this.lstSearchResults.SelectedIndexChanged += new System.EventHandler(this.lstSearchResults_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.chkCommon);
            this.groupBox1.Controls.Add(this.chkBotanical);
            this.groupBox1.Controls.Add(this.chkBorder);
            this.groupBox1.Location = new System.Drawing.Point(7, 382);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(517, 40);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // chkCommon
            // 
            this.chkCommon.AutoSize = true;
            this.chkCommon.Location = new System.Drawing.Point(327, 17);
            this.chkCommon.Name = "chkCommon";
            this.chkCommon.Size = new System.Drawing.Size(136, 17);
            this.chkCommon.TabIndex = 8;
            this.chkCommon.Text = "Include Common Name";
            this.chkCommon.UseVisualStyleBackColor = true;
            // 
            // chkBotanical
            // 
            this.chkBotanical.AutoSize = true;
            this.chkBotanical.Location = new System.Drawing.Point(166, 17);
            this.chkBotanical.Name = "chkBotanical";
            this.chkBotanical.Size = new System.Drawing.Size(139, 17);
            this.chkBotanical.TabIndex = 7;
            this.chkBotanical.Text = "Include Botanical Name";
            this.chkBotanical.UseVisualStyleBackColor = true;
            // 
            // chkBorder
            // 
            this.chkBorder.AutoSize = true;
            this.chkBorder.Location = new System.Drawing.Point(11, 17);
            this.chkBorder.Name = "chkBorder";
            this.chkBorder.Size = new System.Drawing.Size(127, 17);
            this.chkBorder.TabIndex = 6;
            this.chkBorder.Text = "Include Image Border";
            this.chkBorder.UseVisualStyleBackColor = true;
            // 
            // radBotanical
            // 
            this.radBotanical.AutoSize = true;
            this.radBotanical.Checked = true;
            this.radBotanical.Location = new System.Drawing.Point(56, 55);
            this.radBotanical.Name = "radBotanical";
            this.radBotanical.Size = new System.Drawing.Size(137, 17);
            this.radBotanical.TabIndex = 6;
            this.radBotanical.TabStop = true;
            this.radBotanical.Text = "Botanical (Latin) Names";
            this.radBotanical.UseVisualStyleBackColor = true;
            this.radBotanical.CheckedChanged += new System.EventHandler(this.radBotanical_CheckedChanged);
            // 
            // radCommon
            // 
            this.radCommon.AutoSize = true;
            this.radCommon.Location = new System.Drawing.Point(210, 55);
            this.radCommon.Name = "radCommon";
            this.radCommon.Size = new System.Drawing.Size(102, 17);
            this.radCommon.TabIndex = 7;
            this.radCommon.Text = "Common Names";
            this.radCommon.UseVisualStyleBackColor = true;
            this.radCommon.CheckedChanged += new System.EventHandler(this.radCommon_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Display:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(428, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsert.Enabled = false;
            this.btnInsert.Location = new System.Drawing.Point(327, 428);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(98, 23);
            this.btnInsert.TabIndex = 9;
            this.btnInsert.Text = "Insert Image";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // picImage
            // 
            this.picImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.Location = new System.Drawing.Point(27, 8);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(200, 200);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // lblCommon
            // 
            this.lblCommon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommon.Location = new System.Drawing.Point(0, 211);
            this.lblCommon.Name = "lblCommon";
            this.lblCommon.Size = new System.Drawing.Size(253, 29);
            this.lblCommon.TabIndex = 1;
            this.lblCommon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBotanical
            // 
            this.lblBotanical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBotanical.Location = new System.Drawing.Point(-1, 242);
            this.lblBotanical.Name = "lblBotanical";
            this.lblBotanical.Size = new System.Drawing.Size(255, 32);
            this.lblBotanical.TabIndex = 2;
            this.lblBotanical.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnCaption);
            this.panel1.Controls.Add(this.lblBotanical);
            this.panel1.Controls.Add(this.lblCommon);
            this.panel1.Controls.Add(this.picImage);
            this.panel1.Location = new System.Drawing.Point(270, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(255, 280);
            this.panel1.TabIndex = 19;
            // 
            // btnCaption
            // 
            this.btnCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCaption.BackColor = System.Drawing.Color.Silver;
            this.btnCaption.Location = new System.Drawing.Point(49, 248);
            this.btnCaption.Name = "btnCaption";
            this.btnCaption.Size = new System.Drawing.Size(156, 23);
            this.btnCaption.TabIndex = 11;
            this.btnCaption.TabStop = false;
            this.btnCaption.Text = "Change Image Caption";
            this.btnCaption.UseVisualStyleBackColor = false;
            this.btnCaption.Visible = false;
            this.btnCaption.Click += new System.EventHandler(this.btnCaption_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(428, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(98, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Location = new System.Drawing.Point(107, 7);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(193, 20);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Location = new System.Drawing.Point(107, 30);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(98, 23);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radCustom);
            this.panel2.Controls.Add(this.radNormal);
            this.panel2.Location = new System.Drawing.Point(3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(98, 49);
            this.panel2.TabIndex = 3;
            // 
            // radCustom
            // 
            this.radCustom.AutoSize = true;
            this.radCustom.Location = new System.Drawing.Point(6, 27);
            this.radCustom.Name = "radCustom";
            this.radCustom.Size = new System.Drawing.Size(92, 17);
            this.radCustom.TabIndex = 4;
            this.radCustom.Text = "Custom Image";
            this.radCustom.UseVisualStyleBackColor = true;
            this.radCustom.CheckedChanged += new System.EventHandler(this.radCustom_CheckedChanged);
            // 
            // radNormal
            // 
            this.radNormal.AutoSize = true;
            this.radNormal.Checked = true;
            this.radNormal.Location = new System.Drawing.Point(6, 4);
            this.radNormal.Name = "radNormal";
            this.radNormal.Size = new System.Drawing.Size(80, 17);
            this.radNormal.TabIndex = 0;
            this.radNormal.Text = "Search For:";
            this.radNormal.UseVisualStyleBackColor = true;
            // 
            // cboDatasource
            // 
            this.cboDatasource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDatasource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDatasource.FormattingEnabled = true;
            this.cboDatasource.Items.AddRange(new object[] {
            "at garvolio.com",
            "in My Plants"});
            this.cboDatasource.Location = new System.Drawing.Point(306, 7);
            this.cboDatasource.Name = "cboDatasource";
            this.cboDatasource.Size = new System.Drawing.Size(119, 21);
            this.cboDatasource.TabIndex = 2;
            this.cboDatasource.SelectedIndexChanged += new System.EventHandler(this.cboDatasource_SelectedIndexChanged);
            // 
            // pnlPLE
            // 
            this.pnlPLE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPLE.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pnlPLE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPLE.Controls.Add(this.radUseCustom);
            this.pnlPLE.Controls.Add(this.radUseOnline);
            this.pnlPLE.Location = new System.Drawing.Point(271, 75);
            this.pnlPLE.Name = "pnlPLE";
            this.pnlPLE.Size = new System.Drawing.Size(254, 25);
            this.pnlPLE.TabIndex = 24;
            this.pnlPLE.Visible = false;
            // 
            // radUseCustom
            // 
            this.radUseCustom.AutoSize = true;
            this.radUseCustom.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.radUseCustom.Location = new System.Drawing.Point(135, 3);
            this.radUseCustom.Name = "radUseCustom";
            this.radUseCustom.Size = new System.Drawing.Size(114, 17);
            this.radUseCustom.TabIndex = 1;
            this.radUseCustom.Text = "Use Custom Image";
            this.radUseCustom.UseVisualStyleBackColor = true;
            this.radUseCustom.CheckedChanged += new System.EventHandler(this.radUseCustom_CheckedChanged);
            // 
            // radUseOnline
            // 
            this.radUseOnline.AutoSize = true;
            this.radUseOnline.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.radUseOnline.Location = new System.Drawing.Point(9, 3);
            this.radUseOnline.Name = "radUseOnline";
            this.radUseOnline.Size = new System.Drawing.Size(109, 17);
            this.radUseOnline.TabIndex = 0;
            this.radUseOnline.Text = "Use Online Image";
            this.radUseOnline.UseVisualStyleBackColor = true;
            this.radUseOnline.CheckedChanged += new System.EventHandler(this.radUseOnline_CheckedChanged);
            // 
            // frmImages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(531, 454);
            this.Controls.Add(this.pnlPLE);
            this.Controls.Add(this.cboDatasource);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.radCommon);
            this.Controls.Add(this.radBotanical);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblImages);
            this.Controls.Add(this.pnlSearching);
            this.Controls.Add(this.lblSearchResults);
            this.Controls.Add(this.lstSearchResults);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(547, 490);
            this.Name = "frmImages";
            this.ShowInTaskbar = false;
            this.Text = "Online Plant Database Search";
            this.Load += new System.EventHandler(this.frmImages_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImages_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImages_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.frmImages_ResizeEnd);
            this.pnlSearching.ResumeLayout(false);
            this.pnlSearching.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlPLE.ResumeLayout(false);
            this.pnlPLE.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.Label lblSearching;
        private System.Windows.Forms.Label lblImages;
        private System.Windows.Forms.Panel pnlSearching;
        private System.Windows.Forms.Label lblSearchResults;
        private System.Windows.Forms.ListBox lstSearchResults;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkCommon;
        private System.Windows.Forms.CheckBox chkBotanical;
        private System.Windows.Forms.CheckBox chkBorder;
        private System.Windows.Forms.RadioButton radBotanical;
        private System.Windows.Forms.RadioButton radCommon;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label lblCommon;
        private System.Windows.Forms.Label lblBotanical;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radCustom;
        private System.Windows.Forms.RadioButton radNormal;
        private System.Windows.Forms.ComboBox cboDatasource;
        private System.Windows.Forms.Panel pnlPLE;
        private System.Windows.Forms.RadioButton radUseCustom;
        private System.Windows.Forms.RadioButton radUseOnline;
        private System.Windows.Forms.Button btnCaption;
    }
}
