using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Panels
{
    /// <summary>
    /// Chooses the legacy Q/M (IRIS) database: server and database from DatabaseEnumerator or typed,
    /// the password kind through frmConnectionAdvanced. OK tests the connection and stores the choice
    /// where Utility.InitializeDatabaseConnection reads it.
    /// </summary>
    public class frmConnection : System.Windows.Forms.Form
    {
        private PasswordType _passwordType;
        private string _customPassword;
        private SqlConnection _connection = null;

        public frmConnection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the dialog from the stored settings and shows it modally over owner.
        /// </summary>
        public void Initialize(IWin32Window owner)
        {
            // The fields start from the stored settings, so OK with no edits tests and saves the
            // same choice again.
            cboServer.Text = Utility.GetSetting(Utility.KEY_SERVER);
            cboDatabase.Text = Utility.GetSetting(Utility.KEY_DATABASE);
            _passwordType = Utility.GetPasswordType();
            _customPassword = Utility.GetSetting(Utility.KEY_CUSTOMPASSWORD);

            // Listing servers needs a network broadcast (not available under Mono); without it the
            // list stays empty and the name is typed.
            try
            {
                cboServer.Items.AddRange(DatabaseEnumerator.GetSqlServers());
            }
            catch (Exception)
            {
            }

            // Blocks until the dialog closes, so DatabaseConnection can be read as soon as
            // Initialize returns.
            this.ShowDialog(owner);
        }

        /// <summary>
        /// The tested connection (closed), or null unless OK succeeded.
        /// </summary>
        public SqlConnection DatabaseConnection
        {
            get { return _connection; }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Cleared first, so a failed lookup leaves an empty list rather than the databases of
            // the previous server.
            cboDatabase.Items.Clear();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Uses the password kind and custom password as they stand, so choices made under
                // Advanced apply to this lookup before OK.
                cboDatabase.Items.AddRange(DatabaseEnumerator.GetDatabases(cboServer.Text, (int)_passwordType, _customPassword));
            }
            catch (Exception err)
            {
                MessageBox.Show(this, err.Message, "Database List", MessageBoxButtons.OK);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            using (frmConnectionAdvanced frm = new frmConnectionAdvanced())
            {
                frm.ServerName = cboServer.Text;
                frm.DatabaseName = cboDatabase.Text;
                frm.PasswordType = _passwordType;
                frm.CustomPassword = _customPassword;

                // Values are copied back only on OK; Cancel in the advanced dialog keeps the
                // earlier choices.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    cboServer.Text = frm.ServerName;
                    cboDatabase.Text = frm.DatabaseName;
                    _passwordType = frm.PasswordType;
                    _customPassword = frm.CustomPassword;
                }
            }
        }

        // OK has no DialogResult of its own: under Mono that would close the form before this
        // handler runs. The form closes only once the connection opened.
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Opened before anything is saved: if this throws, no settings are written,
                // _connection keeps its previous value and the dialog stays open.
                SqlConnection conn = Utility.OpenConnection(cboServer.Text, cboDatabase.Text, _passwordType, _customPassword);
                Utility.SaveSettings(cboServer.Text, cboDatabase.Text, _passwordType, _customPassword);
                _connection = conn;
                // Setting DialogResult closes the modal form; this line runs only after the open
                // and the save both succeeded.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                MessageBox.Show(this, err.Message, "Connection Failed", MessageBoxButtons.OK);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.cboServer = new System.Windows.Forms.ComboBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.cboDatabase = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(12, 13);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(326, 32);
            this.lblCaption.Text = "Choose the Server and Database of the GarvoLio database you wish to connect to.";
            // 
            // lblServer
            // 
            this.lblServer.Location = new System.Drawing.Point(12, 56);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(92, 23);
            this.lblServer.Text = "Server Name:";
            this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboServer
            // 
            this.cboServer.Location = new System.Drawing.Point(110, 57);
            this.cboServer.Name = "cboServer";
            this.cboServer.Size = new System.Drawing.Size(228, 21);
            this.cboServer.TabIndex = 0;
            // 
            // lblDatabase
            // 
            this.lblDatabase.Location = new System.Drawing.Point(12, 85);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(92, 23);
            this.lblDatabase.Text = "Database Name:";
            this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDatabase
            // 
            this.cboDatabase.Location = new System.Drawing.Point(110, 86);
            this.cboDatabase.Name = "cboDatabase";
            this.cboDatabase.Size = new System.Drawing.Size(147, 21);
            this.cboDatabase.TabIndex = 1;
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefresh.Location = new System.Drawing.Point(263, 85);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdvanced.Location = new System.Drawing.Point(12, 125);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(90, 23);
            this.btnAdvanced.TabIndex = 3;
            this.btnAdvanced.Text = "Advanced...";
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Location = new System.Drawing.Point(182, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(263, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // frmConnection
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(350, 160);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.cboServer);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.cboDatabase);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmConnection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GarvoLio Database";
            this.ResumeLayout(false);
        }

        private Label lblCaption;
        private Label lblServer;
        private ComboBox cboServer;
        private Label lblDatabase;
        private ComboBox cboDatabase;
        private Button btnRefresh;
        private Button btnAdvanced;
        private Button btnOK;
        private Button btnCancel;
    }
}
