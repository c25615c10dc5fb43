/*
 * Lets the user pick design labels or estimating labels and reports every choice to subscribers
 * through events, several of which carry command text. Design labels come from the material list
 * in the shared clsUtil object and are filtered locally after a 300 ms typing pause. Estimating
 * labels come from an IEstimateLabelDA chosen by clsUtil.LinkType and are searched per tab. The
 * first call to IssueStartupCommands seeds the controls and builds the link-type layout; later
 * calls resend the settings and re-raise the current selection. _loading mutes searches while
 * SetupLinkTypeUI binds the combo boxes, and closing the form only hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;

namespace DesignLabeling
{
    public partial class frmDesignLabel : Form
    {
        /// <summary>
        /// Empty list bound to result list boxes to blank them, for example the lead-item list when
        /// a kit search finds nothing. Nothing ever adds to it, so every box bound to it shows no
        /// rows.
        /// </summary>
        private List<MaterialListItem> _emptyDataSource = new List<MaterialListItem>();
        /// <summary>
        /// Empty LEItem list that replaces _emptyDataSource on the labor, equipment, subcontractor
        /// and misc-item lists. Those lists show LEItem results using the Description and UniqueId
        /// members.
        /// </summary>
        private List<LEItem> _emptyLEDataSource = new List<LEItem>();
        /// <summary>
        /// Shown by each estimating search when the service call fails with a
        /// NetDispatcherFaultException, which the searches treat as a result set too large to
        /// return.
        /// </summary>
        private const string TOO_MANY_RESULTS_ERROR_MESSAGE = 
"Your search request has returned too many results.\r\n\r\nThis can occur when searches are too general.\r\nPlease try a more specific search.";

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern void SetForegroundWindow(IntPtr hwnd);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string classname, string title);
        /// <summary>
        /// Wraps the user32 call so that a missing library or entry point is ignored rather than
        /// thrown. Focus changes are best effort, and nothing in this form depends on them
        /// succeeding.
        /// </summary>
        private static void TrySetForegroundWindow(IntPtr hwnd) { try { SetForegroundWindow(hwnd); } catch (EntryPointNotFoundException) { } catch (DllNotFoundException) { } }
        /// <summary>
        /// Handle brought to the foreground after the label editor and settings dialogs close. It
        /// starts as IntPtr.Zero; minimizing and closing use ParentHWND instead.
        /// </summary>
        IntPtr DSWindow = IntPtr.Zero;
        /// <summary>
        /// Handle of the window that gets focus back when the form minimizes, closes or SetDSFocus
        /// is called. SetDSFocus skips the call while this is still IntPtr.Zero.
        /// </summary>
        public IntPtr ParentHWND = IntPtr.Zero;

        //
        //  Internal variables
        //
        public Utility clsUtil = new Utility(false);
        /// <summary>
        /// Holds the last non-empty search text, trimmed by txtSearch_KeyUp. DoSearch reads the
        /// text box itself rather than this copy.
        /// </summary>
        private string _sText = "";
        /// <summary>
        /// Index last sent in a MEASTYP command. Starting at -1 means the first real selection,
        /// even index 0, always sends one.
        /// </summary>
        private int _iMeasurementType = -1;
        /// <summary>
        /// Read by subscribers through ApplyRounding. btnMeasure_Click sets it to true before
        /// raising ToolSelected, while committing a typed quantity or pressing Insert sets it to
        /// false. A measured quantity can therefore be told apart from a typed one.
        /// </summary>
        private bool _applyRounding = true;


        public frmDesignLabel()
        {
            InitializeComponent();
            // Design-label mode needs the material list at once, and an empty MaterialFile path
            // means none is loaded, so ReloadMaterialData is called here. Its bool result is
            // ignored; VisibleChanged checks the file again when the form appears.
            if (clsUtil.LabelType == LabelType.DesignLabels
                && clsUtil.MaterialFile == string.Empty)
            {
                clsUtil.ReloadMaterialData();
            }
        }

        #region Buttons and List/Grid Selection Events

        /// <summary>
        /// Opens the material manager with a new item already started. The item is named after the
        /// current search text, so a label that the search failed to find can be created straight
        /// away; the placeholder text is used when the box is empty.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                var materialMgr = new frmMaterialManager(clsUtil);
                if (txtSearch.Text.Trim().Length > 0)
                {
                    materialMgr.NewItem(txtSearch.Text.Trim());
                }
                else
                {
                    materialMgr.NewItem("<New Descriptive Label>");
                }
                // The dialog is modal and works on the same clsUtil object. The list is therefore
                // rebuilt from clsUtil.materialData and the filter reapplied only after the dialog
                // closes.
                materialMgr.ShowDialog(this);
                LoadDefaultList();
                DoSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void chkAutomaticRounding_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Stored as 1 or 0 because clsUtil keeps these settings as ints. RoundingOn hands
                // the same value to subscribers.
                clsUtil.AutoRound = ((chkAutomaticRounding.Checked) ? 1 : 0);
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void txtQty_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Space or Return commits the quantity. UpdateQuantity strips spaces first, so the
                // space that triggered the commit does not break parsing: typing "12" then Space
                // sends 12.
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
                {
                    // A typed quantity is taken as entered, so rounding is turned off before
                    // subscribers see the new value.
                    _applyRounding = false;
                    UpdateQuantity();
                    if (clsUtil.AutoMinimize == 1)
                    {
                        Minimize(true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void cboUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // raise settype event based on users selection's
                if (cboUnits.SelectedIndex != -1 & cboUnits.SelectedIndex != _iMeasurementType)
                {
                    // The index is remembered before the command is sent, so a later programmatic
                    // or repeated selection of the same unit sends nothing. Going from Each (0) to
                    // Feet (2) sends "MEASTYP 2 "; picking Feet again does not.
                    _iMeasurementType = cboUnits.SelectedIndex;
                    OnCLICommandSent(string.Format("MEASTYP {0} ", _iMeasurementType));
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Keeps clsUtil.ShowQty and the command sent to subscribers in step. IssueStartupCommands
        /// calls this directly, so the command also goes out when the box already matched the
        /// stored value.
        /// </summary>
        private void chkShowQty_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                string cmdText = "";

                if (chkShowQty.Checked == true)
                {
                    cmdText = " SHOWQTY ON ";
                }
                else
                {
                    cmdText = " SHOWQTY OFF ";
                }

                clsUtil.ShowQty = ((chkShowQty.Checked) ? 1 : 0);

                OnCLICommandSent(cmdText);
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void chkTakeoffLayer_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                string cmdText = "";

                // Picks one of two layer numbers by the checkbox state, passes it through
                // unchanged in two commands, and records the choice in clsUtil.UseTakeoffLayer.
                if (chkTakeoffLayer.Checked == true)
                {
                    cmdText = "55";
                }
                else
                {
                    cmdText = "54";
                }

                clsUtil.UseTakeoffLayer = ((chkTakeoffLayer.Checked) ? 1 : 0);

                // Both texts end with ^r. The select command goes first, then the show command for
                // the same layer number.
                OnCLICommandSent("SELECT LAYER TRANSPARENT ACTIVE " + cmdText + "^r");
                OnCLICommandSent("SHOW LAYER " + cmdText + " ^r");
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void tscboLabelStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Any change of label style goes straight to subscribers as a TextModeChanged
                // event through SendTextModeChanged.
                SendTextModeChanged();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void cboLabelText_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void btnInsert_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Insert raises no item event of its own. It only pushes the typed quantity while
                // quantities are included, then minimizes if clsUtil.AutoMinimize is 1.
                _applyRounding = false;
                if (clsUtil.UseQty == 1)
                {
                    UpdateQuantity();
                }
                if (clsUtil.AutoMinimize == 1)
                {
                    Minimize(true);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void chkIncludeQuantities_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                string cmdText = "";

                // Turning quantities off disables the quantity panel and unchecks the
                // takeoff-layer box. That uncheck raises chkTakeoffLayer_CheckedChanged at once,
                // so its layer commands are sent before USEQTY OFF QTYF 0.
                if (chkIncludeQuantities.Checked == true)
                {
                    cmdText = " USEQTY ON QTYF 1 ";
                    pnlQtyControls.Enabled = true;
                }
                else
                {
                    cmdText = " USEQTY OFF QTYF 0 ";
                    if (chkTakeoffLayer.Checked == true)
                    {
                        chkTakeoffLayer.Checked = false;
                    }
                    pnlQtyControls.Enabled = false;
                }

                // Stored after any takeoff-layer change, so clsUtil.UseQty matches the command
                // about to be sent. btnInsert_Click reads this value to decide whether to push the
                // quantity.
                clsUtil.UseQty = ((chkIncludeQuantities.Checked) ? 1 : 0);

                OnCLICommandSent(cmdText);
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void btnMeasure_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Marks the coming quantity as measured so subscribers may round it, then reports
                // the tool by its index in cboTools (0 to 5, in designer order). When no tool is
                // selected nothing is raised, but _applyRounding is still set.
                _applyRounding = true;
                if (cboTools.SelectedIndex != -1)
                {
                    // Minimizing first hands the focus to ParentHWND before ToolSelected is
                    // raised.
                    if (clsUtil.AutoMinimize == 1)
                    {
                        Minimize(true);
                    }
                    OnToolSelected(new ToolSelectedEventArgs(cboTools.SelectedIndex));
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void frmDesignLabel_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is on, so this handler sees keys typed in any child control. The
                // Escape character raises PanelClose without hiding or closing the form.
                if (e.KeyChar.ToString() == "\u001B")
                {
                    OnPanelClose(new System.EventArgs());
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void frmDesignLabel_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // Raises PanelClose and saves settings, then cancels the close and hides the form
                // instead. This keeps the instance and its controls alive to be shown again. If a
                // step throws before Cancel is set, the form really closes.
                OnPanelClose(new System.EventArgs());
                SaveSettings();
                this.Hide();
                e.Cancel = true;
                TrySetForegroundWindow(ParentHWND);
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Set when the form was hidden because the material file was missing, so the next showing
        /// tries to recover instead of hiding again.
        /// </summary>
        private bool _listNotFound = false;
        private void frmDesignLabel_VisibleChanged(object sender, System.EventArgs e)
        {
            // Runs on every show and hide. Hide calls made inside it raise it again with Visible
            // false, which the outer test ignores.
            if (this.Visible == true)
            {
                // Make sure that the material list updates.
                if (_listNotFound == true)
                {
                    // On the showing after a missing file, the file is checked only when there is
                    // no data source link or design labels are in use. Estimating labels under a
                    // link just reload the list.
                    if (clsUtil.LinkType == DataSourceLinkType.None
                        || clsUtil.LabelType == LabelType.DesignLabels)
                    {
                        if (!System.IO.File.Exists(clsUtil.MaterialFile))
                        {
                            // If reloading still fails, subscribers are told the panel closed, the
                            // form hides and the flag is cleared, so the following showing runs
                            // the normal checks again.
                            if (!clsUtil.ReloadMaterialData())
                            {
                                OnPanelClose(System.EventArgs.Empty);
                                this.Hide();
                                _listNotFound = false;
                            }
                            else
                            {
                                LoadDefaultList();
                            }
                        }
                        else
                        {
                            LoadDefaultList();
                        }
                    }
                    else
                    {
                        LoadDefaultList();
                    }
                }
                else
                {
                    if (clsUtil.LinkType == DataSourceLinkType.None
                        || clsUtil.LabelType == LabelType.DesignLabels)
                    {
                        // A missing material file on a normal showing hides the form straight away
                        // and sets _listNotFound for the recovery path above.
                        if (!System.IO.File.Exists(clsUtil.MaterialFile))
                        {
                            _listNotFound = true;
                            this.Hide();
                        }
                    }

                    // Fills the design-label list when it is still empty but the file now exists.
                    // A list already showing items is left as it is.
                    if (clsUtil.LabelType == LabelType.DesignLabels
                        && System.IO.File.Exists(clsUtil.MaterialFile)
                        && lstDesignLabels.Items.Count == 0)
                    {
                        clsUtil.ReloadMaterialData();
                        LoadDefaultList();
                    }
                }
            }
        }

        private void tsbtnPlantListEditor_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the material manager modally on the shared clsUtil, then rebuilds the list
                // from clsUtil.materialData. The search filter is reapplied only when there is
                // search text, since LoadDefaultList already shows every item otherwise.
                var materialMgr = new frmMaterialManager(clsUtil);
                materialMgr.ShowDialog(this);
                LoadDefaultList();

                // Was match previously made on a previous search. If so, then apply the search filter to the new list
                if (txtSearch.Text.Trim().Length > 0)
                {
                    DoSearch();
                }
                TrySetForegroundWindow(DSWindow);
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void tsbtnSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                var settings = new frmLabelSettings(this, clsUtil);
                var dlgResult = settings.ShowDialog(this);

                // Only an OK result is acted on. The list is reloaded when the dialog reports
                // ListUpdated, and the layout is rebuilt because LinkType is read from clsUtil,
                // which the dialog was given.
                if (dlgResult == DialogResult.OK)
                {
                    if (settings.ListUpdated)
                    {
                        LoadDefaultList();
                    }

                    SetupLinkTypeUI();

                    // SetupLinkTypeUI hides the link panel when there is no link type; this also
                    // disables it so its buttons cannot act.
                    if (clsUtil.LinkType == DataSourceLinkType.None)
                    {
                        pnlLink.Enabled = false;
                    }
                    else
                    {
                        pnlLink.Enabled = true;
                    }

                    TrySetForegroundWindow(DSWindow);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void rdoDesignLabels_CheckChanged(object sender, System.EventArgs e)
        {
            // Both radio handlers run on one switch, one for the box losing its check and one for
            // the box gaining it, so SetupLabelTypeUI runs twice. Only the design side re-runs the
            // text search to refresh its list.
            SetupLabelTypeUI();
            if (rdoDesignLabels.Checked)
            {
                DoSearch();
            }
        }

        private void rdoEstimatingLabels_CheckChanged(object sender, System.EventArgs e)
        {
            SetupLabelTypeUI();
        }
        #endregion Buttons and List/Grid Selection Events



        /// <summary>
        /// Updates the Garbetor Command Line interface with the new values of the quantity.
        /// </summary>
        public void UpdateQuantity()
        {
            try
            {
                // Spaces are removed and written back before parsing. Double.Parse uses the
                // current culture, so "1 250,5" becomes 1250.5 only where the comma is the decimal
                // separator; anything unparsable falls into the catch.
                txtQty.Text = txtQty.Text.Replace(" ", "");
                double d = Double.Parse(txtQty.Text);
                // Zero or negative values are refused with frmMsgBox and never reach QuantitySet.
                // The same box appears for text that will not parse, and in that case the text is
                // not selected afterwards.
                if (d <= 0)
                {
                    var msgBox = new frmMsgBox();
                    msgBox.Show();
                }
                else
                {
                    QuantitySetEventArgs e = new QuantitySetEventArgs(d);
                    OnQuantitySet(e);
                }
                // Selecting the text lets the next typed number replace the old one.
                txtQty.SelectAll();
            }
            catch
            {
                var msgBox = new frmMsgBox();
                msgBox.Show();
            }
        }


        /// <summary>
        /// Saves all the setting information back to disk.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                // Errors go to the shared handler rather than up, so the closing handler goes on
                // to hide the form even if saving fails.
                clsUtil.SaveSettings();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Gets if the automatic rounding setting is on (1) or off (0)
        /// </summary>
        public int RoundingOn
        {
            get
            {
                // Returns the stored 0 or 1 rather than a bool, matching how clsUtil keeps the
                // setting.
                return clsUtil.AutoRound;
            }
        }

        /// <summary>
        /// If Quantity rounding is being applied
        /// </summary>
        public bool ApplyRounding
        {
            get
            {
                return _applyRounding;
            }
        }

        /// <summary>
        /// Gets if quantities should be added to the labels.
        /// </summary>
        public int QuantityOn
        {
            get
            {
                // This is the same 0 or 1 that btnInsert_Click tests before pushing a quantity.
                return clsUtil.UseQty;
            }
        }

        /// <summary>
        /// Gets if quanitities are shown on the labels.
        /// </summary>
        public int ShowQuantity
        {
            get
            {
                return clsUtil.ShowQty;
            }
        }

        /// <summary>
        /// If the forms minimizes when placing a label.
        /// </summary>
        public int AutoMinimizeOn
        {
            get
            {
                // Checked after quantity commits, inserts and tool launches to decide whether to
                // minimize.
                return clsUtil.AutoMinimize;
            }
        }


        private void LoadSettings()
        {
        }

        /// <summary>
        /// False until the first complete IssueStartupCommands run. It selects between the
        /// first-run setup and the replay of the current state.
        /// </summary>
        private bool _started = false;
        /// <summary>
        /// Issues some startup commands to the GarbeTor command line interface.
        /// </summary>
        public bool IssueStartupCommands()
        {
            bool success = true;

            try
            {
                // Setting Checked raises CheckedChanged only when the value changes, so these
                // assignments may or may not send commands. The direct handler calls after this
                // block make sure each command goes out at least once.
                if (!_started)
                {
                    // initial settings
                    chkAutomaticRounding.Checked = ((clsUtil.AutoRound == 1) ? true : false);
                    var chkShowQtyChecked = ((clsUtil.ShowQty == 1) ? true : false);
                    chkShowQty.Checked = chkShowQtyChecked;
                    var chkTakeoffLayerChecked =
                        ((clsUtil.UseTakeoffLayer == 1) ? true : false);
                    chkTakeoffLayer.Checked = chkTakeoffLayerChecked;
                    var chkIncludeQuantitiesChecked = ((clsUtil.UseQty == 1) ? true : false);
                    chkIncludeQuantities.Checked = chkIncludeQuantitiesChecked;
                }

                // make sure that the server gets this info as well
                chkShowQty_CheckedChanged(this, new EventArgs());
                chkTakeoffLayer_CheckedChanged(this, new EventArgs());
                // Runs last. When quantities are off it clears the takeoff-layer box, which sends
                // the layer-off commands after the ones just sent.
                chkIncludeQuantities_CheckedChanged(this, new EventArgs());

                // Start the app on a design label or an estimating label
                if (_started)
                {
                    // Started previously, simulate the settings as they were previously
                    if (clsUtil.LabelType == LabelType.DesignLabels)
                    {
                        // On later calls the place event is raised again for the current mode and
                        // the current selection is re-raised, so subscribers get the state they
                        // had before. Design mode replays lstDesignLabels.
                        OnPlaceDesLabel();  // Place it again
                        lstDesignLabels_SelectedIndexChanged(this, EventArgs.Empty);
                    }
                    else
                    {
                        // Compares SelectedIndex with each page's TabIndex. This works because the
                        // designer gives the pages TabIndex 0 to 5 in the order they are added to
                        // the tab control.
                        if (tabEstimatingLabels.SelectedIndex == tpgKits.TabIndex)
                        {
                            OnPlaceDesLabel();
                            // A selected lead item takes priority over its kit, matching the
                            // kit-and-material link that lstEstKitLeadItems_SelectedIndexChanged
                            // builds.
                            if (lstEstKitLeadItems.SelectedIndex > -1)
                            {
                                lstEstKitLeadItems_SelectedIndexChanged(this, EventArgs.Empty);
                            }
                            else
                            {
                                lstEstKitKits_SelectedIndexChanged(this, EventArgs.Empty);
                            }
                        }
                        else if (tabEstimatingLabels.SelectedIndex == tpgMaterials.TabIndex)
                        {
                            OnPlaceDesLabel();
                            if (lstEstMaterialKits.SelectedIndex > -1)
                            {
                                lstEstMaterialKits_SelectedIndexChanged(this, EventArgs.Empty);
                            }
                            else
                            {
                                lstEstMaterialMaterials_SelectedIndexChanged(this, EventArgs.Empty);
                            }
                        }
                        else if (tabEstimatingLabels.SelectedIndex == tpgLabor.TabIndex)
                        {
                            // The labor, equipment, subcontractor and misc pages use the LE pair
                            // of events. The handler is given the page's list as sender because it
                            // works out from the sender which list to read.
                            OnPlaceLELabel();
                            // Just select the first item again
                            lstEstLEResults_SelectedIndexChanged(lstEstLaborResults, EventArgs.Empty);
                        }
                        else if (tabEstimatingLabels.SelectedIndex == tpgEquipment.TabIndex)
                        {
                            OnPlaceLELabel();
                            // Just select the first item again
                            lstEstLEResults_SelectedIndexChanged(lstEstEquipmentResults, EventArgs.Empty);
                        }
                        else if (tabEstimatingLabels.SelectedIndex == tpgSubs.TabIndex)
                        {
                            OnPlaceLELabel();
                            // Just select the first item again
                            lstEstLEResults_SelectedIndexChanged(lstEstSubsResults, EventArgs.Empty);
                        }
                        else if (tabEstimatingLabels.SelectedIndex == tpgMiscItems.TabIndex)
                        {
                            OnPlaceLELabel();
                            // Just select the first item again
                            lstEstLEResults_SelectedIndexChanged(lstEstMiscItemResults, EventArgs.Empty);
                        }
                    }
                    // Returns before the first-run defaults so the combo boxes keep the user's
                    // current choices.
                    return true;
                }

                // Set the initial values of the combo boxes
                tscboLabelStyle.SelectedIndex = 0;
                // On first run, setting cboUnits to index 0 sends MEASTYP 0, because
                // _iMeasurementType starts at -1. Setting tscboLabelStyle to index 0 sends
                // TextModeChanged with false.
                cboUnits.SelectedIndex = 0;
                cboTools.SelectedIndex = 0;
                // Preselect the first item in the label list for whatever its worth
                if (lstDesignLabels.Items.Count > 0)
                {
                    // Selecting index 0 may already raise SelectedIndexChanged. The direct call
                    // makes sure the first label is rendered and announced even when it was
                    // already selected.
                    lstDesignLabels.SelectedIndex = 0;
                    lstDesignLabels_SelectedIndexChanged(this, new EventArgs());
                }
                // Is designator prompting for a plant list or not?
                if (clsUtil.LinkType == DataSourceLinkType.None)
                {
                    pnlLink.Enabled = false;
                }
                else
                {
                    pnlLink.Enabled = true;
                }
                // Are design labels or estimating labels to be positioned.
                if (clsUtil.LabelType == LabelType.EstimatingLabels)
                {
                    // Checking a radio button raises both radio handlers, which apply the
                    // label-type layout. SetupLinkTypeUI then rebuilds the layout for the link
                    // type and calls SetupLabelTypeUI again.
                    rdoEstimatingLabels.Checked = true;
                }
                else
                {
                    rdoDesignLabels.Checked = true;
                }

                // False only when the legacy database connection cannot be opened. _started is
                // still set, so the next call takes the replay path.
                success = SetupLinkTypeUI();

                _started = true;
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

            return success;
        }

        /// <summary>
        /// Minimizes the form.
        /// </summary>
        /// <param name="SetDSFocus">Also restore garbetor to the foreground after the minimizing.</param>
        public void Minimize(bool SetDSFocus)
        {
            try
            {
                // When SetDSFocus is true, the ParentHWND window is also brought to the foreground
                // through the guarded user32 wrapper.
                this.WindowState = FormWindowState.Minimized;
                if (SetDSFocus)
                {
                    TrySetForegroundWindow(ParentHWND);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Restores the form from being minimized.
        /// </summary>
        public void Restore()
        {
            try
            {
                // Only the window state changes; focus is not moved, unlike Minimize.
                this.WindowState = FormWindowState.Normal;
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Sets focus to the GarbeTor application.
        /// </summary>
        public void SetDSFocus()
        {
            try
            {
                // Does nothing until a ParentHWND has been assigned.
                if (ParentHWND != IntPtr.Zero)
                {
                    TrySetForegroundWindow(ParentHWND);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Sets the items to the drawing measurement system.
        /// </summary>
        public void SetMeasurementUnits(int Type)
        {
            // set the type of moeasurement
            try
            {
                // Only the texts of items 1 and 2 change, so a selected index keeps its meaning: 1
                // is always area and 2 always length. Any Type other than 0 switches to metric
                // names and sets clsUtil.DrawingUnits to 1; Type 0 leaves DrawingUnits as it was.
                if (Type == 0)
                {
                    // feet/sq feet
                    cboUnits.Items[2] = "Feet";
                    cboUnits.Items[1] = "Sq. Ft.";
                }
                else
                {
                    clsUtil.DrawingUnits = 1;
                    cboUnits.Items[2] = "Meters";
                    cboUnits.Items[1] = "Sq. M.";
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Sets the select box items to measurement type.
        /// </summary>
        public void SetMeasurementType(int Type, bool bAdvise)
        {
            // set the type of moeasurement
            MTypeSetEventArgs e;
            try
            {
                // Types 0, 1 and 2 select the matching cboUnits index. Through
                // cboUnits_SelectedIndexChanged this sends a MEASTYP command if the index differs
                // from the last one sent. Other values change nothing in the list.
                switch (Type)
                {
                    case 0:
                        // each
                        cboUnits.SelectedIndex = 0;
                        break;
                    case 2:
                        // feet
                        cboUnits.SelectedIndex = 2;
                        break;
                    case 1:
                        // sq feet
                        cboUnits.SelectedIndex = 1;
                        break;
                }
                // With bAdvise set, the type is also reported through MTypeSet, whatever its
                // value, including values the switch ignored.
                if (bAdvise)
                {
                    e = new MTypeSetEventArgs(Type);
                    OnMTypeSet(e);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        #region Event Raise Procs
        /// <summary>
        /// Each On* raiser in this group checks for subscribers and passes any exception a
        /// subscriber throws to the shared error handler. A failing subscriber therefore does not
        /// abort the UI handler that raised the event.
        /// </summary>
        protected virtual void OnMTypeSet(MTypeSetEventArgs e)
        {
            try
            {
                if (MTypeSet != null)
                {
                    MTypeSet(this, e);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        protected virtual void OnToolSelected(ToolSelectedEventArgs e)
        {
            try
            {
                if (ToolSelected != null)
                {
                    ToolSelected(this, e);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// PanelClose is raised by Escape, by closing the form, and when the material list cannot
        /// be loaded as the form is shown.
        /// </summary>
        protected virtual void OnPanelClose(EventArgs e)
        {
            try
            {
                if (PanelClose != null)
                {
                    PanelClose(this, e);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        protected virtual void OnItemSelected(MaterialListItem e)
        {
            try
            {
                if (ItemSelected != null)
                {
                    ItemSelected(this, e);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        protected virtual void OnTextModeChange(TextModeChangedEventArgs e)
        {
            try
            {
                if (TextModeChanged != null)
                {
                    TextModeChanged(this, e);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// The command text goes out unchanged; the callers build in their own leading and trailing
        /// spaces and markers.
        /// </summary>
        protected virtual void OnCLICommandSent(string CommandText)
        {
            try
            {
                if (IssueCLICommand != null)
                {
                    IssueCLICommand(this, CommandText);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        protected virtual void OnQuantitySet(QuantitySetEventArgs e)
        {
            try
            {
                if (QuantitySet != null)
                {
                    QuantitySet(this, e);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        public virtual void OnAttributesClick(System.EventArgs e)
        {
            try
            {
                if (AttributesClick != null)
                {
                    AttributesClick(this, e);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        public virtual void OnLEItemSelected(LEItem item)
        {
            // Copies the event to a local before the null test, so an unsubscribe between the test
            // and the call cannot leave it null. Unlike the raisers above, this one lets
            // exceptions from subscribers reach the caller.
            ItemSelected2Delegate eveItemSelected2 = ItemSelected2;
            if (eveItemSelected2 != null)
            {
                eveItemSelected2(item.UniqueId, item.Type, item.Description, item.Units, item.Quantity);
            }
        }
        public virtual void OnPlaceLELabel()
        {
            // The text mode is resent only when someone handles PlaceLELabel, so a new placement
            // starts with the current label style.
            PlaceLELabel evePlaceLELabel = PlaceLELabel;
            if (evePlaceLELabel != null)
            {
                evePlaceLELabel();
                SendTextModeChanged();
            }
        }
        public virtual void OnPlaceDesLabel()
        {
            PanelLoadDelegate evePlaceDesLabel = PlaceDesLabel;
            if (evePlaceDesLabel != null)
            {
                evePlaceDesLabel();
                SendTextModeChanged();
            }
        }

        public void SendTextModeChanged()
        {
            // Index 0 is the style with leaders and sends false. Index 1 and the unselected -1
            // both send true.
            if (tscboLabelStyle.SelectedIndex == 0)
            {
                OnTextModeChange(new TextModeChangedEventArgs(false));
            }
            else
            {
                OnTextModeChange(new TextModeChangedEventArgs(true));
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Carries MaterialListItem selections for design labels and for kit and material results.
        /// The raising handler sets LinkType on the item to say which parts apply.
        /// </summary>
        public event ItemSelectedEventHandler ItemSelected;

        public event LEItemObjSelected OtherItemSelected;

        public event AttributesClickEventHandler AttributesClick;

        public event PanelLoadEventHandler PanelLoad;

        public event AutoCountClickEventHandler AutoCountClick;

        public event TextModeChangedEventHandler TextModeChanged;

        public event KeyModeChangedEventHandler KeyModeChanged;

        public event KeyCodeChangedEventHandler KeyCodeChanged;

        public event QuantitySetEventHandler QuantitySet;

        public event MTypeSetEventHandler MTypeSet;

        public event ToolSelectedEventHandler ToolSelected;

        public event PanelCloseEventHandler PanelClose;

        public event IssueCLICommandEventHandler IssueCLICommand;

        /// <summary>
        /// Carries the fields of an LEItem one by one for labor, equipment, subcontractor and misc
        /// results.
        /// </summary>
        public event ItemSelected2Delegate ItemSelected2;

        public event PlaceLELabel PlaceLELabel;

        /// <summary>
        /// Raised by OnPlaceDesLabel for design labels and when the kit or material pages become
        /// current. The other estimating pages raise PlaceLELabel instead.
        /// </summary>
        public event PanelLoadDelegate PlaceDesLabel;
        #endregion

        /// <summary>
        /// Items currently bound to lstDesignLabels. The LINQ queries keep the same object
        /// references held in clsUtil.materialData.Items, so editing a selected item edits
        /// clsUtil's material data itself.
        /// </summary>
        private List<MaterialListItem> _currentItems;

        /// <summary>
        /// True while SetupLinkTypeUI binds the search combo boxes and clears the lists. Each
        /// estimating search returns at once while it is set, so SelectedIndexChanged events raised
        /// by binding do not reach the data source.
        /// </summary>
        private bool _loading;

        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab and Return are ignored so moving focus or confirming does not restart the
                // search. Any other key, including the arrow keys, restarts the delay.
                if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Return)
                {
                    if (txtSearch.Text.Trim().Length > 0)
                    {
                        _sText = txtSearch.Text.Trim();
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        // Restarting resets the 300 ms countdown: typing "o", "a", "k" with short
                        // gaps runs one search 300 ms after the last key. The Tick handler is
                        // attached only when the timer is idle and detached in timer_Tick, so only
                        // one subscription exists at a time.
                        if (timer.Enabled)
                        {
                            timer.Stop();
                            timer.Start();
                        }
                        else
                        {
                            timer.Interval = 300;
                            timer.Tick += timer_Tick;
                            timer.Start();
                        }
                    }
                    else
                    {
                        // An emptied box skips the delay and shows the whole list at once.
                        LoadDefaultList();
                        txtSearch.Focus();
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // The cursor is reset as soon as the key is handled, so the wait cursor set above
                // shows only until this handler returns; timer_Tick sets its own wait cursor
                // around the search.
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
        }

        /// <summary>
        /// A WinForms Timer ticks on the UI thread, so timer_Tick can touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        private void timer_Tick(Object sender, EventArgs e)
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Stop the timer and unhook it
                timer.Stop();
                // Stopping and unhooking before searching makes each burst of typing produce one
                // search. The next key press re-arms the timer.
                timer.Tick -= timer_Tick;

                // Begin the search with a user delay
                try
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    // DoSearch reads the text box at tick time, so keys typed during the delay are
                    // included.
                    DoSearch();
                    txtSearch.Focus();
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
        }

        private static Func<MaterialListItem, bool> WhereFunction(string searchFor)
        {
            // The culture is captured when the filter is built, and both sides are lowercased with
            // it, so the match ignores case: "oak" matches "Red Oak". Items with null Text never
            // match.
            var cc = System.Threading.Thread.CurrentThread.CurrentCulture;
            return item => {
                if (item.Text != null)
                    if (item.Text.ToLower(cc).Contains(searchFor.ToLower(cc)))
                        return true;
                return false;
            };
        }

        private void DoSearch()
        {
            try
            {
                // Without material data, the data is reloaded first. If that fails, the form calls
                // Close, which FormClosing turns into hiding after raising PanelClose.
                if (clsUtil.materialData == null)
                {
                    if (!clsUtil.ReloadMaterialData())
                    {
                        this.Close();
                        return;
                    }
                }

                // Filtered, then sorted by Text with the default string comparer, then copied into
                // a list so the bound data does not re-run the query.
                var items = clsUtil.materialData.Items
                    .Where(WhereFunction(txtSearch.Text.Trim()))
                    .OrderBy(p => p.Text)
                    .ToList();              //Materialize Query
                _currentItems = items;
                RefreshList();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void LoadDefaultList()
        {
            try
            {
                // Leaves the current list untouched when no material data is loaded, unlike
                // DoSearch, which tries to reload.
                if (clsUtil.materialData == null)
                {
                    return;
                }

                List<MaterialListItem> items = null;
                // Every item is kept, including those with null Text that the search filter would
                // drop.
                items = (from it in clsUtil.materialData.Items
                         select it).OrderBy(it => it.Text).ToList();

                _currentItems = items;

                RefreshList();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void RefreshList()
        {
            try
            {
                // The data source is replaced and its CurrencyManager refreshed so the list box
                // re-reads the items. Any selection change this causes runs
                // lstDesignLabels_SelectedIndexChanged.
                lstDesignLabels.DataSource = _currentItems;
                lstDesignLabels.DisplayMember = "Text";
                ((CurrencyManager)lstDesignLabels.BindingContext[_currentItems]).Refresh();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        public void SelectFirstItem(ListBox list)
        {
            if (list.Items.Count > 0)
            {
                // Clearing to -1 first forces SelectedIndexChanged to fire for index 0 even when
                // the first item was already selected, so the selection is announced again.
                list.SelectedIndex = -1;
                list.SelectedIndex = 0;
            }
        }

        private void lstDesignLabels_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (lstDesignLabels.SelectedItem != null)
                {
                    RenderLinkDetails((MaterialListItem)(lstDesignLabels.SelectedItem));
                    btnInsert.Enabled = true;
                    // A new selection resets the quantity to 1 and sets cboUnits from the item's
                    // MeasurementType. That sends MEASTYP when the type differs from the last one
                    // sent.
                    txtQty.Text = "1";
                    cboUnits.SelectedIndex = ((MaterialListItem)lstDesignLabels.SelectedItem).MeasurementType;
                    // ItemSelected is raised last, so the units command goes out before the item
                    // is announced.
                    OnItemSelected((MaterialListItem)lstDesignLabels.SelectedItem);
                }
                else
                {
                    // With nothing selected, the link text is blanked and Insert is disabled until
                    // a label is picked.
                    lblLink.Text = "";
                    btnInsert.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lnkClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                txtSearch.Text = "";
                LoadDefaultList();
                txtSearch.Focus();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void RenderLinkDetails(MaterialListItem item)
        {
            try
            {
                // LinkType values 0 to 4 each produce a text: 3 names the material before the kit,
                // and 4 names the kit before the material. Any other value leaves lblLink showing
                // what it had.
                switch (item.LinkType)
                {
                    case 0:
                        lblLink.Text = "No Link";
                        break;
                    case 1:
                        lblLink.Text = "Material: " + item.LinkName;
                        break;
                    case 2:
                        lblLink.Text = "Kit: " + item.KitName;
                        break;
                    case 3:
                        lblLink.Text = "Material: " + item.LinkName + " Kit: " + item.KitName;
                        break;
                    case 4:
                        lblLink.Text = "Kit: " + item.KitName + " Material: " + item.LinkName;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void btnChangeLink_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lstDesignLabels.SelectedItem != null)
                {
                    var selected = (MaterialListItem)(lstDesignLabels.SelectedItem);
                    var linkMaker = new frmLink(clsUtil);
                    // frmLink is modal. A LinkType of -1 afterwards leaves the item untouched; any
                    // other value copies the chosen material and kit onto the selected item.
                    linkMaker.ShowDialog();

                    if (linkMaker.LinkType != -1)
                    {
                        selected.LinkType = linkMaker.LinkType;
                        selected.LinkId = linkMaker.MaterialIdentifier;
                        selected.LinkName = linkMaker.MaterialName;
                        selected.KitId = linkMaker.KitIdentifier;
                        selected.KitName = linkMaker.KitName;
                        // Records which data source the link came from, using the current
                        // clsUtil.LinkType cast to int.
                        selected.LinkSrc = ((int)clsUtil.LinkType);
                        RenderLinkDetails(selected);
                        // The item is one of clsUtil's own material objects, so SaveMaterialFile
                        // is called with the new link already in place.
                        clsUtil.SaveMaterialFile();
                    }

                    // Re-running the selection handler re-renders the link text and re-raises
                    // ItemSelected with the updated item, whether or not the link changed.
                    lstDesignLabels_SelectedIndexChanged(this, new EventArgs());
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void btnClearLink_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lstDesignLabels.SelectedItem != null)
                {
                    var selected = (MaterialListItem)(lstDesignLabels.SelectedItem);
                    if (selected != null)
                    {
                        // All link fields are blanked and the item saved only after a Yes answer.
                        // No leaves both the item and the file unchanged.
                        if (MessageBox.Show(
                            "Are you sure you wish to clear the linking information from this item?",
                            "Clear Link",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            selected.LinkType = (int)Utility.LinkTypeEnum.None;
                            selected.LinkId = "";
                            selected.LinkName = "";
                            selected.KitId = "";
                            selected.KitName = "";
                            // LinkSrc goes back to the None data source value, so the item no
                            // longer names any estimating source.
                            selected.LinkSrc = (int)DataSourceLinkType.None;
                            RenderLinkDetails(selected);
                            clsUtil.SaveMaterialFile();
                            lstDesignLabels_SelectedIndexChanged(this, new EventArgs());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }
        #region Estimating Labels

        protected void DoEstimateLabelKitSearch()
        {
            // Returns without searching while _loading is set, before any status is shown.
            if (_loading)
            {
                return;
            }

            SetStatus("Searching kits...");
            try
            {
                // A missing selection searches with code 0. int.TryParse also leaves 0 when the
                // selected value does not parse.
                int categoryCode = 0;
                if (cboEstKitCategory.SelectedValue != null)
                {
                    int.TryParse(cboEstKitCategory.SelectedValue.ToString(), out categoryCode);
                }
                int divisionCode = 0;
                if (cboEstKitDivision.SelectedValue != null)
                {
                    int.TryParse(cboEstKitDivision.SelectedValue.ToString(), out divisionCode);
                }

                // The data access object is chosen from clsUtil.LinkType on each call, so a
                // changed link type takes effect on the next search.
                var da = GetEstimateLabelDataAccess();
                var results = da.SearchKits(txtEstKitSearch.Text, divisionCode, categoryCode);

                lstEstKitKits.DisplayMember = "Text";
                lstEstKitKits.ValueMember = "KitId";
                lstEstKitKits.DataSource = results;
                // The kit list's SelectedIndexChanged handler announces the first kit and loads
                // its lead items. With no kits, the lead-item list is blanked directly.
                if (results.Count > 0)
                {
                    lstEstKitKits.SelectedIndex = 0;
                }
                else
                {
                    lstEstKitLeadItems.DataSource = _emptyDataSource;
                }
            }
            catch (CommunicationException ex)
            {
                // NetDispatcherFaultException is matched by its exact type name and treated as an
                // oversized result. Any other communication failure is rethrown to the calling
                // handler, which passes it to the shared error handler.
                if (ex.GetType().ToString() == "System.ServiceModel.Dispatcher.NetDispatcherFaultException")
                {
                    System.Windows.Forms.MessageBox.Show(this, TOO_MANY_RESULTS_ERROR_MESSAGE, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EndStatus();
            }
        }

        protected void DoEstimateLabelMaterialSearch()
        {
            if (_loading)
            {
                return;
            }

            try
            {
                var materialLabel = Language.Material(clsUtil.LinkType);
                SetStatus("Searching {0}...", materialLabel);

                // These codes default to -1 when nothing is selected, unlike the kit, labor and
                // other searches, which use 0. A selected value that fails to parse still becomes
                // 0 through int.TryParse.
                int categoryCode = -1;
                if (cboEstMaterialCategory.SelectedValue != null)
                {
                    int.TryParse(cboEstMaterialCategory.SelectedValue.ToString(), out categoryCode);
                }
                int supplierCode = -1;
                if (cboEstMaterialSupplier.SelectedValue != null)
                {
                    int.TryParse(cboEstMaterialSupplier.SelectedValue.ToString(), out supplierCode);
                }
                int attributesCode = -1;
                if (cboEstMaterialAttributes.SelectedValue != null)
                {
                    int.TryParse(cboEstMaterialAttributes.SelectedValue.ToString(), out attributesCode);
                }

                var da = GetEstimateLabelDataAccess();
                // The favorites flag and attribute code are always passed, even when the attribute
                // combo is hidden for ManageWeb.
                var results = da.SearchMaterials(
                    txtEstMaterialSearch.Text, categoryCode, supplierCode,
                    chkEstMaterialFavorites.Checked, attributesCode);

                lstEstMaterialMaterials.DisplayMember = "Text";
                lstEstMaterialMaterials.ValueMember = "LinkId";
                lstEstMaterialMaterials.DataSource = results;
                if (results.Count > 0)
                {
                    // Selecting the first material loads the kits that contain it. With no
                    // results, the kit list is blanked instead.
                    lstEstMaterialMaterials.SelectedIndex = 0;
                }
                else
                {
                    lstEstMaterialKits.DataSource = _emptyDataSource;
                }
            }
            catch (CommunicationException ex)
            {
                if (ex.GetType().ToString() == "System.ServiceModel.Dispatcher.NetDispatcherFaultException")
                {
                    System.Windows.Forms.MessageBox.Show(this, TOO_MANY_RESULTS_ERROR_MESSAGE, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EndStatus();
            }
        }

        protected void DoEstimateLabelKitMaterialSearch()
        {
            if (_loading)
            {
                return;
            }

            try
            {
                var materialLabel = Language.LeadItem(clsUtil.LinkType);
                SetStatus("Searching for {0}s...", materialLabel);

                // Lead items always belong to the kit selected now; with no kit selected, the lead
                // list is emptied.
                MaterialListItem kit = lstEstKitKits.SelectedItem as MaterialListItem;
                if (kit == null)
                {
                    lstEstKitLeadItems.DataSource = _emptyDataSource;
                }
                else
                {
                    var da = GetEstimateLabelDataAccess();
                    var results = da.SearchForMaterialsInKit(kit.KitId);

                    lstEstKitLeadItems.DisplayMember = "Text";
                    lstEstKitLeadItems.ValueMember = "LinkId";
                    lstEstKitLeadItems.DataSource = results;
                    // LegacyQuoteManage preselects the first lead item, making a kit-and-material
                    // link the default. ManageWeb leaves the lead item unselected, matching the
                    // "(optional)" wording SetupLinkTypeUI gives its label.
                    if (results.Count > 0 && clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage)
                    {
                        lstEstKitLeadItems.SelectedIndex = 0;
                    }
                    else
                    {
                        lstEstKitLeadItems.SelectedIndex = -1;
                    }
                }
            }
            catch (CommunicationException ex)
            {
                if (ex.GetType().ToString() == "System.ServiceModel.Dispatcher.NetDispatcherFaultException")
                {
                    System.Windows.Forms.MessageBox.Show(this, TOO_MANY_RESULTS_ERROR_MESSAGE, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EndStatus();
            }
        }

        protected void DoEstimateLabelMaterialKitSearch()
        {
            if (_loading)
            {
                return;
            }

            try
            {
                SetStatus("Searching for kits...");

                MaterialListItem material = lstEstMaterialMaterials.SelectedItem as MaterialListItem;
                if (material == null)
                {
                    lstEstMaterialKits.DataSource = _emptyDataSource;
                }
                else
                {
                    var da = GetEstimateLabelDataAccess();
                    var results = da.SearchForKitsForMaterial(material.LinkId);

                    lstEstMaterialKits.DisplayMember = "Text";
                    lstEstMaterialKits.ValueMember = "KitId";
                    lstEstMaterialKits.DataSource = results;
                    // Kits for a material start unselected, so the material alone is the default
                    // link until a kit is picked.
                    lstEstMaterialKits.SelectedIndex = -1;
                }
            }
            catch (CommunicationException ex)
            {
                if (ex.GetType().ToString() == "System.ServiceModel.Dispatcher.NetDispatcherFaultException")
                {
                    System.Windows.Forms.MessageBox.Show(this, TOO_MANY_RESULTS_ERROR_MESSAGE, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EndStatus();
            }
        }

        private IEstimateLabelDA GetEstimateLabelDataAccess()
        {
            // A new data access object is made on each call. LegacyQuoteManage and ManageWeb each
            // have their own class, and any other link type returns null.
            if (clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage)
            {
                return new LegacyQuoteManageEstimateLabelDA();
            }
            else if (clsUtil.LinkType == DataSourceLinkType.ManageWeb)
            {
                return new ManageWebEstimateLabelDA();
            }
            else
            {
                return null;
            }
        }

        private void lnkEstMaterialSearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Each reset raises its control's change handler, which runs a material search
                // with the values set so far. The text box is cleared after those searches.
                cboEstMaterialCategory.SelectedIndex = 0;
                cboEstMaterialSupplier.SelectedIndex = 0;
                chkEstMaterialFavorites.Checked = false;
                txtEstMaterialSearch.Text = string.Empty;
                txtEstMaterialSearch.Focus();
                if (cboEstMaterialAttributes.Items.Count > 0)
                {
                    cboEstMaterialAttributes.SelectedIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lnkEstKitClearSearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The count checks avoid setting SelectedIndex 0 on an unbound combo box. Each
                // reset raises a kit search, and the text is cleared after them.
                if (cboEstKitCategory.Items.Count > 0)
                {
                    cboEstKitCategory.SelectedIndex = 0;
                }
                if (cboEstKitDivision.Items.Count > 0)
                {
                    cboEstKitDivision.SelectedIndex = 0;
                }
                txtEstKitSearch.Text = string.Empty;
                txtEstKitSearch.Focus();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void btnEstKitsSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelKitSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void btnEstMaterialSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelMaterialSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstKitCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Any change of category or division searches immediately. During the binding in
                // SetupLinkTypeUI, _loading stops these calls from reaching the data source.
                DoEstimateLabelKitSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstKitDivision_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelKitSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstMaterialCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelMaterialSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstMaterialSupplier_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelMaterialSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstMaterialsAttributes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelMaterialSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void chkEstMaterialFavorites_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelMaterialSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lstEstKitKits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                MaterialListItem selected = lstEstKitKits.SelectedItem as MaterialListItem;
                if (selected != null)
                {
                    // The kit's LinkType comes from the lead-item list as it stands before the
                    // lead items are reloaded below: Kit when no lead item is selected,
                    // KitAndMaterial otherwise.
                    if (lstEstKitLeadItems.SelectedIndex == -1)
                    {
                        selected.LinkType = (int)Utility.LinkTypeEnum.Kit;
                    }
                    else
                    {
                        selected.LinkType = (int)Utility.LinkTypeEnum.KitAndMaterial;
                    }
                    OnItemSelected(selected);
                }

                // The lead items are reloaded after the kit is announced. For LegacyQuoteManage
                // the reload selects the first lead item, which is then announced as a
                // kit-and-material link.
                DoEstimateLabelKitMaterialSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lstEstMaterialMaterials_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                MaterialListItem selected = lstEstMaterialMaterials.SelectedItem as MaterialListItem;
                if (selected != null)
                {
                    // DoEstimateLabelMaterialKitSearch reloads the kits first and leaves them
                    // unselected, so the test below normally gives Material.
                    DoEstimateLabelMaterialKitSearch();
                    
                    if (lstEstMaterialKits.SelectedIndex == -1)
                    {
                        selected.LinkType = (int)Utility.LinkTypeEnum.Material;
                    }
                    else
                    {
                        selected.LinkType = (int)Utility.LinkTypeEnum.MaterialAndKit;
                    }
                    OnItemSelected(selected);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lstEstKitLeadItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            MaterialListItem leadItem = lstEstKitLeadItems.SelectedItem as MaterialListItem;
            MaterialListItem kit = lstEstKitKits.SelectedItem as MaterialListItem;
            // The lead item takes the selected kit's KitId and its own Text as LinkName, so one
            // item carries both halves of a KitAndMaterial link. Without a kit it is a plain
            // Material link.
            if (leadItem != null && kit != null)
            {
                leadItem.KitId = kit.KitId;
            }
            if (leadItem != null)
            {
                if (kit != null)
                {
                    leadItem.LinkName = leadItem.Text;
                    leadItem.LinkType = (int)Utility.LinkTypeEnum.KitAndMaterial;
                }
                else
                {
                    leadItem.LinkName = leadItem.Text;
                    leadItem.LinkType = (int)Utility.LinkTypeEnum.Material;
                }
            }
            // A selected lead item wins. Only when none is selected is the kit announced, as a Kit
            // link; this also covers the lead list being emptied.
            if (leadItem != null)
            {
                OnItemSelected(leadItem);
                return;
            }
            if (kit != null)
            {
                kit.LinkType = (int)Utility.LinkTypeEnum.Kit;
                OnItemSelected(kit);
            }
        }

        private void lstEstMaterialKits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            MaterialListItem kit = lstEstMaterialKits.SelectedItem as MaterialListItem;
            MaterialListItem material = lstEstMaterialMaterials.SelectedItem as MaterialListItem;
            // Mirrors the lead-item handler: the kit takes the material's LinkId so it can stand
            // for a MaterialAndKit link. The material is announced alone only when no kit is
            // selected.
            if (kit != null && material != null)
            {
                kit.LinkId = material.LinkId;
            }
            if (kit != null)
            {
                if (material != null)
                {
                    kit.LinkType = (int)Utility.LinkTypeEnum.MaterialAndKit;
                }
                else
                {
                    kit.LinkType = (int)Utility.LinkTypeEnum.Kit;
                }
            }
            if (kit != null)
            {
                OnItemSelected(kit);
                return;
            }
            if (material != null)
            {
                material.LinkType = (int)Utility.LinkTypeEnum.Material;
                OnItemSelected(material);
            }
        }

        private void lnkEstMaterialDeselectKit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Clearing the kit selection may already raise
                // lstEstMaterialKits_SelectedIndexChanged, which announces the material. The
                // explicit call below announces it again as a Material link either way.
                lstEstMaterialKits.SelectedIndex = -1;
                MaterialListItem selected = lstEstMaterialMaterials.SelectedItem as MaterialListItem;
                if (selected != null)
                {
                    selected.LinkType = (int)Utility.LinkTypeEnum.Material;
                    OnItemSelected(selected);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lnkEstKitDeselectLeadItem_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Same pattern for kits: clearing the lead item lets its handler announce the kit,
                // and the kit is announced again here as a Kit link.
                lstEstKitLeadItems.SelectedIndex = -1;
                MaterialListItem selected = lstEstKitKits.SelectedItem as MaterialListItem;
                if (selected != null)
                {
                    selected.LinkType = (int)Utility.LinkTypeEnum.Kit;
                    OnItemSelected(selected);
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void txtEstMaterialSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // The estimating text boxes search only on Return, unlike the design-label box,
                // which searches after a typing pause.
                if (e.KeyCode == Keys.Return)
                {
                    DoEstimateLabelMaterialSearch();
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void txtEstKitSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    DoEstimateLabelKitSearch();
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstLaborDivision_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelLaborSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void txtEstLaborSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    DoEstimateLabelLaborSearch();
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void btnEstLaborSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelLaborSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lnkEstLaborClearSearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Resetting the division raises a labor search. The text is cleared afterwards,
                // and no search runs for the cleared text.
                if (cboEstLaborDivision.Items.Count > 0)
                {
                    cboEstLaborDivision.SelectedIndex = 0;
                }

                txtEstLaborSearch.Text = string.Empty;
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lstEstLEResults_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Shared by the labor, equipment, subcontractor and misc lists; the sender says which
            // list to read.
            ListBox list = sender as ListBox;
            if (list != null)
            {
                OnLEListSelection(list);
            }
        }
        public void OnLEListSelection(ListBox list)
        {
            LEItem selected = list.SelectedItem as LEItem;
            if (selected != null)
            {
                // The item's units go to lblUnits, which SetupMeasuringTools shows in place of
                // cboUnits on these pages. The item is then reported through ItemSelected2.
                lblUnits.Text = selected.Units;
                OnLEItemSelected(selected);
            }
        }

        private void DoEstimateLabelLaborSearch()
        {
            if (_loading)
            {
                return;
            }

            try
            {
                SetStatus("Seaching for Labor items...");

                int divisionCode = 0;
                if (cboEstLaborDivision.SelectedValue != null)
                {
                    int.TryParse(cboEstLaborDivision.SelectedValue.ToString(), out divisionCode);
                }

                var da = GetEstimateLabelDataAccess();
                // Unlike the kit and material searches, nothing is preselected here. The user
                // picks an item, or a tab change calls SelectFirstItem.
                var results = da.SearchLabor(txtEstLaborSearch.Text, divisionCode);

                lstEstLaborResults.DisplayMember = "Description";
                lstEstLaborResults.ValueMember = "UniqueId";
                lstEstLaborResults.DataSource = results;
            }
            catch (CommunicationException ex)
            {
                if (ex.GetType().ToString() == "System.ServiceModel.Dispatcher.NetDispatcherFaultException")
                {
                    System.Windows.Forms.MessageBox.Show(this, TOO_MANY_RESULTS_ERROR_MESSAGE, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EndStatus();
            }
        }


        private void cboEstEquipmentDivision_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelEquipmentSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void txtEstEquipmentSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    DoEstimateLabelEquipmentSearch();
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void btnEstEquipmentSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelEquipmentSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lnkEstEquipmentClearSearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (cboEstEquipmentDivision.Items.Count > 0)
                {
                    cboEstEquipmentDivision.SelectedIndex = 0;
                }

                txtEstEquipmentSearch.Text = string.Empty;
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void DoEstimateLabelEquipmentSearch()
        {
            if (_loading)
            {
                return;
            }

            try
            {
                SetStatus("Seaching for Equipment...");

                int divisionCode = 0;
                if (cboEstEquipmentDivision.SelectedValue != null)
                {
                    int.TryParse(cboEstEquipmentDivision.SelectedValue.ToString(), out divisionCode);
                }

                var da = GetEstimateLabelDataAccess();
                // Same shape as the labor search: the division defaults to 0, and results are
                // bound by Description and UniqueId with nothing preselected.
                var results = da.SearchEquipment(txtEstEquipmentSearch.Text, divisionCode);

                lstEstEquipmentResults.DisplayMember = "Description";
                lstEstEquipmentResults.ValueMember = "UniqueId";
                lstEstEquipmentResults.DataSource = results;
            }
            catch (CommunicationException ex)
            {
                if (ex.GetType().ToString() == "System.ServiceModel.Dispatcher.NetDispatcherFaultException")
                {
                    System.Windows.Forms.MessageBox.Show(this, TOO_MANY_RESULTS_ERROR_MESSAGE, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstSubsDivision_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelSubsSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstSubsSuppliers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelSubsSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void txtEstSubsSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    DoEstimateLabelSubsSearch();
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }


        private void btnEstSubsSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelSubsSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lnkEstSubsClearSearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (cboEstSubsDivision.Items.Count > 0)
                {
                    cboEstSubsDivision.SelectedIndex = 0;
                }

                if (cboEstSubsSuppliers.Items.Count > 0)
                {
                    cboEstSubsSuppliers.SelectedIndex = 0;
                }

                txtEstSubsSearch.Text = string.Empty;
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void DoEstimateLabelSubsSearch()
        {
            if (_loading)
            {
                return;
            }

            try
            {
                SetStatus("Seaching for Subcontractors...");

                int divisionCode = 0;
                if (cboEstSubsDivision.SelectedValue != null)
                {
                    int.TryParse(cboEstSubsDivision.SelectedValue.ToString(), out divisionCode);
                }
                int supplierCode = 0;
                if (cboEstSubsSuppliers.SelectedValue != null)
                {
                    int.TryParse(cboEstSubsSuppliers.SelectedValue.ToString(), out supplierCode);
                }

                var da = GetEstimateLabelDataAccess();
                // Division and supplier both default to 0 when unselected. The supplier combo is
                // filled from the material supplier list that SetupLinkTypeUI loads.
                var results = da.SearchSubcontractors(txtEstSubsSearch.Text, divisionCode, supplierCode);

                lstEstSubsResults.DisplayMember = "Description";
                lstEstSubsResults.ValueMember = "UniqueId";
                lstEstSubsResults.DataSource = results;
            }
            catch (CommunicationException ex)
            {
                if (ex.GetType().ToString() == "System.ServiceModel.Dispatcher.NetDispatcherFaultException")
                {
                    System.Windows.Forms.MessageBox.Show(this, TOO_MANY_RESULTS_ERROR_MESSAGE, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EndStatus();
            }
        }

        private void cboEstMiscItemDivision_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelMiscItemSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void txtEstMiscItemSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    DoEstimateLabelMiscItemSearch();
                }
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }


        private void btnEstMiscItemSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                DoEstimateLabelMiscItemSearch();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void lnkEstMiscItemClearSearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (cboEstMiscItemDivision.Items.Count > 0)
                {
                    cboEstMiscItemDivision.SelectedIndex = 0;
                }
                txtEstMiscItemSearch.Text = string.Empty;
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
            finally
            {
                EndStatus();
            }
        }

        private void DoEstimateLabelMiscItemSearch()
        {
            if (_loading)
            {
                return;
            }

            try
            {
                // The status word and the page title both come from Language.MiscItems for the
                // current link type.
                var materialLabel = Language.MiscItems(clsUtil.LinkType);
                SetStatus("Seaching for {0}...", materialLabel);

                int divisionCode = 0;
                if (cboEstMiscItemDivision.SelectedValue != null)
                {
                    int.TryParse(cboEstMiscItemDivision.SelectedValue.ToString(), out divisionCode);
                }

                var da = GetEstimateLabelDataAccess();
                var results = da.SearchMiscItems(txtEstMiscItemSearch.Text, divisionCode);

                lstEstMiscItemResults.DisplayMember = "Description";
                lstEstMiscItemResults.ValueMember = "UniqueId";
                lstEstMiscItemResults.DataSource = results;
            }
            catch (CommunicationException ex)
            {
                if (ex.GetType().ToString() == "System.ServiceModel.Dispatcher.NetDispatcherFaultException")
                {
                    System.Windows.Forms.MessageBox.Show(this, TOO_MANY_RESULTS_ERROR_MESSAGE, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EndStatus();
            }
        }


        private void tabEstimatingLabels_SelectionChanged(object sender, EventArgs e)
        {
            // Each page enables or disables the measuring tools, raises the place event of its
            // kind, then either runs a first search or re-announces the first result. Only
            // LegacyQuoteManage searches automatically, and only when the page's list is still
            // empty.
            if (tabEstimatingLabels.SelectedTab == tpgKits)
            {
                SetupMeasuringTools();
                OnPlaceDesLabel();
                if (clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage
                    && lstEstKitKits.Items.Count == 0)
                {
                    DoEstimateLabelKitSearch();
                }
                else
                {
                    // SelectFirstItem re-raises the selection handler, so returning to a page
                    // announces its first result again. On an empty list it does nothing.
                    SelectFirstItem(lstEstKitKits);
                }
            }
            else if (tabEstimatingLabels.SelectedTab == tpgMaterials)
            {
                SetupMeasuringTools();
                OnPlaceDesLabel();
                if (clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage
                    && lstEstMaterialMaterials.Items.Count == 0)
                {
                    DoEstimateLabelMaterialSearch();
                }
                else
                {
                    SelectFirstItem(lstEstMaterialMaterials);
                }
            }
            else if (tabEstimatingLabels.SelectedTab == tpgLabor)
            {
                SetupMeasuringTools();
                OnPlaceLELabel();
                if (clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage
                    && lstEstLaborResults.Items.Count == 0)
                {
                    DoEstimateLabelLaborSearch();
                }
                else
                {
                    SelectFirstItem(lstEstLaborResults);
                }
            }
            else if (tabEstimatingLabels.SelectedTab == tpgEquipment)
            {
                SetupMeasuringTools();
                OnPlaceLELabel();
                if (clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage
                    && lstEstEquipmentResults.Items.Count == 0)
                {
                    DoEstimateLabelEquipmentSearch();
                }
                else
                {
                    SelectFirstItem(lstEstEquipmentResults);
                }
            }
            else if (tabEstimatingLabels.SelectedTab == tpgSubs)
            {
                SetupMeasuringTools();
                OnPlaceLELabel();
                if (clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage
                    && lstEstSubsResults.Items.Count == 0)
                {
                    DoEstimateLabelSubsSearch();
                }
                else
                {
                    SelectFirstItem(lstEstSubsResults);
                }
            }
            else if (tabEstimatingLabels.SelectedTab == tpgMiscItems)
            {
                SetupMeasuringTools();
                OnPlaceLELabel();
                if (clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage
                    && lstEstMiscItemResults.Items.Count == 0)
                {
                    DoEstimateLabelMiscItemSearch();
                }
                else
                {
                    SelectFirstItem(lstEstMiscItemResults);
                }
            }
        }
        #endregion

        private void SetStatus(string statusMessage, params object[] args)
        {
            // Formats with the current culture: "Searching {0}..." with a label of "Items" gives
            // "Searching Items...".
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var formattedMessage = string.Format(culture, statusMessage, args);
            SetStatus(formattedMessage);
        }

        private void SetStatus(string statusMessage)
        {
            try
            {
                // frmLoading.Show takes this form as owner. Every method that calls SetStatus
                // reaches EndStatus through a finally block.
                frmLoading.Show(this, statusMessage);
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void SetupLabelTypeUI()
        {
            if (rdoEstimatingLabels.Checked)
            {
                // The mode is written to clsUtil first because SetupMeasuringTools reads
                // clsUtil.LabelType to decide what to enable.
                clsUtil.LabelType = LabelType.EstimatingLabels;
                pnlDesignLabels.Hide();
                pnlEstimatingLabels.Show();
                SetupMeasuringTools();
                tsbtnPlantListEditor.Enabled = false;
                tsbtnPlantListEditor.ToolTipText = "You cannot edit estimating labels";
                // These run after SetupMeasuringTools and override its choice, showing the unit
                // combo on every estimating page until a tab change calls SetupMeasuringTools
                // again.
                cboUnits.Visible = true;
                lblUnits.Visible = false;
                // Estimating mode keeps Insert enabled. Design mode disables it until
                // lstDesignLabels_SelectedIndexChanged sees a selection.
                btnInsert.Enabled = true;
            }
            else
            {
                clsUtil.LabelType = LabelType.DesignLabels;
                pnlDesignLabels.Show();
                pnlEstimatingLabels.Hide();
                SetupMeasuringTools();
                tsbtnPlantListEditor.Enabled = true;
                tsbtnPlantListEditor.ToolTipText = "Manage your design label list";
                SendTextModeChanged();
                btnInsert.Enabled = false;
            }
        }

        private void SetupMeasuringTools()
        {
            bool enabled = false;
            if (clsUtil.LabelType == LabelType.DesignLabels)
            {
                enabled = true;
            }
            else
            {
                // The measuring tools apply to design labels and to the kit and material pages.
                // The other estimating pages show fixed units from the selected item instead.
                if (tabEstimatingLabels.SelectedTab == tpgKits
                    || tabEstimatingLabels.SelectedTab == tpgMaterials)
                {
                    enabled = true;
                }
                else
                {
                    enabled = false;
                }
            }

            lblTools.Enabled = enabled;
            cboTools.Enabled = enabled;
            btnMeasure.Enabled = enabled;
            // cboUnits and lblUnits sit at the same spot on the panel, so exactly one of them is
            // visible.
            cboUnits.Visible = enabled;
            lblUnits.Visible = !enabled;
        }

        protected bool SetupLinkTypeUI()
        {
            switch (clsUtil.LinkType)
            {
                case DataSourceLinkType.None:
                    // With no data source, the choice is forced to design labels and the
                    // label-type row is hidden. The design panel moves up into that row's place
                    // and stretches down to the quantity group.
                    rdoDesignLabels.Checked = true;
                    pnlLabelType.Visible = false;
                    pnlEstimatingLabels.Visible = false;
                    pnlDesignLabels.Visible = true;

                    pnlDesignLabels.Top = pnlLabelType.Top; // Moved up
                    // At designer sizes the panel top becomes 31 and its height 388 - 31 = 357.
                    // The list grows by the hidden link panel's 52 to 291.
                    pnlDesignLabels.Height = (grpQuantity.Top - pnlDesignLabels.Top);

                    lstDesignLabels.Height = 239 + pnlLink.Height;
                    pnlLink.Visible = false;
                    tsbtnPlantListEditor.Enabled = true;
                    break;
                case DataSourceLinkType.ManageWeb:
                case DataSourceLinkType.LegacyQuoteManage:
                    // The list returns to its designer height of 239, with the link panel visible
                    // below it.
                    lstDesignLabels.Height = 239;
                    pnlLink.Visible = true;

                    // POSTRead is true for ManageWeb, and LegacyQuoteManage for the legacy source.
                    // The two flags pick which kit and material filters are shown.
                    bool POSTRead = (clsUtil.LinkType == DataSourceLinkType.ManageWeb);
                    bool LegacyQuoteManage = (clsUtil.LinkType == DataSourceLinkType.LegacyQuoteManage);

                    pnlLabelType.Visible = true;
                    pnlEstimatingLabels.Visible = true;
                    pnlDesignLabels.Visible = false;
                    // The panel sits below the label-type row: 31 + 20 = 51 at designer sizes,
                    // leaving 388 - 51 = 337 for its height.
                    pnlDesignLabels.Top = pnlLabelType.Top + pnlLabelType.Height;
                    pnlDesignLabels.Height = (grpQuantity.Top - pnlDesignLabels.Top);

                    // Editing labels is allowed only in design-label mode.
                    tsbtnPlantListEditor.Enabled = (clsUtil.LabelType == LabelType.DesignLabels);

                    tpgMaterials.Title = Language.Material(clsUtil.LinkType);
                    lblEstKitLeadItems.Text = Language.LeadItem(clsUtil.LinkType);
                    if (clsUtil.LinkType == DataSourceLinkType.ManageWeb)
                    {
                        lblEstKitLeadItems.Text += " (optional)";
                    }
                    lblEstKitLeadItems.Text += ":";
                    lblEstMaterialMaterials.Text = Language.Material(clsUtil.LinkType) + ":";
                    chkEstMaterialFavorites.Text = Language.Favorites(clsUtil.LinkType) + " only?";

                    lblEstKitCategory.Visible = POSTRead;
                    cboEstKitCategory.Visible = POSTRead;
                    // With the category row showing, the search row sits 29 pixels below it (38 +
                    // 29 = 67 at designer sizes). Without it, the search row takes the category
                    // row's place at 38.
                    if (POSTRead)
                    {
                        // Stack category on the division
                        lblEstKitSearch.Top = lblEstKitCategory.Top + 29;
                        txtEstKitSearch.Top = cboEstKitCategory.Top + 29;
                    }
                    else if (LegacyQuoteManage)
                    {
                        // Move Search up
                        lblEstKitSearch.Top = lblEstKitCategory.Top;
                        txtEstKitSearch.Top = cboEstKitCategory.Top;
                    }
                    btnEstKitsSearch.Top = txtEstKitSearch.Top;
                    lnkEstKitClearSearch.Top = txtEstKitSearch.Top + 3;

                    // The kit splitter follows the search row. With categories its top is 67 + 20
                    // + 5 = 92 and its height 306 - 5 - 92 = 209; for the legacy source the top is
                    // 38 + 20 + 5 = 63 and the height 238.
                    spltEstKits.Top = lblEstKitSearch.Bottom + 5;
                    spltEstKits.Height = tpgKits.Height - 5 - spltEstKits.Top;
                    lnkEstKitDeselectLeadItem.Visible = POSTRead;

                    lblEstMaterialAttributes.Visible = LegacyQuoteManage;
                    cboEstMaterialAttributes.Visible = LegacyQuoteManage;

                    lblEstKitDivision.Text = Language.Division(clsUtil.LinkType) + ":";
                    lblEstLaborDivision.Text = Language.Division(clsUtil.LinkType) + ":";
                    lblEstEquipmentDivision.Text = Language.Division(clsUtil.LinkType) + ":";
                    lblEstSubsDivision.Text = Language.Division(clsUtil.LinkType) + ":";

                    lblEstMiscItemDivision.Text = Language.Division(clsUtil.LinkType) + ":";
                    tpgMiscItems.Title = Language.MiscItems(clsUtil.LinkType);

                    // Set before any combo is bound, so the SelectedIndexChanged events raised by
                    // binding return early in the search methods.
                    this._loading = true;
                    var da = GetEstimateLabelDataAccess();

                    SetStatus("Loading search categories...");
                    try
                    {
                        if (LegacyQuoteManage)
                        {
                            var panelsUtility = new Panels.Utility();
                            System.Data.SqlClient.SqlConnection legacyConnection = clsUtil.LegacyConnection;
                            // The legacy source needs its database connection opened first. On
                            // failure, false is returned at once and SetupLabelTypeUI at the end
                            // is skipped.
                            if (!panelsUtility.InitializeDatabaseConnection(ref legacyConnection))
                            {
                                return false;
                            }
                        }

                        cboEstKitCategory.DataSource = da.GetKitCategories();
                        cboEstMaterialCategory.DataSource = da.GetMaterialCategories();
                        // One supplier list feeds both the material and subcontractor combos, each
                        // bound to its own array copy so the two keep separate selections.
                        var suppliers = da.GetMaterialSuppliers();
                        cboEstMaterialSupplier.DataSource = suppliers.ToArray();
                        cboEstSubsSuppliers.DataSource = suppliers.ToArray();
                        cboEstMaterialSupplier.DataSource = da.GetMaterialSuppliers();
                        var divisions = da.GetDivisions();
                        // The divisions likewise go to five combos as separate arrays, so choosing
                        // a division on one page does not move the others.
                        cboEstKitDivision.DataSource = divisions.ToArray();
                        cboEstLaborDivision.DataSource = divisions.ToArray();
                        cboEstEquipmentDivision.DataSource = divisions.ToArray();
                        cboEstSubsDivision.DataSource = divisions.ToArray();
                        cboEstMiscItemDivision.DataSource = divisions.ToArray();
                        var attributes = da.GetMaterialAttributes();
                        cboEstMaterialAttributes.DataSource = attributes.ToArray();

                        // The result lists are blanked. The four LE lists are then rebound to the
                        // empty LEItem list, which is the binding they keep.
                        lstEstKitKits.DataSource = _emptyDataSource;
                        lstEstKitLeadItems.DataSource = _emptyDataSource;
                        lstEstMaterialMaterials.DataSource = _emptyDataSource;
                        lstEstMaterialKits.DataSource = _emptyDataSource;
                        lstEstLaborResults.DataSource = _emptyDataSource;
                        lstEstEquipmentResults.DataSource = _emptyDataSource;
                        lstEstSubsResults.DataSource = _emptyDataSource;
                        lstEstMiscItemResults.DataSource = _emptyDataSource;

                        lstEstLaborResults.DataSource = _emptyLEDataSource;
                        lstEstEquipmentResults.DataSource = _emptyLEDataSource;
                        lstEstSubsResults.DataSource = _emptyLEDataSource;
                        lstEstMiscItemResults.DataSource = _emptyLEDataSource;

                        this._loading = false;
                        // The legacy source gets an initial kit search once _loading is cleared;
                        // ManageWeb waits for the user to search.
                        if (LegacyQuoteManage)
                        {
                            DoEstimateLabelKitSearch();
                        }
                    }
                    catch (System.Data.SqlClient.SqlException ex)
                    {
                        MessageBox.Show(
                            "There was a problem retrieving data from the database. The error returned was '" + ex.Message + "'.",
                            "Database error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        DSErrorHandler.ErrorHandler.HandleError(ex);
                    }
                    finally
                    {
                        // This runs on every exit from the try, including the early return and
                        // reported exceptions, so the estimating tabs always reopen on the first
                        // page and searches work again.
                        this.tabEstimatingLabels.SelectedIndex = 0;
                        this._loading = false;
                        EndStatus();
                    }
                    break;
            }

            // Runs for every link type except a failed legacy connection, applying the label-type
            // layout on top of the link layout.
            SetupLabelTypeUI();

            return true;
        }

        private void EndStatus()
        {
            try
            {
                // Called from the finally block of most handlers, often more than once for one
                // action. Errors from hiding go to the shared error handler, so they do not
                // replace the handler's own outcome.
                frmLoading.HideForm();
            }
            catch (System.Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

    }
}
