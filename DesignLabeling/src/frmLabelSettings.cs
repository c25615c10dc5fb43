/*
 * Edits the design-labeling settings in its own fields and controls, and copies them into the
 * Utility only when OK passes its check. The constructor loads the stored values and sets the
 * radio buttons through SetLinkMode before it attaches their handlers. _linkType follows the
 * checked radio button. Choosing Legacy Q/M first tries a connection from Panels.Utility, then the
 * connection dialog, and falls back to the previous mode when both fail. OK writes the values,
 * reloads the label data when the file changed or Reload was pressed, saves the settings and
 * closes the form.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DSErrorHandler;

namespace DesignLabeling
{
    /// <summary>
    /// Settings of the design-labeling panel: estimating data source (None, Manage website, Legacy
    /// Q/M), the website address and sign-in, the legacy database, the label file and
    /// auto-minimize. Nothing is written to the Utility until OK.
    /// </summary>
    public class frmLabelSettings : Form
    {
        private frmDesignLabel _parent;
        private Utility _clsUtil;
        /// <summary>
        /// The mode OK will store; radLegacy's handler reads it while still unchanged to know
        /// whether Legacy Q/M was already the mode.
        /// </summary>
        private DataSourceLinkType _linkType;
        /// <summary>
        /// Stays null until a connection is chosen in this form, so OK keeps the Utility's stored
        /// connection unless one was picked.
        /// </summary>
        private SqlConnection _legacyConnection;
        /// <summary>
        /// The pending label file path; OK compares it with the Utility's path to decide whether
        /// the file changed.
        /// </summary>
        private string _materialFile;
        /// <summary>
        /// Set by the Reload button; it forces ReloadMaterialData on OK even when the file is
        /// unchanged.
        /// </summary>
        private bool _reload;

        private RadioButton radNone;
        private RadioButton radManageWeb;
        private RadioButton radLegacy;
        private TextBox txtLilyUrl;
        private TextBox txtLilyUid;
        private TextBox txtLilyPwd;
        private Label lblLegacy;
        private Button btnChangeLegacy;
        private Label lblMaterialFile;
        private Button btnChangeFile;
        private Button btnReload;
        private CheckBox chkAutoMinimize;
        private Button btnLeaderSettings;
        private Button btnOK;
        private Button btnCancel;

        public frmLabelSettings(frmDesignLabel parent, Utility util)
        {
            try
            {
                _parent = parent;
                _clsUtil = util;
                InitializeComponent();

                txtLilyUrl.Text = util.LilyUrl;
                txtLilyUid.Text = util.LilyUid;
                txtLilyPwd.Text = util.LilyPwd;
                ShowLegacyDatabase();
                _materialFile = util.MaterialFile;
                lblMaterialFile.Text = _materialFile;
                chkAutoMinimize.Checked = util.AutoMinimize == 1;
                // No CheckedChanged handler is attached yet, so setting the stored mode runs no
                // handler code.
                SetLinkMode(util.LinkType);

                // Attached after the stored mode is set, so that check opens no connection dialog.
                radNone.CheckedChanged += new EventHandler(radNone_CheckedChanged);
                radManageWeb.CheckedChanged += new EventHandler(radManageWeb_CheckedChanged);
                radLegacy.CheckedChanged += new EventHandler(radLegacy_CheckedChanged);
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so the form still opens with whatever was
                // loaded before the failure.
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// True when OK applied a new or reloaded label file.
        /// </summary>
        public bool ListUpdated { get; private set; }

        /// <summary>
        /// Checks the radio button that matches linkType; a value other than these three leaves all
        /// three unchecked. It enables the website boxes only for ManageWeb and the legacy label
        /// and button only for LegacyQuoteManage.
        /// </summary>
        private void SetLinkMode(DataSourceLinkType linkType)
        {
            _linkType = linkType;
            radNone.Checked = linkType == DataSourceLinkType.None;
            radManageWeb.Checked = linkType == DataSourceLinkType.ManageWeb;
            radLegacy.Checked = linkType == DataSourceLinkType.LegacyQuoteManage;
            txtLilyUrl.Enabled = txtLilyUid.Enabled = txtLilyPwd.Enabled = linkType == DataSourceLinkType.ManageWeb;
            lblLegacy.Enabled = btnChangeLegacy.Enabled = linkType == DataSourceLinkType.LegacyQuoteManage;
        }

        private void ShowLegacyDatabase()
        {
            if (_clsUtil.LegacyServerName.Length > 0)
            {
                // For example, database Sales on server SQL1 shows "Sales on SQL1"; the text comes
                // from the Utility's stored names.
                lblLegacy.Text = string.Format("{0} on {1}", _clsUtil.LegacyDatabaseName, _clsUtil.LegacyServerName);
            }
            else
            {
                lblLegacy.Text = "None";
            }
        }

        private void radNone_CheckedChanged(object sender, EventArgs e)
        {
            if (radNone.Checked)
            {
                SetLinkMode(DataSourceLinkType.None);
            }
        }

        private void radManageWeb_CheckedChanged(object sender, EventArgs e)
        {
            if (radManageWeb.Checked)
            {
                SetLinkMode(DataSourceLinkType.ManageWeb);
            }
        }

        private void radLegacy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs only when Legacy becomes checked and was not already the mode, so
                // SetLinkMode re-checking an already checked radLegacy does not repeat the
                // attempt.
                if (radLegacy.Checked && _linkType != DataSourceLinkType.LegacyQuoteManage)
                {
                    SqlConnection conn = null;
                    // The || short-circuits, so the connection dialog opens only when the attempt
                    // from stored settings returns false; conn is passed by ref so that attempt
                    // can fill it.
                    if (new Panels.Utility().InitializeDatabaseConnection(ref conn) || (conn = ChooseConnection()) != null)
                    {
                        _legacyConnection = conn;
                        ShowLegacyDatabase();
                        SetLinkMode(DataSourceLinkType.LegacyQuoteManage);
                    }
                    else
                    {
                        MessageBox.Show(this, "No connection to a Legacy Q/M database could be made.", "Legacy Q/M");
                        // Restores the previous mode's radio button and enabled boxes; unchecking
                        // radLegacy re-enters this handler, which then does nothing because
                        // Checked is false.
                        SetLinkMode(_linkType);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private SqlConnection ChooseConnection()
        {
            // Both callers treat a null DatabaseConnection as no connection chosen.
            var frm = new Panels.frmConnection();
            frm.Initialize(this);
            return frm.DatabaseConnection;
        }

        private void btnChangeLegacy_Click(object sender, EventArgs e)
        {
            try
            {
                SqlConnection conn = ChooseConnection();
                if (conn != null)
                {
                    _legacyConnection = conn;
                    ShowLegacyDatabase();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void btnChangeFile_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.DefaultExt = ".dlb";
                dlg.Filter = "GarvoLio Material List Files|*.dlb";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The path is only kept here; OK writes it to the Utility.
                    _materialFile = dlg.FileName;
                    lblMaterialFile.Text = _materialFile;
                }
            }
        }

        private void btnLeaderSettings_Click(object sender, EventArgs e)
        {
            // Opens the parent panel's attribute settings and then runs OK, so this button also
            // applies the settings and closes, unless OK's check fails.
            _parent.OnAttributesClick(EventArgs.Empty);
            btnOK_Click(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Manage website needs a non-blank address after trimming, and a non-empty user
                // name and password. Returning here keeps the form open with the entered values.
                if (_linkType == DataSourceLinkType.ManageWeb &&
                    (txtLilyUrl.Text.Trim().Length == 0 || txtLilyUid.Text.Length == 0 || txtLilyPwd.Text.Length == 0))
                {
                    MessageBox.Show(this, "Please enter the website address, user name and password.", "Manage website");
                    return;
                }

                _clsUtil.LinkType = _linkType;
                _clsUtil.LilyUrl = txtLilyUrl.Text.Trim();
                _clsUtil.LilyUid = txtLilyUid.Text;
                _clsUtil.LilyPwd = txtLilyPwd.Text;
                _clsUtil.AutoMinimize = chkAutoMinimize.Checked ? 1 : 0;
                if (_legacyConnection != null)
                {
                    _clsUtil.LegacyConnection = _legacyConnection;
                }
                // For example, with a.dlb stored and b.dlb chosen, MaterialFile becomes b.dlb and
                // the reload is forced.
                if (_materialFile != _clsUtil.MaterialFile)
                {
                    _clsUtil.MaterialFile = _materialFile;
                    _reload = true;
                }
                if (_reload)
                {
                    // If the reload throws, the catch shows the error, and SaveSettings and
                    // closing are skipped, while the values already assigned above stay changed in
                    // the Utility.
                    _clsUtil.ReloadMaterialData();
                    ListUpdated = true;
                }
                _clsUtil.SaveSettings();
                // Setting DialogResult closes the modal form; OK has no DialogResult of its own,
                // so a failed check leaves the form open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Builds the controls in code. Only Cancel has a DialogResult, and Reload only sets
        /// _reload, so nothing is applied until OK.
        /// </summary>
        private void InitializeComponent()
        {
            var grpSource = new GroupBox { Location = new Point(12, 8), Size = new Size(400, 190), Text = "Estimating data source" };
            radNone = new RadioButton { Location = new Point(12, 20), Size = new Size(200, 20), Text = "None" };
            radManageWeb = new RadioButton { Location = new Point(12, 44), Size = new Size(200, 20), Text = "Manage website" };
            txtLilyUrl = new TextBox { Location = new Point(110, 68), Size = new Size(278, 20) };
            txtLilyUid = new TextBox { Location = new Point(110, 94), Size = new Size(278, 20) };
            txtLilyPwd = new TextBox { Location = new Point(110, 120), Size = new Size(278, 20), PasswordChar = '*' };
            radLegacy = new RadioButton { Location = new Point(12, 148), Size = new Size(92, 20), Text = "Legacy Q/M" };
            lblLegacy = new Label { Location = new Point(110, 151), Size = new Size(196, 18), AutoEllipsis = true };
            btnChangeLegacy = new Button { Location = new Point(313, 146), Size = new Size(75, 23), Text = "Change..." };
            grpSource.Controls.AddRange(new Control[] {
                radNone, radManageWeb,
                new Label { Location = new Point(28, 71), Size = new Size(80, 18), Text = "Address:" }, txtLilyUrl,
                new Label { Location = new Point(28, 97), Size = new Size(80, 18), Text = "User name:" }, txtLilyUid,
                new Label { Location = new Point(28, 123), Size = new Size(80, 18), Text = "Password:" }, txtLilyPwd,
                radLegacy, lblLegacy, btnChangeLegacy });

            var grpFile = new GroupBox { Location = new Point(12, 204), Size = new Size(400, 78), Text = "Design label file" };
            lblMaterialFile = new Label { Location = new Point(12, 20), Size = new Size(376, 18), AutoEllipsis = true };
            btnChangeFile = new Button { Location = new Point(232, 44), Size = new Size(75, 23), Text = "Change..." };
            btnReload = new Button { Location = new Point(313, 44), Size = new Size(75, 23), Text = "Reload" };
            grpFile.Controls.AddRange(new Control[] { lblMaterialFile, btnChangeFile, btnReload });

            chkAutoMinimize = new CheckBox { Location = new Point(24, 290), Size = new Size(250, 20), Text = "Minimize the panel after inserting a label" };
            btnLeaderSettings = new Button { Location = new Point(12, 322), Size = new Size(120, 23), Text = "Leader Settings..." };
            btnOK = new Button { Location = new Point(256, 322), Size = new Size(75, 23), Text = "OK" };
            btnCancel = new Button { Location = new Point(337, 322), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };

            btnChangeLegacy.Click += new EventHandler(btnChangeLegacy_Click);
            btnChangeFile.Click += new EventHandler(btnChangeFile_Click);
            btnReload.Click += delegate { _reload = true; };
            btnLeaderSettings.Click += new EventHandler(btnLeaderSettings_Click);
            btnOK.Click += new EventHandler(btnOK_Click);

            this.Controls.AddRange(new Control[] { grpSource, grpFile, chkAutoMinimize, btnLeaderSettings, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(424, 356);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Design Labeling Settings";
        }
    }
}
