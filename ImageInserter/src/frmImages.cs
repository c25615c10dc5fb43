/*
 * Drives a modal dialog where the user finds a plant picture, either through a remote plant search
 * service or in a local plant list file, or picks a custom image file, and returns the chosen file
 * and caption to the caller as one string. GetResults stores the caller's window and initial
 * search values, shows the form, and afterwards builds the result from _sFile, the checkboxes and
 * the CommonName and BotanicalName properties. Online searches are asynchronous: ExecuteOPDSearch
 * starts BeginSearch, SearchCallback marshals the results to UpdateUI, and picking a row fetches
 * details and starts RetrieveImages on a worker thread, which hands bitmaps to UpdateImages. Plant
 * list searches load a PlantRepository on demand and bind matching Plant objects to the same list
 * box, and _CurrentDataSource tells the selection handler which kind of item it holds. The
 * _opInProgress flag is shared by all these paths and blocks closing while it is set; options and
 * the last search are kept in the user's registry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DSErrorHandler;
using Microsoft.Win32;

#region serialization and Service Client references
using System.ServiceModel;
using System.ServiceModel.Security;

using Guid = System.String;
using GarvoLio;
#endregion

namespace ImageInserter
{
    public partial class frmImages : Form
    {
        /// <summary>
        /// Read from HKEY_LOCAL_MACHINE in LoadSettings to get the serial number, which becomes the
        /// password for the search service. PREFSKEY names the same path apart from letter case;
        /// registry key names are case-insensitive, but PREFSKEY is opened under HKEY_CURRENT_USER
        /// instead.
        /// </summary>
        private const string SERIALKEY = @"SOFTWARE\Obdeno\GarvoLio\4.5\USER";
        private const string SERIALVAL = "SerialNum";

        /// <summary>
        /// Machine-wide key read in LoadSettings; only URLBASEVAL is fetched from it there, into
        /// _urlBase.
        /// </summary>
        private const string GARVOLIOKEY = @"SOFTWARE\BravoLin\GarvoLio";
        private const string INSTALLEDVAL = "InstalledDir";
        private const string URLBASEVAL = "PlantDetailUrlBase";

        /// <summary>
        /// Opened under HKEY_CURRENT_USER; its Prefs value is a folder whose rasters subfolder
        /// becomes the image cache that SelectImage writes to.
        /// </summary>
        private const string PREFSKEY = @"SOFTWARE\Obdeno\GarvoLio\4.5\User";
        private const string PREFSVAL = "Prefs";

        /// <summary>
        /// Per-user store for the three checkbox choices and the last search text, read by
        /// LoadSettings and written by SaveSettings. REG_KEY holds the same path and keeps the last
        /// browsed image folder there as well.
        /// </summary>
        private const string LOCALKEY = @"SOFTWARE\GarvoLio\Design\ImageInserter";
        private const string BORDERVAL = "Border";
        private const string COMMONVAL = "Common";
        private const string BOTVAL = "Botanical";
        private const string LASTSEARCH = "Last";

        /// <summary>
        /// Its MyPlants DWORD is read into _MyPlantsLoc; a nonzero value pins the data source to
        /// the online service.
        /// </summary>
        private const string MYPLANTSKEY = @"SOFTWARE\GarvoLio\Design\SoftscapeLabeling";
        private const string MYPLANTSVAL = "MyPlants";

        /// <summary>
        /// Holds the path of the plant list file that ReloadPLEData opens and SavePLEChanges writes
        /// back; see PlantListEditorFile.
        /// </summary>
        private const string PLEFILEPATHKEY = @"SOFTWARE\GarvoLio\PlantListEditor";
        private const string PLEFILEPATHVAL = "LastOpenedFilePath";

        /// <summary>
        /// Shared service client for searches and detail lookups made on the UI thread. After a
        /// failed search SearchCallback aborts it, which leaves it Closed, and ExecuteOPDSearch
        /// then replaces it with a new instance.
        /// </summary>
        OPD.PlantSearchServiceClient _searchClient = new OPD.PlantSearchServiceClient();
        
        string REG_KEY = @"SOFTWARE\GarvoLio\Design\ImageInserter";
        string REG_VALUE = "LastImageDirectory";
        
        string _serialNumber = "";
        /// <summary>
        /// Values taken from resources. _actionUUID is the service user name. The two sizes are
        /// parsed with Int32.Parse while the form is constructed, so a non-numeric resource makes
        /// construction throw. _fullSize becomes part of the cache file name.
        /// </summary>
        string _actionUUID = Properties.Resources.ActionUUID;
        int _thumbnailSize = (int)Int32.Parse(Properties.Resources.ThumbnailSize);
        int _fullSize = (int)Int32.Parse(Properties.Resources.FullSize);        
        bool _bBorder = false;
        bool _bCommonName = false;
        bool _bBotanicalName = false;
        private string _urlBase = "";
        private string _sImageCacheLocation = "";
        private string _sInitialSearchString = "";
        private string _sInitialPlantIdentifier = "";
        private string _sInitialHorticopiaId = "";
        string _sFile = "";
        string _sLastSearch = "";
        string _strCustomPicture = "";
        /// <summary>
        /// Caller's window handle from GetResults; ShowDialog uses it as owner and SetDSFocus
        /// brings it forward. Zero means there is no window to refocus.
        /// </summary>
        IntPtr _ParentWindow = IntPtr.Zero;
        /// <summary>
        /// Set while a search, detail lookup or image download is pending. frmImages_FormClosing
        /// refuses to close while it is true, and radUseOnline_CheckedChanged skips starting a new
        /// download. Each path that sets it has to clear it on both success and failure.
        /// </summary>
        bool _opInProgress = false;
        /// <summary>
        /// Loaded by ReloadPLEData on the first plant list search and kept for the life of the
        /// form. The Plant objects bound to the list are this repository's own items, so flags
        /// changed on _selectedPLEPlant reach the file when SavePLEChanges runs.
        /// </summary>
        PlantRepository _plantData = null;
        OPD.PlantDetail _selectedPlant = null;
        GarvoLio.Plant _selectedPLEPlant = null;
        /// <summary>
        /// Id of the last online image handled by RetrieveImages; 0 means no online image is
        /// loaded. DisableControls enables Insert only when it is nonzero, and btnInsert_Click uses
        /// it to pick the cache-file branch.
        /// </summary>
        int _CurrentImageID = 0;
        /// <summary>
        /// Nonzero forces the online source: GetResults selects entry 0 in cboDatasource and
        /// disables it, and DisableControls and radCustom_CheckedChanged then leave the combo
        /// disabled.
        /// </summary>
        int _MyPlantsLoc = 0;
        /// <summary>
        /// Kind of item in the list box: 0 for OPD.SearchResponse rows from the service, 1 for
        /// GarvoLio.Plant rows from the plant list. lstSearchResults_SelectedIndexChanged switches
        /// on it, so it is set before each DataSource assignment.
        /// </summary>
        int _CurrentDataSource = 0;
        int _CurrentMode = 0;
        string _sCurrentBotanical = "";
        string _sCurrentCommon = "";
        /// <summary>
        /// Placeholder picture loaded from an embedded resource in LoadSettings and shown whenever
        /// a plant has no usable image.
        /// </summary>
        Image _imgNA = null;

        /// <summary>
        /// Used by SetDSFocus to hand the foreground back to the caller's window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void SetForegroundWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string classname, string title);

        /// <summary>
        /// Last folder a custom image was picked from, kept under REG_KEY in HKEY_CURRENT_USER. The
        /// getter returns an empty string when the key is missing and null when the key exists
        /// without the value; the setter creates the key on first use. Registry errors go to the
        /// shared error handler and are otherwise swallowed.
        /// </summary>
        public string LastImageDirectory
        {
            get
            {
                try
                {
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(REG_KEY);
                    if(rk != null)
                        return (string)rk.GetValue(REG_VALUE);
                    else
                        return "";
                }
                catch(Exception x)
                {
                    DSErrorHandler.ErrorHandler.HandleError(x);
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(REG_KEY, true);
                    if(rk == null)
                        rk = Registry.CurrentUser.CreateSubKey(REG_KEY, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if(rk != null)
                        rk.SetValue(REG_VALUE, value);
                }
                catch(Exception x)
                {
                    DSErrorHandler.ErrorHandler.HandleError(x);
                }
            }
        }
        
        /// <summary>
        /// Shows a file picker for JPEG or TIFF files that opens in LastImageDirectory, and returns
        /// the chosen path, or an empty string on cancel or error. The dialog result is never read;
        /// an empty FileName is what marks a cancel. A successful pick also stores its folder for
        /// the next time.
        /// </summary>
        public string GetCustomImage()
        {
            try
            {
                OpenFileDialog res = new OpenFileDialog();
                res.InitialDirectory = this.LastImageDirectory;
                res.Title = "Select Custom Image";
                res.Filter = "JPEG Images (*.jpg)|*.jpg;*.jpeg|Tiff Images (*.tif)|*.tif;*.tiff";
                res.ShowDialog();
                string strFile = res.FileName;

                if(strFile.Length > 0)
                {
                    // The folder of the file, giving "C:\pics" from "C:\pics\oak.jpg".
                    this.LastImageDirectory = Path.GetDirectoryName(strFile);
                    return strFile;
                }
                else
                    return "";
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
                return "";
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because LoadSettings writes the checkboxes, search
        /// text and data-source combo that it creates.
        /// </summary>
        public frmImages()
        {
            InitializeComponent();
            LoadSettings();
        }


        /// <summary>
        /// Entry point for the caller: shows the form modally over ParentWindow and returns the
        /// insert result. The string begins with 1 or 0 for the border box, then the selected
        /// names, then a bar and the image path. For example, border on, both name boxes on,
        /// botanical Quercus alba and common White Oak gives 1Quercus alba (White Oak)|path. An
        /// empty string means nothing was inserted.
        /// </summary>
        public string GetResults(IntPtr ParentWindow, string HorticopiaId, string PlantIdentifier, string SearchString)
        {
            _ParentWindow = ParentWindow;
            _sInitialSearchString = SearchString;
            _sInitialPlantIdentifier = PlantIdentifier;
            _sInitialHorticopiaId = HorticopiaId;


            // With the online source pinned, a plant list identifier cannot be used, so it is
            // cleared before frmImages_Load reads it.
            if(_MyPlantsLoc != 0)
            {
                _sInitialPlantIdentifier = "";
                cboDatasource.SelectedIndex = 0;
                cboDatasource.Enabled = false;
            }

            // ShowDialog blocks until Insert hides the form or the form closes; frmImages_Load
            // runs inside it and starts any initial search.
            SetDSFocus();
            this.ShowDialog(new WindowWrapper(ParentWindow));
            SetDSFocus();

            // _sFile is set only by btnInsert_Click and is cleared by Cancel, so its length
            // decides between a result and an empty return.
            if(_sFile.Length > 0)
            {
                //return the contents
                string strRet = this.chkBorder.Checked ? "1" : "0";
                if(this.chkBotanical.Checked)
                    strRet += BotanicalName;
                // The common name is put in parentheses only when it follows a botanical name.
                // With only the common box checked it is appended bare, so border off gives 0White
                // Oak|path.
                if(this.chkCommon.Checked)
                {
                    if(this.chkBotanical.Checked)
                        strRet += " (" + CommonName + ")";
                    else
                        strRet += CommonName;
                }
                strRet += "|" + _sFile;
                return strRet;
            }
            else
                return "";
        }

        #region Picture functions

        /// <summary>
        /// Saves the picture now shown in picImage to the image cache as JPEG and returns that
        /// path. The name joins the cache folder, the image id and _fullSize, so image 42 with a
        /// _fullSize of 800 gives the file 42_800.opd in the cache, and an existing file of that
        /// name is overwritten. On error it returns an empty string, which GetResults treats as no
        /// result.
        /// </summary>
        private string SelectImage(int ImageID)
        {
            try
            {
                _opInProgress = true;
                //write the displayed image to the local image cache
                string strFile = _sImageCacheLocation + ImageID.ToString() + "_" + _fullSize.ToString() + ".opd";
                FileStream fs = new FileStream(strFile, System.IO.FileMode.Create);
                Bitmap newBitmap = (Bitmap)picImage.Image;
                System.IO.MemoryStream mem = new MemoryStream();
                newBitmap.Save(mem, System.Drawing.Imaging.ImageFormat.Jpeg);
                // Four bytes valued 0, 1, 2 and 3 go into the memory stream after the JPEG data,
                // so the file holds the JPEG bytes followed by these four.
                for(int i = 0; i < 4; i++)
                    mem.WriteByte((byte)i);
                // GetBuffer can return an array longer than the data written, so only mem.Length
                // bytes are copied to the file.
                fs.Write(mem.GetBuffer(), 0, (Int32)mem.Length);
                fs.Close();
                mem.Close();
                return strFile;
            }
            catch(Exception x)
            {
                _opInProgress = false;
                DSErrorHandler.ErrorHandler.HandleError(x);
                return "";
            }
        }

        /// <summary>
        /// Gives the path back unchanged; no image is copied to the cache on this path.
        /// </summary>
        private string SelectImage(string ImagePath)
        {
            try
            {
                return ImagePath;
            }
            catch(Exception x)
            {
                _opInProgress = false;
                DSErrorHandler.ErrorHandler.HandleError(x);
                return "";
            }
        }

        #endregion

        /// <summary>
        /// Locks or unlocks the search controls around long operations. Unlocking does not restore
        /// everything: Insert comes back only when _CurrentImageID is nonzero, and the data-source
        /// combo only when _MyPlantsLoc is 0. Browse, the caption button and the option checkboxes
        /// are not touched here.
        /// </summary>
        private void DisableControls(bool bDisable)
        {
            try
            {
                if(bDisable)
                {
                    txtSearch.Enabled = false;
                    lstSearchResults.Enabled = false;
                    btnSearch.Enabled = false;
                    btnInsert.Enabled = false;
                    radCustom.Enabled = false;
                    radNormal.Enabled = false;
                    cboDatasource.Enabled = false;
                }
                else
                {
                    txtSearch.Enabled = true;
                    lstSearchResults.Enabled = true;
                    btnSearch.Enabled = true;
                    radCustom.Enabled = true;
                    radNormal.Enabled = true;
                    if(_CurrentImageID != 0)
                        btnInsert.Enabled = true;
                    if(_MyPlantsLoc == 0)
                        cboDatasource.Enabled = true;
                }
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Starts an asynchronous name search on the service and returns at once; SearchCallback
        /// finishes the work. Text of fewer than three characters is refused before any state
        /// changes. When IsHorticopiaId is true, SearchString is an identifier sent as the name,
        /// while the text box and _sLastSearch show the caller's initial search text instead.
        /// </summary>
        private void ExecuteOPDSearch(string SearchString, bool IsHorticopiaId)
        {
            try
            {
                //validate search request
                if(SearchString.Length < 3)
                {
                    MessageBox.Show(this, "You must enter a minimum of three characters for a search across the Online Plant Database.", "Search too General", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                _opInProgress = true;

                if(!IsHorticopiaId)
                    _sLastSearch = SearchString;
                else
                {
                    txtSearch.Text = _sInitialSearchString;
                    _sLastSearch = _sInitialSearchString;
                }

                //build a search request object
                OPD.SearchRequest sr = new OPD.SearchRequest();
                sr.Name = SearchString;

                //disable controls
                DisableControls(true);

                //show "Searching: message
                pnlSearching.Visible = true;
                lblSearching.Text = "Searching...";
                pnlSearching.Refresh();

                //clear out image and image name
                picImage.Image = null;
                lblImages.Text = "Available Images";

                //call endpoint to do search and populate results
                //we use a callback to allow the UI to remain responsive during the search operation
                var callback = new AsyncCallback(SearchCallback);
                // A client aborted after an earlier failure is Closed and cannot be used again, so
                // a new one is made here.
                if(_searchClient.State == CommunicationState.Closed)
                    _searchClient = new OPD.PlantSearchServiceClient();

                // Credentials are filled in only while the user name is still empty, so the first
                // path to use a client decides them. This path uses the serial number alone as
                // password; the detail and image calls elsewhere append an underscore and the
                // machine name.
                if(_searchClient.ClientCredentials.UserName.UserName == null)
                {
                    _searchClient.ClientCredentials.UserName.UserName = _actionUUID;
                    _searchClient.ClientCredentials.UserName.Password = _serialNumber;
                }
                // The client is passed as the async state, so SearchCallback ends the call on the
                // same instance even if _searchClient has been replaced meanwhile.
                _searchClient.BeginSearch(sr, callback, _searchClient);
            }
            catch(Exception x)
            {
                // Undoes the UI changes and clears the flag when the search could not even be
                // started.
                _opInProgress = false;
                pnlSearching.Visible = false;
                DisableControls(false);
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Finds one plant in the plant list by Id, comparing the Id's ToString with the string
        /// Guid, and binds the matches to the result list. Unlike ExecutePLESearch it shows a
        /// loading window while the list file is read. If the file still cannot be loaded it
        /// returns without touching the search UI.
        /// </summary>
        private void ExecutePLESearchByPlant(string Guid)
        {
            try
            {
                txtSearch.Text = _sInitialSearchString;

                if(_plantData == null)
                {
                    //show "Loading"
                    frmLoading fl = new frmLoading();
                    fl.Show();
                    fl.Refresh();
                    this.ReloadPLEData();
                    fl.Hide();
                }

                if(_plantData == null)
                    return;

                _opInProgress = true;

                //disable controls
                DisableControls(true);

                //show "Searching: message
                pnlSearching.Visible = true;
                lblSearching.Text = "Searching...";
                pnlSearching.Refresh();

                //clear out image and image name
                picImage.Image = null;
                lblImages.Text = "Available Images";

                //do the search
                // Execute the query and use OrderBy for this.
                IEnumerable<Plant> plants = from p in _plantData.PlantList.Items
                                            where p.Id.ToString() == Guid
                                            orderby p.BotanicalName ascending
                                            select p;

                // Convert query results to array.
                var array1 = plants.ToArray();
                if(this.radBotanical.Checked)
                    this.lstSearchResults.DisplayMember = "BotanicalName";
                else
                    this.lstSearchResults.DisplayMember = "CommonName";
                // The source flag changes to 1 only when something matched, and before DataSource
                // is set, because binding rows can raise the selection handler that reads it. With
                // no match the flag keeps its earlier value.
                if(array1.Length > 0)
                {
                    _CurrentDataSource = 1;
                    this.lblSearchResults.Text = String.Format("Search results ({0} found)", array1.Length);
                }
                else
                {
                    this.lblSearchResults.Text = "Search results (None found)";
                    DisableControls(false);
                    _opInProgress = false;
                }
                this.lstSearchResults.DataSource = array1;
                pnlSearching.Visible = false;
                DisableControls(false);
                _opInProgress = false;
            }
            catch(Exception x)
            {
                _opInProgress = false;
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Filters the loaded plant list with WhereFunction, sorts by botanical name and binds the
        /// result. The filter reads txtSearch itself rather than SearchString; both callers pass
        /// the trimmed text box value, so the two agree. An empty text box lists every plant.
        /// </summary>
        private void ExecutePLESearch(string SearchString)
        {
            try
            {
                if(_plantData == null)
                    ReloadPLEData();

                if(_plantData == null)
                    return;

                _opInProgress = true;

                _sLastSearch = SearchString;


                //disable controls
                DisableControls(true);

                //show "Searching: message
                pnlSearching.Visible = true;
                lblSearching.Text = "Searching...";
                pnlSearching.Refresh();

                //clear out image and image name
                picImage.Image = null;
                lblImages.Text = "Available Images";

                //do the search
                // Execute the query and use OrderBy for this.
                IEnumerable<Plant> plants = _plantData.PlantList.Items
                                            .Where(WhereFunction())
                                            .OrderBy(p => p.BotanicalName);

                // Convert query results to array.
                var array1 = plants.ToArray();
                if(this.radBotanical.Checked)
                    this.lstSearchResults.DisplayMember = "BotanicalName";
                else
                    this.lstSearchResults.DisplayMember = "CommonName";
                // Same ordering as the search by plant: the flag changes only on a hit, and before
                // the rows are bound.
                if(array1.Length > 0)
                {
                    _CurrentDataSource = 1;
                    this.lblSearchResults.Text = String.Format("Search results ({0} found)", array1.Length);
                }
                else
                {
                    this.lblSearchResults.Text = "Search results (None found)";
                    DisableControls(false);
                    _opInProgress = false;
                }
                this.lstSearchResults.DataSource = array1;
                pnlSearching.Visible = false;
                DisableControls(false);
                _opInProgress = false;
            }
            catch(Exception x)
            {
                _opInProgress = false;
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Builds the plant list filter. The current culture and the trimmed search text are
        /// captured once, when the filter is built, not for each plant. A plant matches when the
        /// text is empty, or when either name contains the text ignoring case; oak matches a common
        /// name of White Oak. A plant with both names null never matches a non-empty search. If
        /// building fails, the returned filter rejects every plant.
        /// </summary>
        private Func<Plant, bool> WhereFunction()
        {
            try
            {
                var cc = System.Threading.Thread.CurrentThread.CurrentCulture;
                var searchFor = txtSearch.Text.Trim();
                return
                     p =>
                     {
                         if(searchFor.Length > 0)
                         {
                             if(p.BotanicalName == null && p.CommonName == null)
                                 return false;
                             else
                                 if(!((p.BotanicalName != null && p.BotanicalName.ToLower(cc).Contains(searchFor.ToLower(cc))) || (p.CommonName != null && p.CommonName.ToLower(cc).Contains(searchFor.ToLower(cc)))))
                                     return false;
                         }
                         return true;
                     };
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
                return p => { return false; };
            }
        }


        /// <summary>
        /// Runs on a thread chosen by the service client when BeginSearch completes, so every UI
        /// change goes through Invoke. EndSearch rethrows any failure of the call, and the catches
        /// turn it into a message. Each failure path clears the flag, restores the controls and
        /// aborts the shared client, so the next search builds a new one.
        /// </summary>
        private void SearchCallback(IAsyncResult ar)
        {
            try
            {
                var searchClient = (OPD.PlantSearchServiceClient)ar.AsyncState;
                var searchResult = searchClient.EndSearch(ar);


                // UpdateUI runs on the UI thread with the response array; Invoke waits until it
                // has finished.
                this.Invoke(new UpdateUIDelegate(UpdateUI), new object[] { searchResult });
            }
            catch(TimeoutException)
            {
                // TimeoutException is not a CommunicationException, so a timeout has its own catch
                // and message.
                _opInProgress = false;
                var sMsg = @"Your search request has been cancelled, because the server
is taking too long to respond

This can occur when searches are too general.
Please try a more specific search.";
                this.Invoke((MethodInvoker)delegate
                {
                    pnlSearching.Visible = false;
                    DisableControls(false);
                    MessageBox.Show(this, sMsg, "Search Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                });

                //reset client connection
                _searchClient.Abort();
            }
            catch(CommunicationException ex)
            {
                _opInProgress = false; 
                var sMsg = "";
                // The type checks compare exact types, so a subclass of either falls through to
                // the later tests. The text test needs the phrase after position 0; a message that
                // starts with it does not match.
                if(ex.GetType() == typeof(EndpointNotFoundException))
                {
                    sMsg = @"Garvolio was unable to connect to garvolio.com to perform your
search.  Please check your connection to the internet, and try again.";
                }
                else if(ex.GetType() == typeof(MessageSecurityException))
                {
                    sMsg = @"Your subscription to this feature could not be verified.

You may not have a valid subscription, or your subscription may have expired..";
                }
                else if(ex.Message.IndexOf("security negotiation") > 0)
                {
                    sMsg = @"Your subscription to this feature could not be verified.

You may not have a valid subscription, or your subscription may have expired..";
                }
                else
                {
                    sMsg = @"Your search request resulted in an error being returned
from the server.

This can occur when searches are too general.
Please try a more specific search.";
                }

                this.Invoke((MethodInvoker)delegate
                {
                    pnlSearching.Visible = false;
                    DisableControls(false);
                    MessageBox.Show(this, sMsg, "Search Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                });

                //reset client connection
                _searchClient.Abort();
            }
            catch(Exception x)
            {
                // Any other failure goes to the shared error handler after the UI has been
                // restored.
                _opInProgress = false;
                this.Invoke((MethodInvoker)delegate { pnlSearching.Visible = false; DisableControls(false); });
                DSErrorHandler.ErrorHandler.HandleError(x);
                //reset client connection
                _searchClient.Abort();
            }
        }

        /// <summary>
        /// Binds the service results to the list on the UI thread, showing the name kind chosen in
        /// the Display radios. _CurrentDataSource is set to 0 before binding so the selection
        /// handler reads the rows as OPD.SearchResponse. Only an empty result clears _opInProgress
        /// and unlocks the controls here; with results they stay locked, and UpdateImages is where
        /// the selection path unlocks them.
        /// </summary>
        private void UpdateUI(object data)
        {
            try
            {
                OPD.SearchResponse[] res = (OPD.SearchResponse[])data;

                //set the display member based on the users preference
                if(this.radBotanical.Checked)
                    this.lstSearchResults.DisplayMember = "BotanicalName";
                else
                    this.lstSearchResults.DisplayMember = "CommonName";

                _CurrentDataSource = 0;
                this.lstSearchResults.DataSource = res;
                //show "No matches found" if empty
                if(res.Length > 0)
                    this.lblSearchResults.Text = String.Format("Search results ({0} found)", res.Length);
                else
                {
                    this.lblSearchResults.Text = "Search results (None found)";
                    DisableControls(false);
                    _opInProgress = false;
                }
                pnlSearching.Visible = false;
            }
            catch(Exception x)
            {
                _opInProgress = false;
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Both delegates are bound to handlers that take object; C# accepts this because the array
        /// parameters are reference types that convert to object.
        /// </summary>
        public delegate void UpdateImagesDelegate(Bitmap[] data);

        public delegate void UpdateUIDelegate(OPD.SearchResponse[] data);

        /// <summary>
        /// Worker-thread body started with a plant's image id array. It downloads each image by id
        /// into a Bitmap and passes the whole array to UpdateImages on the UI thread.
        /// _CurrentImageID ends as the last id processed, so ids 7 and 9 leave it at 9; an empty
        /// array leaves it at the 0 the caller set.
        /// </summary>
        private void RetrieveImages(object param)
        {
            try
            {
                _opInProgress = true;
                int[] lstImages = (int[])param;

                var theImage = new Bitmap[lstImages.Length];

                // Each download uses its own client rather than _searchClient, with the serial
                // number plus an underscore and the machine name as password.
                var searchClient = new OPD.PlantSearchServiceClient();
                searchClient.ClientCredentials.UserName.UserName = _actionUUID;
                searchClient.ClientCredentials.UserName.Password = _serialNumber + "_" + Environment.MachineName;

                int i = 0;
                foreach(int s in lstImages)
                {
                    byte[] theBytes = searchClient.GetPlantImageById(s);

                    MemoryStream ms = new MemoryStream(theBytes);

                    Bitmap newBitmap = new Bitmap(ms);

                    _CurrentImageID = s;
                    theImage[i++] = newBitmap;
                }
                this.Invoke(new UpdateImagesDelegate(UpdateImages), new object[] { theImage });
            }
            catch(Exception x)
            {
                // This runs off the UI thread, so the controls are restored through Invoke before
                // the error is reported.
                this.Invoke((MethodInvoker)delegate { pnlSearching.Visible = false; DisableControls(false); });
                _opInProgress = false;
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }        

        /// <summary>
        /// Shows the first downloaded bitmap and, for service rows, fills the caption labels and
        /// puts the name not shown in the list into the header; with botanical names listed, the
        /// header shows the common name. Plant list rows already had their labels set by the
        /// selection handler. Each download ends here by refocusing the list, clearing
        /// _opInProgress and unlocking the controls.
        /// </summary>
        private void UpdateImages(object data)
        {
            try
            {
                Bitmap[] theImages = (Bitmap[])data;

                //set the picturebox to the image
                if(theImages.Count() > 0)
                {
                    picImage.Image = (Image)theImages[0];
                    if(lstSearchResults.SelectedItem.GetType() == typeof(OPD.SearchResponse))
                    {
                        lblCommon.Text = ((OPD.SearchResponse)lstSearchResults.SelectedItem).CommonName;
                        lblBotanical.Text = ((OPD.SearchResponse)lstSearchResults.SelectedItem).BotanicalName;
                    }
                }
                if(lstSearchResults.SelectedItem.GetType() == typeof(OPD.SearchResponse))
                    lblImages.Text = this.radBotanical.Checked ? ((OPD.SearchResponse)lstSearchResults.SelectedItem).CommonName : ((OPD.SearchResponse)lstSearchResults.SelectedItem).BotanicalName;

                lstSearchResults.Focus();
                _opInProgress = false;
                DisableControls(false);
                pnlSearching.Visible = false;
            }            
            catch(Exception x)
            {
                pnlSearching.Visible = false;
                _opInProgress = false;
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Loads the last settings from the user's local store
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                // The placeholder image is loaded first, so _imgNA is set even when a later
                // registry read fails.
                var a = System.Reflection.Assembly.GetExecutingAssembly();
                var st = a.GetManifestResourceStream("ImageInserter.Resources.imgna.jpg");
                _imgNA = Image.FromStream(st);

                // Each read assumes its key and value exist. A missing one throws, and the catch
                // then skips every later step, including the checkbox and search text setup below.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(SERIALKEY, false);
                _serialNumber = rk.GetValue(SERIALVAL).ToString();
                rk = Registry.LocalMachine.OpenSubKey(GARVOLIOKEY, false);
                _urlBase = rk.GetValue(URLBASEVAL).ToString();
                rk = Registry.CurrentUser.OpenSubKey(PREFSKEY, false);
                _sImageCacheLocation = rk.GetValue(PREFSVAL).ToString() + @"\rasters\";

                rk = Registry.CurrentUser.OpenSubKey(MYPLANTSKEY);
                // The cast needs a DWORD value; any other kind throws the same way.
                _MyPlantsLoc = (int)rk.GetValue(MYPLANTSVAL);

                //get user settings                
                rk = Registry.CurrentUser.OpenSubKey(LOCALKEY, true);
                // First run: the key is created with all three options on and an empty last
                // search.
                if(rk == null)
                {
                    //create registry key
                    rk = Registry.CurrentUser.CreateSubKey(LOCALKEY, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    rk.SetValue(BORDERVAL, 1, RegistryValueKind.DWord);
                    rk.SetValue(COMMONVAL, 1, RegistryValueKind.DWord);
                    rk.SetValue(BOTVAL, 1, RegistryValueKind.DWord);
                    rk.SetValue(LASTSEARCH, "", RegistryValueKind.String);
                    _bBorder = true;
                    _bBotanicalName = true;
                    _bCommonName = true;
                    _sLastSearch = "";
                }
                else
                {
                    // Any stored value other than 1 reads as off.
                    _bBorder = ((int)rk.GetValue(BORDERVAL) == 1) ? true : false;
                    _bBotanicalName = ((int)rk.GetValue(BOTVAL) == 1) ? true : false;
                    _bCommonName = ((int)rk.GetValue(COMMONVAL) == 1) ? true : false;
                    _sLastSearch = (string)rk.GetValue(LASTSEARCH);
                }

                chkBorder.Checked = _bBorder;
                chkBotanical.Checked = _bBotanicalName;
                chkCommon.Checked = _bCommonName;
                txtSearch.Text = _sLastSearch;
                // Index 0 is the online source, selected by default.
                cboDatasource.SelectedIndex = 0;

            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }

        }

        /// <summary>
        /// Writes the three checkbox states as 1 or 0 together with _sLastSearch. CreateSubKey
        /// opens the key when it already exists, so this works on the first run and later ones
        /// alike.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(LOCALKEY, RegistryKeyPermissionCheck.ReadWriteSubTree);
                rk.SetValue(BORDERVAL, chkBorder.Checked ? 1 : 0, RegistryValueKind.DWord);
                rk.SetValue(COMMONVAL, chkCommon.Checked ? 1 : 0, RegistryValueKind.DWord);
                rk.SetValue(BOTVAL, chkBotanical.Checked ? 1 : 0, RegistryValueKind.DWord);
                rk.SetValue(LASTSEARCH, _sLastSearch, RegistryValueKind.String);
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }

        }

        /// <summary>
        /// Enter runs the same search as the Search button, except that blank text is ignored here
        /// while the button passes it on. Combo index 0 is the online service; any other index is
        /// the plant list.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if(e.KeyCode == Keys.Enter)
                {
                    if(txtSearch.Text.Trim().Length > 0)
                    {
                        if(cboDatasource.SelectedIndex == 0)
                            ExecuteOPDSearch(txtSearch.Text.Trim(), false);
                        else
                        {
                            ExecutePLESearch(txtSearch.Text.Trim());
                        }
                    }
                }
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Loads the picture for the row the user picked; an index of -1, as when the list is
        /// cleared, does nothing. Service rows get their details synchronously on the UI thread and
        /// then download images on a new thread. Plant list rows show the online/custom radios and
        /// go to GetPLEPicture. Both paths store the names in CommonName and BotanicalName so
        /// GetResults can return them.
        /// </summary>
        private void lstSearchResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(lstSearchResults.SelectedIndex != -1)
                {
                    switch(_CurrentDataSource)
                    {
                        case 0:
                            _opInProgress = true;
                            pnlPLE.Visible = false;

                            if(_searchClient.ClientCredentials.UserName.UserName == null)
                            {
                                _searchClient.ClientCredentials.UserName.UserName = _actionUUID;
                                _searchClient.ClientCredentials.UserName.Password = _serialNumber + "_" + Environment.MachineName;
                            }

                            //disable controls
                            DisableControls(true);
                            // Cleared before the download so Insert stays off until RetrieveImages
                            // sets a new id.
                            _CurrentImageID = 0;
                            _selectedPlant = _searchClient.GetDetails(((OPD.SearchResponse)lstSearchResults.SelectedItem).Id);

                            //## set "Selected names for border, if border is to be added before image is inserted
                            CommonName = _selectedPlant.CommonName;
                            BotanicalName = _selectedPlant.BotanicalName;

                            Thread t = new Thread(new ParameterizedThreadStart(RetrieveImages));
                            pnlSearching.Visible = true;
                            lblSearching.Text = "Retrieving image...";
                            pnlSearching.Refresh();
                            // The worker receives the image id array from the detail record. This
                            // method returns while the download runs and leaves the flag set for
                            // UpdateImages to clear.
                            t.Start(_selectedPlant.Images);
                            break;
                        case 1:
                            _CurrentImageID = 0;
                            pnlPLE.Visible = true;
                            GarvoLio.Plant p = (GarvoLio.Plant)lstSearchResults.SelectedItem;
                            _selectedPLEPlant = p;
                            //## set "Selected names for border, if border is to be added before image is inserted
                            CommonName = p.CommonName;
                            BotanicalName = p.BotanicalName;

                            lblBotanical.Text = p.BotanicalName;
                            lblCommon.Text = p.CommonName;

                            GetPLEPicture(p);

                            break;
                    }
                }


            }
            catch(Exception x)
            {
                pnlSearching.Visible = false;
                _opInProgress = false;
                DisableControls(false);
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Shows the stored picture choice for a plant list entry. A plant marked for a custom
        /// picture gets that file from disk, with Insert enabled only when the file exists.
        /// Otherwise an identifier longer than one character leads to a detail lookup and an image
        /// download on a worker thread, and a shorter one shows the placeholder.
        /// </summary>
        private void GetPLEPicture(Plant p)
        {
            try
            {
                if(p.UseCustomPicture)
                {
                    // Checking the radio raises radUseCustom_CheckedChanged when its state
                    // changes, and that handler resets _CurrentImageID to 0, so Insert takes the
                    // custom-picture branch.
                    radUseCustom.Checked = true;
                    if(File.Exists(p.CustomPicture))
                    {
                        Image im = Image.FromFile(p.CustomPicture);
                        picImage.Image = im;
                        btnInsert.Enabled = true;
                    }
                    else
                    {
                        picImage.Image = _imgNA;
                        btnInsert.Enabled = false;
                    }

                }
                else
                {
                    radUseOnline.Checked = true;
                    if(p.HorticopiaId.Length > 1)
                    {
                        _opInProgress = true;

                        if(_searchClient.ClientCredentials.UserName.UserName == null)
                        {
                            _searchClient.ClientCredentials.UserName.UserName = _actionUUID;
                            _searchClient.ClientCredentials.UserName.Password = _serialNumber + "_" + Environment.MachineName;
                        }

                        DisableControls(true);
                        pnlSearching.Visible = true;
                        lblSearching.Text = "Retrieving image...";
                        pnlSearching.Refresh();

                        _CurrentImageID = 0;
                        OPD.PlantDetail plant = _searchClient.GetDetailsByHorticopiaId(p.HorticopiaId);
                        Thread t = new Thread(new ParameterizedThreadStart(RetrieveImages));
                        t.Start(plant.Images);

                    }
                    else
                    {
                        picImage.Image = _imgNA;
                    }
                }
            }
            catch(Exception x)
            {
                _opInProgress = false;
                pnlSearching.Visible = false;
                DisableControls(false);
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        #region UI Events

        /// <summary>
        /// Centres the searching panel over the result list after a resize. For a list at left 8
        /// and 260 wide with the 208-wide panel, Left becomes 8 + (130 - 104) = 34.
        /// </summary>
        private void frmImages_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                pnlSearching.Left = lstSearchResults.Left + (int)(lstSearchResults.Width / 2.0 - (pnlSearching.Width / 2.0));
                pnlSearching.Top = lstSearchResults.Top + (int)(lstSearchResults.Height / 2.0 - (pnlSearching.Height / 2.0));
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Switches the list text to botanical names without rebinding; the common handler mirrors
        /// it. Only the newly checked button acts, so unchecking the other one here does not start
        /// a loop.
        /// </summary>
        private void radBotanical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(radBotanical.Checked)
                {
                    lstSearchResults.DisplayMember = "BotanicalName";
                    radCommon.Checked = false;
                }
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        private void radCommon_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(radCommon.Checked)
                {
                    lstSearchResults.DisplayMember = "CommonName";
                    radBotanical.Checked = false;
                }
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Same routing as Enter in the search box, except that blank text reaches the search
        /// methods: the online search rejects it as under three characters, and the plant list
        /// search lists every plant.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if(cboDatasource.SelectedIndex == 0)
                    ExecuteOPDSearch(txtSearch.Text.Trim(), false);
                else
                {
                    ExecutePLESearch(txtSearch.Text.Trim());
                }
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Settles the result and hides the form, which ends ShowDialog in GetResults. The branches
        /// are tried in order: a browsed custom file, then a downloaded online image, then a plant
        /// list entry set to use its custom picture. If none applies, for example a plant list
        /// entry on the online option with no image loaded, nothing happens.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            try
            {
                if(_strCustomPicture.Length > 0)
                {

                    // Settings are saved before the name boxes are forced below, so the stored
                    // choices stay the user's own. The caption becomes the common name and the
                    // botanical box is cleared, so GetResults returns only the caption.
                    SaveSettings();
                    if(lblCommon.Text.Length > 0)
                    {
                        chkCommon.Checked = true;
                        _sCurrentCommon = lblCommon.Text;
                    }
                    else
                        chkCommon.Checked = false;
                    chkBotanical.Checked = false;

                    _sFile = _strCustomPicture;

                    this.Hide();
                }
                else if(_CurrentImageID != 0)
                {
                    // Inserting an online image for a plant list entry marks that entry as not
                    // using its custom picture; SavePLEData then writes this to the list file.
                    if(_CurrentDataSource == 1 && _selectedPLEPlant != null)
                        _selectedPLEPlant.UseCustomPicture = false;
                    SaveSettings();

                    // Writes the shown picture to the cache; that path is what GetResults returns.
                    _sFile = SelectImage(this._CurrentImageID);

                    SavePLEData();

                    this.Hide();
                }
                else if(_selectedPLEPlant != null)
                {
                    //if the plant uses a custom picture, mark it as such and insert that picture.
                    SaveSettings();
                    // Only the custom option inserts here, returning the path stored with the
                    // plant as it is.
                    if(radUseCustom.Checked)
                    {
                        _selectedPLEPlant.UseCustomPicture = true;
                        _sFile = _selectedPLEPlant.CustomPicture;

                        SavePLEData();

                        this.Hide();
                    }



                }
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Clears the result so GetResults returns an empty string. Close still passes through
        /// FormClosing, so it is refused while an operation is pending.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _sFile = "";
            _selectedPlant = null;
            this.Close();
        }

        /// <summary>
        /// Picks the first action once the form loads, by priority: a plant list identifier longer
        /// than one character, then a service identifier longer than one character, then a
        /// non-empty search string; otherwise it only restores the last search text.
        /// </summary>
        private void frmImages_Load(object sender, EventArgs e)
        {
            if(_sInitialPlantIdentifier.Length > 1)
            {
                ExecutePLESearchByPlant(_sInitialPlantIdentifier);
            }
            else
            {
                if(_sInitialHorticopiaId.Length > 1)
                {
                    ExecuteOPDSearch(_sInitialHorticopiaId, true);
                }
                else
                {
                    if(_sInitialSearchString != "")
                    {
                        txtSearch.Text = _sInitialSearchString;
                        ExecuteOPDSearch(_sInitialSearchString, false);
                    }
                    else
                        txtSearch.Text = _sLastSearch;
                }
            }
        }

        /// <summary>
        /// Cancelling keeps the form open while background work may still Invoke onto it.
        /// </summary>
        private void frmImages_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(_opInProgress)
                e.Cancel = true;
        }

        /// <summary>
        /// Stores the options and last search on every close, Cancel included.
        /// </summary>
        private void frmImages_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSettings();
        }
        #endregion

        /// <summary>
        /// When a plant list entry is switched to its online picture, downloads it the way
        /// GetPLEPicture does, but skips the download while another operation is running. An
        /// identifier of one character or less shows the placeholder instead.
        /// </summary>
        private void radUseOnline_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(radUseOnline.Checked)
                {
                    if(_selectedPLEPlant != null)
                    {
                        if(_selectedPLEPlant.HorticopiaId.Length > 1)
                        {
                            if(!_opInProgress)
                            {
                                _opInProgress = true;

                                if(_searchClient.ClientCredentials.UserName.UserName == null)
                                {
                                    _searchClient.ClientCredentials.UserName.UserName = _actionUUID;
                                    _searchClient.ClientCredentials.UserName.Password = _serialNumber + "_" + Environment.MachineName;
                                }

                                DisableControls(true);
                                _CurrentImageID = 0;
                                OPD.PlantDetail plant = _searchClient.GetDetailsByHorticopiaId(_selectedPLEPlant.HorticopiaId);
                                Thread t = new Thread(new ParameterizedThreadStart(RetrieveImages));
                                t.Start(plant.Images);
                            }
                        }
                        else
                        {
                            picImage.Image = _imgNA;
                        }
                    }
                }
            }
            catch(Exception x)
            {
                _opInProgress = false;
                DisableControls(false);
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Shows the entry's custom picture file, or the placeholder when the file is missing.
        /// Resetting _CurrentImageID makes Insert take the custom-picture branch and stops
        /// DisableControls from enabling Insert for an online image.
        /// </summary>
        private void radUseCustom_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(radUseCustom.Checked)
                {
                    _CurrentImageID = 0;
                    if(_selectedPLEPlant != null)
                    {
                        if(File.Exists(_selectedPLEPlant.CustomPicture))
                            picImage.Image = Image.FromFile(_selectedPLEPlant.CustomPicture);
                        else
                        {
                            picImage.Image = _imgNA;
                        }
                    }
                }
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        private void cboDatasource_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Runs when Custom Image is checked and also when it is unchecked by picking Search For,
        /// since the two radios share a panel and only this one has a handler. Checking enters
        /// custom mode: results are cleared, the search is locked, Browse is enabled and Insert
        /// waits for a file. Unchecking restores the search controls but keeps the combo locked
        /// when _MyPlantsLoc is nonzero. Either way _strCustomPicture is cleared afterwards, so a
        /// file picked earlier is dropped.
        /// </summary>
        private void radCustom_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(radCustom.Checked)
                {
                    txtSearch.Enabled = false;
                    cboDatasource.Enabled = false;
                    btnSearch.Enabled = false;
                    lblCommon.Text = "";
                    lblBotanical.Text = "";
                    btnBrowse.Enabled = true;

                    //clear out the search results
                    lstSearchResults.DataSource = null;
                    lblSearchResults.Text = "Search Results";
                    _selectedPlant = null;
                    _selectedPLEPlant = null;
                    btnInsert.Enabled = false;
                    //set label to custom
                    lblImages.Text = "Custom Image";
                    pnlPLE.Visible = false;
                    picImage.Image = _imgNA;
                    btnCaption.Visible = true;
                    btnCaption.Enabled = false;

                    //disable the "Botanical/Common" radio buttons
                    radBotanical.Enabled = false;
                    radCommon.Enabled = false;

                    //disable the "Include botanical/common" checkboxes
                    chkBotanical.Enabled = false;
                    chkCommon.Enabled = false;
                }
                else
                {
                    txtSearch.Enabled = true;
                    if(_MyPlantsLoc == 0)
                        cboDatasource.Enabled = true;
                    btnSearch.Enabled = true;
                    btnBrowse.Enabled = false;
                    lblImages.Text = "Available Images";
                    picImage.Image = null;
                    btnCaption.Enabled = false;
                    btnCaption.Visible = false;

                    lblBotanical.Text = "";
                    lblCommon.Text = "";

                    //enable the "Botanical/Common" radio buttons
                    radBotanical.Enabled = true;
                    radCommon.Enabled = true;

                    //enable the "Include botanical/common" checkboxes
                    chkBotanical.Enabled = true;
                    chkCommon.Enabled = true;
                } _strCustomPicture = "";
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// After a pick, the file name without folder or extension becomes the caption and both
        /// Insert and Caption are enabled; a cancelled dialog turns both off.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                string strFile = GetCustomImage();
                if(strFile.Length > 0)
                {
                    _strCustomPicture = strFile;
                    lblCommon.Text = GetFileTitle(strFile);
                    picImage.Image = Image.FromFile(strFile);
                    picImage.SizeMode = PictureBoxSizeMode.Zoom;

                    btnInsert.Enabled = true;
                    btnCaption.Enabled = true;
                }
                else
                {
                    btnInsert.Enabled = false;
                    btnCaption.Enabled = false;
                }

            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        /// <summary>
        /// Returns the file name without its folder or last extension, so "C:\pics\oak.tree.jpg"
        /// gives "oak.tree". With no backslash or slash the whole string is used. A name whose only dot is
        /// its first character, like ".jpg", is kept whole.
        /// </summary>
        private string GetFileTitle(string filename)
        {
            int i = filename.LastIndexOfAny(new[] { '\\', '/' });
            string sName = filename.Substring(i + 1, filename.Length - (i + 1));
            int j = sName.LastIndexOf('.');
            if(j > 0)
                sName = sName.Substring(0, j);
            return sName;
        }

        /// <summary>
        /// Lets the user edit the custom image caption in a modal frmCaption. The caption is kept
        /// in lblCommon, which btnInsert_Click later returns as the common name.
        /// </summary>
        private void btnCaption_Click(object sender, EventArgs e)
        {
            try
            {
                frmCaption frmC = new frmCaption();
                frmC.Owner = this;
                frmC.CaptionText = lblCommon.Text;
                frmC.ShowDialog();
                if(!frmC.Canceled)
                    lblCommon.Text = frmC.CaptionText;

            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }
        #region PLE functions

        /// <summary>
        /// Path of the plant list file, kept in the user's registry. The getter returns an empty
        /// string when the key is missing and null when only the value is missing; the setter
        /// creates the key when needed. Unlike LastImageDirectory, errors here are not caught.
        /// </summary>
        public string PlantListEditorFile
        {
            get
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(PLEFILEPATHKEY);
                if(rk != null)
                    return (string)rk.GetValue(PLEFILEPATHVAL);
                else
                    return "";
            }
            set
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(PLEFILEPATHKEY, true);
                if(rk != null)
                    rk.SetValue(PLEFILEPATHVAL, value);
                else
                {
                    rk = Registry.CurrentUser.CreateSubKey(PLEFILEPATHKEY, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    rk.SetValue(PLEFILEPATHVAL, value);
                }
            }
        }

        public void SavePLEData()
        {
            SavePLEChanges();
        }

        /// <summary>
        /// Loads the plant list file into _plantData. With no stored path it uses My Plant List.dpl
        /// in the user's documents folder and stores that path. A missing file is created by saving
        /// an empty PlantList to it. An error before a repository is created leaves _plantData as
        /// it was, which the search methods check before use.
        /// </summary>
        public void ReloadPLEData()
        {
            try
            {
                pnlSearching.Visible = true;
                pnlSearching.Refresh();
                string strOpenFile = PlantListEditorFile;
                if(strOpenFile.Length == 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    sb.Append(Path.DirectorySeparatorChar);
                    sb.Append(@"My Plant List.dpl");
                    strOpenFile = sb.ToString();
                    PlantListEditorFile = strOpenFile;
                }

                if(File.Exists(strOpenFile))
                {
                    _plantData = new PlantRepository();
                    _plantData.OpenFile(strOpenFile);
                }
                else
                {
                    _plantData = new PlantRepository();
                    _plantData.SaveFile(new PlantList(), PlantListEditorFile);
                }
                pnlSearching.Visible = false;
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }

        }

        /// <summary>
        /// Brings the caller's window to the foreground when a handle was given; GetResults calls
        /// it before and after the dialog.
        /// </summary>
        public void SetDSFocus()
        {
            try
            {
                if(_ParentWindow != IntPtr.Zero)
                    SetForegroundWindow(_ParentWindow);
            }
            catch(Exception x)
            {
                DSErrorHandler.ErrorHandler.HandleError(x);
            }
        }

        public int Mode
        {
            get { return _CurrentMode; }
            set { _CurrentMode = value; }
        }

        /// <summary>
        /// Names of the current selection, set when a row is picked and read by GetResults; for a
        /// custom image btnInsert_Click puts the caption into the common name instead.
        /// </summary>
        public string CommonName
        {
            get { return _sCurrentCommon; }
            set { _sCurrentCommon = value; }
        }
        public string BotanicalName
        {
            get { return _sCurrentBotanical; }
            set { _sCurrentBotanical = value; }
        }

        /// <summary>
        /// Writes the whole loaded list back to the path in PlantListEditorFile, so flags changed
        /// on _selectedPLEPlant are stored; before any list has been loaded it does nothing.
        /// </summary>
        public void SavePLEChanges()
        {
            if(_plantData != null)
                _plantData.SaveFile(_plantData.PlantList, PlantListEditorFile);
        }

        #endregion
    }
}
