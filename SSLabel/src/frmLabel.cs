/*
 * Hosts a plant search and labeling panel and relays what the user does there to subscribers
 * through a set of events. Each raiser wraps the subscriber calls so their exceptions go to
 * ErrorHandler, except OnPanelClose. SetStatus disables the inputs and shows a message panel, and
 * EndStatus re-enables them according to which plant data source Utility reports as available. Key
 * code edits are copied into the shared Utility.plantData list and saved on a thread-pool thread.
 * Focus moves to other windows through user32 calls that quietly do nothing where that library is
 * missing, and dumperrors writes an exception chain to a log file.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using DSErrorHandler;
using GarvoLio;
using SSLabel.OPD;
using Button = System.Windows.Forms.Button;
using ComboBox = System.Windows.Forms.ComboBox;
using Exception = System.Exception;
using Label = System.Windows.Forms.Label;

#endregion

namespace SSLabel
{
    public partial class frmLabel : System.Windows.Forms.Form
    {
        private const int STRINGLEN = 125;
        /// <summary>
        /// Standard Win32 ShowWindow command values, in the form ShowWindowAsync takes as nCmdShow.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;
        /// <summary>
        /// Handle of the window SetDSFocus brings forward; zero means no parent is known, and
        /// SetDSFocus then does nothing.
        /// </summary>
        public nint ParentHWND = 0;
        public bool bCapture = false;
        public string SerialNumber = "";
        public bool DolphinAuthenticated = false;

        public bool ConnectionViable = false;
        public string OrchidUUID = "";
        private bool bLoading = false;
        private System.Diagnostics.Process _pPlantListEditor;

        public int SelItemIndex = -1;
        public bool bLocal = true;
        private int ControlBuffer = 10;
        private int RowCount = -1;
        private int _iMeasurementType = -1;
        private System.IFormatProvider cc = Thread.CurrentThread.CurrentCulture;
        private bool bLoaded = false;
        private string sGridSelected = "";
        private int nPropLabelWidth = 85;
        /// <summary>
        /// Search result the panel currently holds: OnKeyCodeChange writes the new key code into
        /// it, and IssueStartupCommands raises ItemSelected for it again.
        /// </summary>
        private PlantSearchResult _currentPlant;

        private bool _applyRounding = true;
        public event ItemSelectedEventHandler ItemSelected;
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
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private SSLabel.OPD.PlantSearchServiceClient PlantSearch;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList ExposureImages;
        private System.Windows.Forms.ImageList SearchTypeImages;
        private System.Windows.Forms.ImageList FoliageImages;
        private System.Windows.Forms.ImageList BloomImages;
        private System.Windows.Forms.ImageList buttonImages;
        private System.Windows.Forms.MenuItem mnuKitsDetail;
        private System.Windows.Forms.MenuItem mnuAddKitToHotlist;

        /// <summary>
        /// Handle brought to the foreground just before AutoCountClick subscribers run.
        /// </summary>
        private nint DSWindow = 0;

        private bool _listNotFound;
        private System.Windows.Forms.ToolTip tTip;
        private IconCombo cboSearchType;
        private System.Windows.Forms.LinkLabel lnkClear;
        private System.Windows.Forms.Label label2;
        private IconCombo cboPlantType;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private DSToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnPlantListEditor;
        private System.Windows.Forms.ToolStripButton tsbtnSettings;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscboLabelStyle;
        private System.Windows.Forms.GroupBox grpAdvanced;
        private System.Windows.Forms.LinkLabel linkMore;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox1;
        public IconCombo cboMoisture;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblAttributes;
        private System.Windows.Forms.ComboBox cboAttribute;
        public IconCombo cboExposure;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox bc13;
        private System.Windows.Forms.CheckBox bc6;
        private System.Windows.Forms.CheckBox bc4;
        private System.Windows.Forms.CheckBox bc15;
        private System.Windows.Forms.CheckBox bc14;
        private System.Windows.Forms.CheckBox bc12;
        private System.Windows.Forms.CheckBox bc11;
        private System.Windows.Forms.CheckBox bc10;
        private System.Windows.Forms.CheckBox bc9;
        private System.Windows.Forms.CheckBox bc8;
        private System.Windows.Forms.CheckBox bc7;
        private System.Windows.Forms.CheckBox bc5;
        private System.Windows.Forms.CheckBox bc3;
        private System.Windows.Forms.CheckBox bc2;
        private System.Windows.Forms.CheckBox bc1;
        private System.Windows.Forms.CheckBox lc6;
        private System.Windows.Forms.CheckBox lc3;
        private System.Windows.Forms.CheckBox lc7;
        private System.Windows.Forms.CheckBox lc5;
        private System.Windows.Forms.CheckBox lc2;
        private System.Windows.Forms.CheckBox lc8;
        private System.Windows.Forms.CheckBox lc4;
        private System.Windows.Forms.CheckBox lc1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboSunsetZone;
        private System.Windows.Forms.RadioButton radSunset;
        private System.Windows.Forms.RadioButton radUSDA;
        private IconCombo cboZone;
        private System.Windows.Forms.LinkLabel lnkHideAdvanced;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblKeyCode;
        public System.Windows.Forms.TextBox txtQty;
        public System.Windows.Forms.TextBox txtKeyCode;
        private System.Windows.Forms.Panel pnlGridDetails;
        private System.Windows.Forms.ListBox lstProperties;
        private System.Windows.Forms.Label lblGridName;
        private System.Windows.Forms.DataGrid ResultsGrid;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.CheckBox chkDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ComboBox cboTools;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnMeasure;
        private System.Windows.Forms.ComboBox cboUnits;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.ContextMenuStrip ctxGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuAddToPlantList;
        private System.Windows.Forms.ToolStripMenuItem mnuAddToHotList;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ImageList MoistureImages;
        public System.Windows.Forms.ComboBox cboSupplier;
        private IconCombo cboCategoryType;

        private Utility _clsUtil;
        public double dCurrentQuantity = 1;
        /// <summary>
        /// Set by SetMeasurementType to the MeasurementType value it applies.
        /// </summary>
        public int nCurrentMeasurementType = 1;
        public int nCurrentUnits = 1;
        private System.Windows.Threading.DispatcherTimer _timer = new System.Windows.Threading.DispatcherTimer();
        #region "Windows API"

        // By passing the HWND to ShowWindow, you can reactivate a window that you minimized using the SW_MINIMIZE or SW_SHOWMINIMIZED flags.
        [DllImport("user32", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(nint HWND, int nCmdShow);

        [DllImport("user32", EntryPoint = "IsIconic")]
        private static extern bool IsIconic(
            nint HWND); //	Return a value that determines if a window is currently minimized.

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern void SetForegroundWindow(nint hwnd);
        /// <summary>
        /// Win32 lookup of a top-level window by class name and title; it returns zero when no
        /// window matches.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern nint FindWindow(string classname, string title);

        // Mono has no user32 entry point for this call; focus is then left where it is.
        private static void TrySetForegroundWindow(nint hwnd)
        {
            // Only a missing library or entry point is swallowed here; any other exception from
            // the call reaches the caller, and each caller in this form catches it and hands it to
            // ErrorHandler.
            try
            {
                SetForegroundWindow(hwnd);
            }
            catch (EntryPointNotFoundException)
            {
            }
            catch (DllNotFoundException)
            {
            }
        }

        #endregion

        public frmLabel()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent, so the designer-created controls already exist when
            // it is called.
            StartUp();
            
            // The plant data is reloaded only when the location setting is 0, the mode in which
            // EndStatus makes searching depend on Utility.plantData, and no Plant List Editor file
            // path has been set.
            if (Utility.MyPlantsLoc == 0 && Utility.PlantListEditorFile == string.Empty)
            {
                Utility.ReloadPlantData();
            }
        }
        /// <summary>
        /// Subscriber exceptions are caught here and never reach SetMeasurementType. As with any
        /// multicast delegate, a handler that throws stops the handlers after it from running.
        /// </summary>
        protected virtual void OnMTypeSet(MTypeSetEventArgs e)
        {
            try
            {
                MTypeSet?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Unlike the other raisers, this one has no try/catch, so an exception thrown by a
        /// subscriber propagates to whoever closes the panel.
        /// </summary>
        protected virtual void OnPanelClose(EventArgs e)
        {
            PanelClose?.Invoke(this, e);
        }

        protected virtual void OnToolSelected(ToolSelectedEventArgs e)
        {
            try
            {
                ToolSelected?.Invoke(this, e);
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        protected virtual void OnQuantitySet(QuantitySetEventArgs e)
        {
            try
            {
                QuantitySet?.Invoke(this, e);
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Nothing happens, not even minimizing, unless at least one handler is attached. The
        /// window named by DSWindow is brought forward before the handlers run, so it already has
        /// focus when they act.
        /// </summary>
        protected virtual void OnAutoCountClick(EventArgs e)
        {
            try
            {
                if (AutoCountClick != null)
                {
                    if (Utility.AutoMinimize == 1)
                    {
                        Minimize();
                    }

                    TrySetForegroundWindow(DSWindow);
                    AutoCountClick(this, e);
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        protected virtual void OnTextModeChange(TextModeChangedEventArgs e)
        {
            try
            {
                TextModeChanged?.Invoke(this, e);
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// The key code label and text box are shown or hidden only when there is a subscriber, and
        /// only after every handler has returned without throwing. With no subscriber, their
        /// visibility is left unchanged.
        /// </summary>
        protected virtual void OnKeyModeChange(KeyModeChangedEventArgs e)
        {
            try
            {
                if (KeyModeChanged != null)
                {
                    KeyModeChanged(this, e);
                    lblKeyCode.Visible = e.KeyMode;
                    txtKeyCode.Visible = e.KeyMode;
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Subscribers are told first. Then, if a plant is selected, the new code is written both
        /// into the matching entry of the shared plant list and into the selected search result.
        /// </summary>
        protected virtual void OnKeyCodeChange(KeyCodeChangedEventArgs e)
        {
            try
            {
                if (KeyCodeChanged != null)
                {
                    KeyCodeChanged(this, e);
                    if (_currentPlant != null)
                    {
                        if (Utility.plantData != null)
                        {
                            // The match compares the list entry's Id, as text, with the result's
                            // LocalId. For example, Id 42 matches LocalId "42". When nothing
                            // matches, only _currentPlant is updated below and no save is queued.
                            Plant p = Utility.plantData.PlantList.Items
                                .Where(p => p.Id.ToString() == _currentPlant.LocalId).FirstOrDefault();
                            if (p != null)
                            {
                                p.KeyCode.Code = e.KeyCode;
                                // Flags the code as entered by hand rather than generated.
                                p.KeyCode.IsManuallyAltered = true;
                                // Only queues the save, so the file may not be written yet when
                                // this method returns.
                                SavePlantListAsync();
                            }
                        }

                        // Runs even when no plant list is loaded, so the selected result always
                        // carries the latest code.
                        _currentPlant.KeyCode = e.KeyCode;
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// The selected search result itself is passed as the event argument.
        /// </summary>
        protected virtual void OnItemSelected(PlantSearchResult e)
        {
            try
            {
                if (ItemSelected != null)
                {
                    ItemSelected(this, e);
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        public virtual void OnAttributesClick(EventArgs e)
        {
            try
            {
                AttributesClick?.Invoke(this, e);
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        public void SetDSFocus()
        {
            try
            {
                if (ParentHWND != 0)
                {
                    TrySetForegroundWindow(ParentHWND);
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Writes the shared plant list to disk on a thread-pool thread and returns at once.
        /// Utility.plantData is read when the work item runs, not when it is queued, so a list
        /// loaded or cleared in between is what gets saved or skipped.
        /// </summary>
        public void SavePlantListAsync()
        {
            try
            {
                ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        if (Utility.plantData != null)
                        {
                            Utility.plantData.SaveFile();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reporting failures are swallowed because an exception left unhandled on
                        // a thread-pool thread would end the process.
                        try
                        {
                            ErrorHandler.HandleError(ex);
                        }
                        catch (Exception)
                        {
                        }
                    }
                });
            }
            catch (Exception exp)
            {
                // Reached only if the work item cannot be queued; errors from the save itself are
                // handled inside the work item.
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Type 0 gives imperial labels and any other value gives metric ones. Only items 1 and 2
        /// are renamed, in place, so item 0 and the selected index stay as they are. If cboUnits
        /// has fewer than three items, the resulting exception goes to ErrorHandler.
        /// </summary>
        public void SetMeasurementUnits(int Type)
        {
            try
            {
                if (Type == 0)
                {
                    cboUnits.Items[2] = "Feet";
                    cboUnits.Items[1] = "Sq. Ft.";
                }
                else
                {
                    cboUnits.Items[2] = "Meters";
                    cboUnits.Items[1] = "Sq. M.";
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Each known type is also used directly as the index into cboUnits, so the order of its
        /// items must follow the MeasurementType numbering. Setting SelectedIndex raises the combo
        /// box's own SelectedIndexChanged event, as WinForms does.
        /// </summary>
        public void SetMeasurementType(int Type, bool bAdvise)
        {
            try
            {
                switch (Type)
                {
                    case (int)MeasurementType.Container:
                        nCurrentMeasurementType = (int)MeasurementType.Container;
                        cboUnits.SelectedIndex = (int)MeasurementType.Container;
                        break;
                    case (int)MeasurementType.Linear:
                        nCurrentMeasurementType = (int)MeasurementType.Linear;
                        cboUnits.SelectedIndex = (int)MeasurementType.Linear;
                        break;
                    case (int)MeasurementType.Circumference:
                        nCurrentMeasurementType = (int)MeasurementType.Circumference;
                        cboUnits.SelectedIndex = (int)MeasurementType.Circumference;
                        break;
                    // An unrecognised value leaves nCurrentMeasurementType and the selection
                    // unchanged.
                    default:
                        break;
                }

                // Subscribers get the Type that was passed in, even one the switch ignored. With
                // bAdvise false, only the form's own state changes.
                if (bAdvise)
                {
                    MTypeSetEventArgs e = new MTypeSetEventArgs(Type);
                    OnMTypeSet(e);
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Turns on WinForms double buffering with user painting and applies the new styles at once
        /// through UpdateStyles.
        /// </summary>
        public void EnableDoubleBuffering()
        {
            try
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
                    true);
                UpdateStyles();
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// The default first entries are chosen only while bLoaded is false; after that, the user's
        /// current choices are kept. ResetSize runs in every case.
        /// </summary>
        public void ReSet()
        {
            try
            {
                if (!bLoaded)
                {
                    cboPlantType.SelectedIndex = 0;
                    cboExposure.SelectedIndex = 0;
                    cboAttribute.SelectedIndex = 0;
                    cboSearchType.SelectedIndex = 0;
                }

                ResetSize();
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Paired with EndStatus, which re-enables every control disabled here and hides the panel.
        /// </summary>
        public void SetStatus(string Message)
        {
            try
            {
                lblStatus.Text = Message;
                pnlStatus.Visible = true;
                // Both refreshes paint right away instead of waiting for the message loop, so the
                // message appears even while the caller keeps the UI thread busy.
                pnlStatus.Refresh();
                Refresh();

                txtName.Enabled = false;
                cboSearchType.Enabled = false;
                cboAttribute.Enabled = false;
                btnSearch.Enabled = false;
                cboPlantType.Enabled = false;
                grpAdvanced.Enabled = false;
                ResultsGrid.AllowNavigation = false;
                ResultsGrid.Enabled = false;
                ResultsGrid.ReadOnly = true;
                lstProperties.Enabled = false;
                chkDetails.Enabled = false;
                txtKeyCode.Enabled = false;
                cboTools.Enabled = false;
                btnMeasure.Enabled = false;
                txtQty.Enabled = false;
                cboUnits.Enabled = false;
                btnInsert.Enabled = false;
                linkMore.Enabled = false;
                lnkClear.Enabled = false;
                tsbtnPlantListEditor.Enabled = false;
                tsbtnSettings.Enabled = false;
                tscboLabelStyle.Enabled = false;
            }
           catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Most controls are simply re-enabled. The search type box is enabled only if the current
        /// location setting has a usable source: 0 needs Utility.plantData, 1 needs non-empty Lily
        /// URL, user id and password, and any other value needs Utility.LegacyConnection. For
        /// example, with setting 1 and an empty password it stays disabled.
        /// </summary>
        public void EndStatus()
        {
            try
            {
                txtName.Enabled = true;
                if (Utility.MyPlantsLoc == 0)
                {
                    if (Utility.plantData != null)
                    {
                        cboSearchType.Enabled = true;
                    }
                    else
                    {
                        cboSearchType.Enabled = false;
                    }
                }
                else if (Utility.MyPlantsLoc == 1)
                {
                    if (Utility.LilyUrl.Length == 0 || Utility.LilyUid.Length == 0 ||
                        Utility.LilyPwd.Length == 0)
                    {
                        cboSearchType.Enabled = false;
                    }
                    else
                    {
                        cboSearchType.Enabled = true;
                    }
                }
                else
                {
                    if (Utility.LegacyConnection == null)
                    {
                        cboSearchType.Enabled = false;
                    }
                    else
                    {
                        cboSearchType.Enabled = true;
                    }
                }

                btnSearch.Enabled = true;
                // The attribute box is enabled only for location setting 2 with a search type
                // other than index 1. For example, setting 2 with index 0 enables it, and setting
                // 2 with index 1 or setting 0 with any index disables it.
                if (Utility.MyPlantsLoc == 2 && cboSearchType.SelectedIndex != 1)
                {
                    cboAttribute.Enabled = true;
                }
                else
                {
                    cboAttribute.Enabled = false;
                }

                cboPlantType.Enabled = true;
                grpAdvanced.Enabled = true;
                ResultsGrid.AllowNavigation = true;
                ResultsGrid.Enabled = true;
                ResultsGrid.ReadOnly = false;
                lstProperties.Enabled = true;
                chkDetails.Enabled = true;
                txtKeyCode.Enabled = true;
                cboTools.Enabled = true;
                btnMeasure.Enabled = true;
                txtQty.Enabled = true;
                cboUnits.Enabled = true;
                btnInsert.Enabled = true;
                linkMore.Enabled = true;
                lnkClear.Enabled = true;
                tsbtnPlantListEditor.Enabled = true;
                tsbtnSettings.Enabled = true;
                tscboLabelStyle.Enabled = true;

                // The message panel is hidden last, after every control is usable again.
                pnlStatus.Visible = false;
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Replays the label style handler with empty arguments so its effects apply to the current
        /// selection. It then announces the held plant again, if there is one, and clears a status
        /// message that is still showing.
        /// </summary>
        public void IssueStartupCommands()
        {
            try
            {
                tscboLabelStyle_SelectedIndexChanged(this, new EventArgs());
                if (_currentPlant != null)
                {
                    OnItemSelected(_currentPlant);
                }

                if (pnlStatus.Visible ==true)
                {
                    EndStatus();
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }
        }

        public void dumperrors(Exception ex)
        {
            try
            {
                // The log goes to ds_errors.log in the user's Personal folder. StreamWriter opened
                // with just a path replaces any earlier log instead of appending to it.
                TextWriter tw =
                    new StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) +
                                     "\\ds_errors.log");

                Exception myex = null;
                myex = ex;
                string sPad = "";
                // Writes four lines for each exception: time, type name, message and stack trace.
                // It then moves to the InnerException, adding "|---" to the prefix at each level.
                // For example, an exception with one inner exception gives four unprefixed lines
                // and then four lines starting with "|---".
                while (myex != null)
                {
                    // DateTime.Now is already local time, so ToLocalTime leaves it unchanged.
                    string sTime = sPad + System.DateTime.Now.ToLocalTime();
                    string sType = sPad + "type: [" + myex.GetType().Name + "]";
                    string sMsg = sPad + "msg: [" + myex.Message + "]";
                    string sStack = sPad + "stack: [" + myex.StackTrace + "]";
                    sPad += "|---";
                    tw.WriteLine(sTime);
                    tw.WriteLine(sType);
                    tw.WriteLine(sMsg);
                    tw.WriteLine(sStack);

                    if (myex.InnerException != null)
                    {
                        myex = myex.InnerException;
                    }
                    else
                    {
                        myex = null;
                    }
                }

                tw.Close();
            }
            catch (Exception exp)
            {
                // A failure to write the log is shown in a message box, not passed to
                // ErrorHandler.
                MessageBox.Show(exp.Message);
            }
        }
    }
}
