/*
 * Keeps the label tool's per-user settings and its material list, both backed by the current
 * user's DesignLabeling registry key. The constructor first seeds that key with defaults if it is
 * absent. It then reads the stored settings into fields and can optionally load the material list
 * file, whose path is also kept in the registry. The properties change only the in-memory fields,
 * so callers must call SaveSettings to write them back; the exception is MaterialFile, which reads
 * and writes the registry directly. The private registry readers return an empty string, -1 or a
 * given default for missing values instead of throwing.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel;
using Microsoft.Win32;
using DSErrorHandler;
using Panels;

namespace DesignLabeling
{
    #region Utility Class
    public class Utility
    {
        #region Member Data
        //Settings
        private string _SerialNumber = "";
        private string _dsVersion = "";
        private string _LilyUrl = "";
        private string _LilyUid = "";
        private string _LilyPwd = "";

        private int _AutoMinimize;
        private int _AutoRound;
        private int _UseQty;
        private int _ShowQty;
        private int _UseTakeoff;
        private int _DrawingUnits;
        private LabelType _LabelType;
        private SqlConnection _sqlConn;
        #endregion

        #region Enums
        /// <summary>Drawing units the host sets through SetUnits.</summary>
        public enum UnitsEnum { English = 0, Metric = 1 }
        /// <summary>A label's link: 1 material, 2 kit, 3 material then kit, 4 kit then material.</summary>
        public enum LinkTypeEnum { None = 0, Material = 1, Kit = 2, MaterialAndKit = 3, KitAndMaterial = 4 }
        #endregion

        #region Registry Key Constants
        private const string KEY_AUTOMINIMIZE = "AutoMinimize";
        private const string KEY_AUTOROUND = "AutoRound";
        private const string KEY_USEQTY = "UseQuantities";
        private const string KEY_SHOWQTY = "ShowQuantities";
        private const string KEY_USETAKEOFFLAYER = "UseTakeoff";
        private const string KEY_LINKTYPE = "LinkType";
        private const string KEY_LEGACYSERVER = "Servername";
        private const string KEY_LEGACYDATABASE = "DBName";
        private const string KEY_LILYURL = "LilyUrl";
        private const string KEY_LILYUID = "LilyUID";
        private const string KEY_LILYPWD = "LilyPWD";
        private const string KEY_LASTLABELTYPE = "LastLabelType";
        private const string LILY_SVC_PATH = "public/lilydata.svc";

        private const string KEY_SERIALNUMBER = "SerialNum";

        private const string KEY_DSVERSION = "version";
        private const string KEY_DESLABELING = @"SOFTWARE\GarvoLio\Design\DesignLabeling";
        private const string VAL_MATERIALFILE = "LastOpenedFilePath";
        #endregion

        #region Construction
        public Utility()
            : this(true)
        {
            //Default constructor calls loading with material data
        }

        public Utility(bool loadMaterialData)
        {
            try
            {
                // InitializeRegistry must run before LoadSettings so a first run finds default
                // values to read instead of falling back to -1 or empty strings.
                InitializeRegistry();
                LoadSettings();

                if (loadMaterialData)
                {
                    // Reloading can show a file dialog, so pass false to construct without any
                    // user interaction.
                    ReloadMaterialData();
                }
            }
            catch (Exception ex)
            {
                // Handle error through the Error Handler, will display and log message
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region Material Data Source
        /// <summary>
        /// This class only stores the connection; nothing here opens, uses or disposes it.
        /// </summary>
        public SqlConnection LegacyConnection
        {
            get { return _sqlConn; }
            set { _sqlConn = value; }
        }
        #endregion

        #region LineItems Work
        MaterialList _materialData;
        /// <summary>
        /// True while ReloadMaterialData is running, so other code can avoid using a list that is
        /// being replaced.
        /// </summary>
        public bool MaterialDataUpdating
        {
            get { return _materialDataUpdating; }
        }
        public MaterialList materialData
        {
            get { return _materialData; }
        }
        bool _materialDataUpdating;

        /// <summary>
        /// A new list gets one placeholder item with price 0 and measurement type 0, so a freshly
        /// created file is never empty.
        /// </summary>
        MaterialList CreateNewMaterialList()
        {
            MaterialList materialData = new MaterialList();
            MaterialListItem newItem = new MaterialListItem();
            newItem.Text = "<New Descriptive Label>";
            newItem.Price = 0.00M;
            newItem.MeasurementType = 0;
            materialData.Add(newItem);
            return materialData;
        }

        //
        //  Rule requires LineItems to initialized during correction, but not during edit so we make this twist
        //  to throw the data reload function into this utility class.
        //
        public bool ReloadMaterialData()
        {
            try
            {
                // Set first so the flag covers the dialog and file I/O below; both the success
                // path and the catch clear it.
                _materialDataUpdating = true;

                string materialFile = MaterialFile;                
                // No path is stored on first use, so a default file in the user's Personal folder
                // is created, saved and recorded. Because the file then exists, the next step
                // loads it back from disk.
                if (materialFile.Length == 0)
                {
                    materialFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Design Labels.dlb");
                    MaterialFile = materialFile;
                    _materialData = CreateNewMaterialList();
                    MaterialListLoader.Save(_materialData, materialFile);
                }

                // A recorded file that still exists is loaded directly. Otherwise the method tries
                // a fallback location and then a dialog.
                if (File.Exists(materialFile))
                    _materialData = MaterialListLoader.Load(materialFile);
                else
                {
                    string materialDir = Path.GetDirectoryName(materialFile);
                    // The check is case-insensitive because of ToLower. For a path like
                    // "...\Documents\Shop.dlb", it looks for "Shop.dlb" in the current user's
                    // Personal folder and, if that file exists, loads it and records the new path.
                    if( (!string.IsNullOrEmpty(materialDir)) &&
                        (materialDir.ToLower().Contains("documents")))
                    {
                        //
                        //  BUG #1639
                        //  file was originally saved when user was Administrator so my documents 
                        //  path was incorrect for this user.  Rather than force them to select a new
                        //  file - we will just move this over to the new user documents folder if it
                        //  exists.  If user elects not to use, they can easily browse and find something they 
                        //  prefer.
                        //
                        string fileName = Path.GetFileName(materialFile);
                        string newDir =
                            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
                        if (File.Exists(newDir))
                        {
                            _materialData = MaterialListLoader.Load(newDir);
                            MaterialFile = newDir;
                        }
                    }

                    // The dialog appears only if no list is held at this point. That covers the
                    // case where the fallback above found nothing, or where no earlier call loaded
                    // a list.
                    if (_materialData == null)
                    {
                        OpenOrSave rd = new OpenOrSave(ListType.Material);
                        DialogResult dr = rd.ShowDialog();
                        if (DialogResult.OK == dr)
                        {
                            string filename = rd.Filename;
                            // A name picked in the dialog that does not exist yet becomes a new
                            // placeholder list, which is saved at once so the recorded path points
                            // to a real file.
                            if (File.Exists(filename))
                                _materialData = MaterialListLoader.Load(filename);
                            else
                            {
                                _materialData = CreateNewMaterialList();
                                MaterialListLoader.Save(_materialData, filename);
                            }
                            MaterialFile = filename;
                        }
                        else
                        {
                            // Cancelling the dialog leaves _materialData null and reports failure
                            // to the caller.
                            return false;
                        }
                    }
                }

                _materialDataUpdating = false;                
                return true;
            }
            catch (Exception ex)
            {
                // Any load or save error discards the list, so callers see null rather than a
                // partially loaded one.
                _materialData = null;
                _materialDataUpdating = false;
                ErrorHandler.HandleError(ex);
                return false;
            }
        }

        public void SaveMaterialFile()
        {
            string materialFile = MaterialFile;
            // The fallback is the same "My Design Labels.dlb" default as in ReloadMaterialData,
            // built with the platform separator: "<Personal>" + '\' + "My Design Labels.dlb". The
            // path is recorded before saving.
            if (materialFile.Length == 0)
            {
                StringBuilder newFilename = new StringBuilder();
                newFilename.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                newFilename.Append(Path.DirectorySeparatorChar);
                newFilename.Append("My Design Labels.dlb");
                materialFile = newFilename.ToString();
                MaterialFile = materialFile;
            }

            MaterialListLoader.Save(_materialData, materialFile);
        }
        #endregion

        #region Settings
        public string MaterialFile
        {
            get
            {
                // The getter returns "" both when the key is missing and when the value is absent,
                // because of the GetValue default. Callers therefore test Length == 0 rather than
                // null.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY_DESLABELING);
                if (key != null)
                    return (string)key.GetValue(VAL_MATERIALFILE, "");

                return "";
            }
            set
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY_DESLABELING, true);
                if (key != null)
                {
                    key.SetValue(VAL_MATERIALFILE, value);
                    return;
                }

                // The key is created only when it could not be opened for writing, so setting a
                // path also works before InitializeRegistry has run.
                key = Registry.CurrentUser.CreateSubKey(KEY_DESLABELING, RegistryKeyPermissionCheck.ReadWriteSubTree);
                key.SetValue(VAL_MATERIALFILE, value);
            }
        }
        public void LoadSettings()
        {
            try
            {
                // Each read uses the one-argument GetRegIntegerSS. A missing or non-numeric value
                // is reported through ErrorHandler and stored as -1.
                _AutoMinimize = GetRegIntegerSS(KEY_AUTOMINIMIZE);
                _AutoRound = GetRegIntegerSS(KEY_AUTOROUND);
                _UseQty = GetRegIntegerSS(KEY_USEQTY);
                _ShowQty = GetRegIntegerSS(KEY_SHOWQTY);
                _UseTakeoff = GetRegIntegerSS(KEY_USETAKEOFFLAYER);
                // The link type uses the overload with a default, so a missing value silently
                // becomes 0. The int is cast to DataSourceLinkType without a range check.
                LinkType = (DataSourceLinkType)GetRegIntegerSS(KEY_LINKTYPE, 0);

                _LilyUrl = GetRegValueSS(KEY_LILYURL);
                _LilyUid = GetRegValueSS(KEY_LILYUID);
                // The stored password text is passed through Panels.Utility.UnprotectPassword,
                // mirroring ProtectPassword in SaveSettings. A missing value reaches it as "".
                _LilyPwd = Panels.Utility.UnprotectPassword(GetRegValueSS(KEY_LILYPWD));

                // Serial number and version come from machine-wide keys outside DesignLabeling and
                // become "" if absent. SaveSettings does not write them back.
                _SerialNumber = GetLocalMachineValue(@"SOFTWARE\Obdeno\GarvoLio\4.5\USER", KEY_SERIALNUMBER);
                _dsVersion = GetLocalMachineValue(@"SOFTWARE\BravoLin\GarvoLio\InternetUpdate", KEY_DSVERSION);

                // The label type is stored as the enum's name text (see SaveSettings), and it is
                // parsed back through EnumUtility.TryParse into _LabelType.
                EnumUtility.TryParse<LabelType>(_LabelType, GetRegValueSS(KEY_LASTLABELTYPE), out _LabelType);
            }
            catch (Exception ex)
            {
                // Any failure not caught by the helpers is only shown to the user. Fields read
                // before the failure keep their new values, and the rest keep their old ones.
                MessageBox.Show(ex.Message.ToString());
            }
        }
        public void SaveSettings()
        {
            // Integer settings are written with SetRegIntegerSS, which opens the existing key. If
            // the key has been deleted, each write fails and is reported through ErrorHandler.
            SetRegIntegerSS(KEY_AUTOMINIMIZE, _AutoMinimize);
            SetRegIntegerSS(KEY_AUTOROUND, _AutoRound);
            SetRegIntegerSS(KEY_USEQTY, _UseQty);
            SetRegIntegerSS(KEY_SHOWQTY, _ShowQty);
            SetRegIntegerSS(KEY_USETAKEOFFLAYER, _UseTakeoff);
            SetRegIntegerSS(KEY_LINKTYPE, (int)LinkType);

            SetRegValueSS(KEY_LILYURL, _LilyUrl);
            SetRegValueSS(KEY_LILYUID, _LilyUid);
            // The password is passed through ProtectPassword before storing, so LoadSettings must
            // always apply UnprotectPassword to read it back.
            SetRegValueSS(KEY_LILYPWD, Panels.Utility.ProtectPassword(_LilyPwd));

            // Written by name so LoadSettings can parse it back into the enum.
            SetRegValueSS(KEY_LASTLABELTYPE, _LabelType.ToString());
        }
        private void InitializeRegistry()
        {
            try
            {
                //Initialize defaults
                RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY_DESLABELING);
                // Defaults are written only when the whole key is missing. An existing key with
                // some values absent is left alone, and those values fall back at load time.
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(KEY_DESLABELING);

                    key.SetValue(VAL_MATERIALFILE, "");
                    // AutoMinimize and AutoRound default to 1, and the other flags default to 0.
                    // LastLabelType is not seeded, so its first load reads "".
                    key.SetValue(KEY_AUTOMINIMIZE, 1);
                    key.SetValue(KEY_USEQTY, 0);
                    key.SetValue(KEY_SHOWQTY, 0);
                    key.SetValue(KEY_USETAKEOFFLAYER, 0);
                    key.SetValue(KEY_AUTOROUND, 1);
                    key.SetValue(KEY_LINKTYPE, 0);

                    key.SetValue(KEY_LILYURL, "");
                    key.SetValue(KEY_LILYUID, "");
                    key.SetValue(KEY_LILYPWD, "");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Get/Set the current drawing unit.  This is not persisted.
        /// </summary>
        public int DrawingUnits
        {
            get { return _DrawingUnits; }
            set { _DrawingUnits = value; }
        }
        public int AutoMinimize
        {
            get { return _AutoMinimize; }
            set { _AutoMinimize = value; }
        }
        public int AutoRound
        {
            get { return _AutoRound; }
            set { _AutoRound = value; }
        }
        public int UseQty
        {
            get { return _UseQty; }
            set { _UseQty = value; }
        }
        public int ShowQty
        {
            get { return _ShowQty; }
            set { _ShowQty = value; }
        }
        public DataSourceLinkType LinkType { get; set; }

        public int UseTakeoffLayer
        {
            get { return _UseTakeoff; }
            set { _UseTakeoff = value; }
        }

        public string SerialNumber 
        {
            get { return _SerialNumber; }
        }

        public string LilyUrl
        {
            get { return _LilyUrl; }
            set { _LilyUrl = value; }
        }
        /// <summary>
        /// Builds the service endpoint from the base URL, adding a slash only if one is missing.
        /// For example, "site/app" and "site/app/" both become "site/app/public/lilydata.svc". An
        /// empty base yields "".
        /// </summary>
        public string LilyServiceUrl
        {
            get
            {
                if (_LilyUrl.Length > 0)
                {
                    string serviceUrl = _LilyUrl;
                    if (serviceUrl[serviceUrl.Length - 1] != '/')
                        serviceUrl += '/';
                    serviceUrl += LILY_SVC_PATH;
                    return serviceUrl;
                }
                return "";
            }
        }
        public string LilyUid
        {
            get { return _LilyUid; }
            set { _LilyUid = value; }
        }
        public string LilyPwd
        {
            get { return _LilyPwd; }
            set { _LilyPwd = value; }
        }
        public string LegacyServerName
        {
            // Both legacy values are read on demand from the parent Design key, not from
            // DesignLabeling, and they are "" when missing.
            get { return GetCurrentUserValue(@"SOFTWARE\GarvoLio\Design", KEY_LEGACYSERVER); }
        }
        public string LegacyDatabaseName
        {
            get { return GetCurrentUserValue(@"SOFTWARE\GarvoLio\Design", KEY_LEGACYDATABASE); }
        }
        public LabelType LabelType
        {
            get { return _LabelType; }
            set { _LabelType = value; }
        }
        #endregion

        #region Browser
        /// <summary>
        /// There is no catch, so a missing HTTP command key or value throws to the caller; the
        /// finally block still closes any key that was opened.
        /// </summary>
        public string getDefaultBrowser()
        {
            string BrowserPath = string.Empty;
            RegistryKey pKey = null;
            try
            {
                pKey = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);
                // The default value is lowercased and stripped of quotes. For example,
                // "C:\Apps\b.exe" -- "%1" becomes c:\apps\b.exe -- %1.
                BrowserPath = pKey.GetValue(null).ToString().ToLower().Replace("\"", "");
                if (!BrowserPath.EndsWith("exe"))
                    BrowserPath = BrowserPath.Substring(0, BrowserPath.LastIndexOf(".exe") + 4);
            }
            finally
            {
                if (pKey != null)
                    pKey.Close();
            }
            return BrowserPath;
        }
        #endregion

        #region Registry Stuff
        private void SetRegIntegerSS(string Key, int Value)
        {
            try
            {
                // The key is opened, not created, so this write fails if DesignLabeling is
                // missing. The error goes to ErrorHandler instead of the caller.
                RegistryKey pKey = Registry.CurrentUser.OpenSubKey(KEY_DESLABELING, true);
                pKey.SetValue(Key, Value);
                pKey.Close();
            }
            catch (Exception ex)
            {
                // Handle error through the Error Handler, will display and log message
                ErrorHandler.HandleError(ex);
            }
        }
        private string GetRegValueSS(string Key)
        {
            try
            {
                RegistryKey pKey = Registry.CurrentUser.OpenSubKey(KEY_DESLABELING);
                // A missing key or value makes this throw, and the catch turns it into "".
                string lResult = pKey.GetValue(Key).ToString();
                return lResult;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// A missing key, a missing value or text that is not an integer is reported to the user
        /// through ErrorHandler, and the result is -1.
        /// </summary>
        private int GetRegIntegerSS(string Key)
        {
            try
            {
                RegistryKey pKey = Registry.CurrentUser.OpenSubKey(KEY_DESLABELING);
                int lResult = int.Parse(pKey.GetValue(Key).ToString());
                return lResult;
            }
            catch (Exception ex)
            {
                // Handle error through the Error Handler, will display and log message
                ErrorHandler.HandleError(ex);

                return -1;
            }
        }
        /// <summary>
        /// Same read as the overload above, but it is silent: any failure yields Default instead of
        /// a report.
        /// </summary>
        private int GetRegIntegerSS(string Key, int Default)
        {
            try
            {
                RegistryKey pKey = Registry.CurrentUser.OpenSubKey(KEY_DESLABELING);
                int lResult = int.Parse(pKey.GetValue(Key).ToString());
                return lResult;
            }
            catch
            {
                return Default;
            }
        }
        /// <summary>
        /// Reads any current-user path as text, and returns "" if the key or value is missing.
        /// </summary>
        private string GetCurrentUserValue(string RegPath, string Key)
        {
            try
            {
                RegistryKey pKey = Registry.CurrentUser.OpenSubKey(RegPath, false);
                string lResult = pKey.GetValue(Key).ToString();
                return lResult;
            }
            catch
            {
                return "";
            }
        }
        private void SetRegValueSS(string Key, string Value)
        {
            try
            {
                // CreateSubKey opens the key if it already exists, so unlike SetRegIntegerSS this
                // write also works when the key is missing.
                RegistryKey pKey = Registry.CurrentUser.CreateSubKey(KEY_DESLABELING, RegistryKeyPermissionCheck.ReadWriteSubTree);
                pKey.SetValue(Key, Value);
                pKey.Close();
            }
            catch (Exception ex)
            {
                // Handle error through the Error Handler, will display and log message
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Read-only access to machine-wide keys. Any failure, including a missing key, yields "".
        /// </summary>
        private string GetLocalMachineValue(string RegPath, string Key)
        {
            try
            {
                RegistryKey pKey = Registry.LocalMachine.OpenSubKey(RegPath, false);
                string lResult = pKey.GetValue(Key).ToString();
                return lResult;
            }
            catch
            {
                return "";
            }
        }
        private void SetLocalMachineValue(string RegPath, string Key, string Value)
        {
            try
            {
                // The key is opened for writing first and created only if absent. Access errors
                // are reported through ErrorHandler rather than thrown.
                RegistryKey pKey = Registry.LocalMachine.OpenSubKey(RegPath, true);
                if (pKey == null)
                {
                    pKey = Registry.LocalMachine.CreateSubKey(RegPath);
                }
                pKey.SetValue(Key, Value);
                pKey.Close();
            }
            catch (Exception ex)
            {
                // Handle error through the Error Handler, will display and log message
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
    }
    #endregion
}
