using System;
using System.Windows.Forms;

namespace Panels
{
    public class frmConnectionAdvanced : System.Windows.Forms.Form
    {
        bool cancelClose = false;

        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        public frmConnectionAdvanced()
        {

            InitializeComponent();

        }


        public PasswordType PasswordType
        {
            get
            {
                if (rdoBlankPassword.Checked)
                {
                    return PasswordType.Blank;
                }
                else if (rdoDefaultPassword.Checked)
                {
                    return PasswordType.Default;
                }
                else
                {
                    return PasswordType.Custom;
                }

            }
            set
            {
                switch (value)
                {
                    case PasswordType.Blank:
                        rdoBlankPassword.Checked = true;
                        break;
                    case PasswordType.Default:
                        rdoDefaultPassword.Checked = true;
                        break;
                    case PasswordType.Custom:
                        rdoCustomPassword.Checked = true;
                        break;
                }
            }
        }

        public String CustomPassword
        {
            get { return txtCustomPassword.Text; }
            set { txtCustomPassword.Text = value; }
        }

        private void rdoCustomPassword_CheckedChanged(object sender, EventArgs e)
        {
            txtCustomPassword.Enabled = rdoCustomPassword.Checked;
        }

        public String ServerName
        {
            get { return txtServerName.Text; }
            set { txtServerName.Text = value; }
        }

        public String DatabaseName
        {
            get { return txtDatabaseName.Text; }
            set { txtDatabaseName.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(txtServerName.Text))
            {

                MessageBox.Show(this, "Please enter a Server Name.", "No Server", MessageBoxButtons.OK);

                txtServerName.Focus();
            }
            else if (string.IsNullOrEmpty(txtDatabaseName.Text))
            {
                MessageBox.Show(this, "Please enter a Database Name.", "No Database", MessageBoxButtons.OK);

                txtDatabaseName.Focus();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }

        }

        private void frmConnectionAdvanced_Closing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = cancelClose;
            cancelClose = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpServerName = new System.Windows.Forms.GroupBox();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.lblServerCaption = new System.Windows.Forms.Label();
            this.grpDatabaseName = new System.Windows.Forms.GroupBox();
            this.txtCustomPassword = new System.Windows.Forms.TextBox();
            this.rdoCustomPassword = new System.Windows.Forms.RadioButton();
            this.rdoDefaultPassword = new System.Windows.Forms.RadioButton();
            this.rdoBlankPassword = new System.Windows.Forms.RadioButton();
            this.lblCaption = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpServerName.SuspendLayout();
            this.grpDatabaseName.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpServerName
            // 
            this.grpServerName.Controls.Add(this.lblDatabaseName);
            this.grpServerName.Controls.Add(this.txtDatabaseName);
            this.grpServerName.Controls.Add(this.lblServerName);
            this.grpServerName.Controls.Add(this.txtServerName);
            this.grpServerName.Controls.Add(this.lblServerCaption);
            this.grpServerName.Location = new System.Drawing.Point(12, 56);
            this.grpServerName.Name = "grpServerName";
            this.grpServerName.Size = new System.Drawing.Size(326, 110);
            this.grpServerName.TabIndex = 1;
            this.grpServerName.TabStop = false;
            this.grpServerName.Text = "Server Name";
            // 
            // lblDatabaseName
            // 
            this.lblDatabaseName.Location = new System.Drawing.Point(25, 77);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(116, 23);
            this.lblDatabaseName.TabIndex = 5;
            this.lblDatabaseName.Text = "Database Name:";
            this.lblDatabaseName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(147, 77);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Size = new System.Drawing.Size(164, 20);
            this.txtDatabaseName.TabIndex = 4;
            // 
            // lblServerName
            // 
            this.lblServerName.Location = new System.Drawing.Point(25, 54);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(116, 23);
            this.lblServerName.TabIndex = 3;
            this.lblServerName.Text = "Server Name:";
            this.lblServerName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(147, 54);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(164, 20);
            this.txtServerName.TabIndex = 2;
            // 
            // lblServerCaption
            // 
            this.lblServerCaption.Location = new System.Drawing.Point(22, 16);
            this.lblServerCaption.Name = "lblServerCaption";
            this.lblServerCaption.Size = new System.Drawing.Size(246, 46);
            this.lblServerCaption.TabIndex = 1;
            this.lblServerCaption.Text = "The Server name is most commonly in the format MACHINENAME\\GARVOLIO.";
            // 
            // grpDatabaseName
            // 
            this.grpDatabaseName.Controls.Add(this.txtCustomPassword);
            this.grpDatabaseName.Controls.Add(this.rdoCustomPassword);
            this.grpDatabaseName.Controls.Add(this.rdoDefaultPassword);
            this.grpDatabaseName.Controls.Add(this.rdoBlankPassword);
            this.grpDatabaseName.Location = new System.Drawing.Point(12, 172);
            this.grpDatabaseName.Name = "grpDatabaseName";
            this.grpDatabaseName.Size = new System.Drawing.Size(326, 98);
            this.grpDatabaseName.TabIndex = 2;
            this.grpDatabaseName.TabStop = false;
            this.grpDatabaseName.Text = "Database Password";
            // 
            // txtCustomPassword
            // 
            this.txtCustomPassword.Enabled = false;
            this.txtCustomPassword.Location = new System.Drawing.Point(123, 68);
            this.txtCustomPassword.Name = "txtCustomPassword";
            this.txtCustomPassword.Size = new System.Drawing.Size(188, 20);
            this.txtCustomPassword.TabIndex = 3;
            // 
            // rdoCustomPassword
            // 
            this.rdoCustomPassword.AutoSize = true;
            this.rdoCustomPassword.Location = new System.Drawing.Point(7, 68);
            this.rdoCustomPassword.Name = "rdoCustomPassword";
            this.rdoCustomPassword.Size = new System.Drawing.Size(109, 17);
            this.rdoCustomPassword.TabIndex = 2;
            this.rdoCustomPassword.TabStop = true;
            this.rdoCustomPassword.Text = "Custom Password";
            this.rdoCustomPassword.UseVisualStyleBackColor = true;
            this.rdoCustomPassword.CheckedChanged += new System.EventHandler(this.rdoCustomPassword_CheckedChanged);
            // 
            // rdoDefaultPassword
            // 
            this.rdoDefaultPassword.AutoSize = true;
            this.rdoDefaultPassword.Checked = true;
            this.rdoDefaultPassword.Location = new System.Drawing.Point(7, 44);
            this.rdoDefaultPassword.Name = "rdoDefaultPassword";
            this.rdoDefaultPassword.Size = new System.Drawing.Size(108, 17);
            this.rdoDefaultPassword.TabIndex = 1;
            this.rdoDefaultPassword.TabStop = true;
            this.rdoDefaultPassword.Text = "Default Password";
            this.rdoDefaultPassword.UseVisualStyleBackColor = true;
            // 
            // rdoBlankPassword
            // 
            this.rdoBlankPassword.AutoSize = true;
            this.rdoBlankPassword.Location = new System.Drawing.Point(7, 20);
            this.rdoBlankPassword.Name = "rdoBlankPassword";
            this.rdoBlankPassword.Size = new System.Drawing.Size(101, 17);
            this.rdoBlankPassword.TabIndex = 0;
            this.rdoBlankPassword.TabStop = true;
            this.rdoBlankPassword.Text = "Blank Password";
            this.rdoBlankPassword.UseVisualStyleBackColor = true;
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(12, 13);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(282, 40);
            this.lblCaption.TabIndex = 3;
            this.lblCaption.Text = "Enter the Server and Database name of the GarvoLio database you wish to connect" +
                " to.";
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Location = new System.Drawing.Point(185, 277);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(267, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmConnectionAdvanced
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(350, 311);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.grpDatabaseName);
            this.Controls.Add(this.grpServerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmConnectionAdvanced";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GarvoLio Database";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConnectionAdvanced_Closing);
            this.grpServerName.ResumeLayout(false);
            this.grpServerName.PerformLayout();
            this.grpDatabaseName.ResumeLayout(false);
            this.grpDatabaseName.PerformLayout();
            this.ResumeLayout(false);

        }

        private GroupBox grpServerName;
        private TextBox txtServerName;
        private Label lblServerCaption;
        private GroupBox grpDatabaseName;
        private Label lblCaption;
        private Label lblServerName;
        private Label lblDatabaseName;
        private TextBox txtDatabaseName;
        private TextBox txtCustomPassword;
        private RadioButton rdoCustomPassword;
        private RadioButton rdoDefaultPassword;
        private RadioButton rdoBlankPassword;
        private Button btnOK;
        private Button btnCancel;

        #endregion

    }
}
