/*
 * Holds the labeling panel's settings, caching per-user registry values in fields and writing them
 * back in SaveSettings. Setters only change memory, so nothing persists until SaveSettings runs.
 * The constructor creates the settings key with defaults before reading it, so a first run loads
 * known values. It also reads installation values from LocalMachine, resets application settings
 * when the installed version changes, and locates, creates or asks for the plant list file that
 * backs plantData.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarvoLio;
using DSErrorHandler;
using Panels;

namespace SSLabel
{
	/// <summary>
	/// Summary description for Utility.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// These value names sit under the per-user SoftscapeLabeling key; InitializeRegistry,
		/// LoadSettings and SaveSettings all rely on the same names.
		/// </summary>
		private const string KEY_LABELSTYLE			= "LabelStyle";
		private const string KEY_AUTOMINIMIZE		= "AutoMinimize";
		private const string KEY_AUTOROUND			= "AutoRound";
		private const string KEY_AUTOSETMODE		= "AutoSetMode";
		private const string KEY_SHOWDETAILS		= "ShowDetails";
		private const string KEY_LILYURL			= "LilyUrl";
		private const string KEY_LILYUID            = "LilyUID";
		private const string KEY_LILYPWD            = "LilyPWD";
		private const string KEY_CATTYPE            = "CategoryType";
		private const string KEY_MYPLANTSLOC        = "MyPlants";
		private const string KEY_LEGACYSERVER       = "Servername";
		private const string KEY_LEGACYDATABASE     = "DBName";

		/// <summary>
		/// LilyServiceUrl appends this to LilyUrl.
		/// </summary>
		private const string LILY_SVC_PATH			= "public/lilydata.svc";

		private const string KEY_ACTIONUUID			= "ActionUUID";
		private const string KEY_SERIALNUMBER		= "SerialNum";
		/// <summary>
		/// The two version names are the same string but are read from different keys: this one
		/// from the per-user settings key, the other from the LocalMachine InternetUpdate key.
		/// </summary>
		private const string KEY_THISVERSION		= "version";
		private const string KEY_DSVERSION			= "version";
		private const string KEY_DETAILURL			= "PlantDetailUrl";
		private string _ActionUUID = "";
		private string _SerialNumber = "";
		private string _DetailUrl = "";

		/// <summary>
		/// A separate per-user key that holds the last opened plant list path, read and written
		/// through PlantListEditorFile.
		/// </summary>
		private const string KEY_PLANTLISTEDITOR    = "SOFTWARE\\GarvoLio\\PlantListEditor";
		private const string VAL_PLANTLISTEDITORFILE = "LastOpenedFilePath";

		/// <summary>
		/// Integer settings are loaded with the overload of GetRegIntegerSS that has no default, so
		/// a missing or non-numeric value becomes -1.
		/// </summary>
		private int _LabelStyle;
		private int _AutoMinimize;
		private int _AutoRound;
		private int _AutoSetMode;
		private int _ShowDetails;
		private int _MyPlantsLoc;
		private int _CategoryType;
		private string _LilyUrl = "";
		private string _LilyUid = "";
		private string _LilyPwd = "";
		private string _dsVersion = "";
		private string _thisVersion = "";

		private PlantRepository _plantData;
		private ColumnSettings _resultColumns;

		/// <summary>
		/// Set while ReloadPlantData works and cleared on every path out of it once set, including
		/// cancel and exception.
		/// </summary>
		private bool _plantDataUpdating = false;

		/// <summary>
		/// Created without a connection string; callers supply a configured one through
		/// LegacyConnection.
		/// </summary>
		private SqlConnection		_sqlConn;

		public Utility()
		{
			try
			{
				// Must run before LoadSettings: on a first run the key would otherwise be absent,
				// and every integer read would return -1 and report an error.
				InitializeRegistry();
				LoadSettings();

				_sqlConn	= new SqlConnection();
			}
			catch (Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
		}

		// Connections

		#region Legacy Connection
		public SqlConnection LegacyConnection
		{
			get
			{
				return _sqlConn;
			}
			set
			{
				_sqlConn = value;
			}
		}
		#endregion

		/// <summary>
		/// Returns false without touching anything when MyPlantsLoc is nonzero. Otherwise it builds
		/// a fresh repository and tries, in order, the saved path, the same file name in the
		/// Personal folder, and then a dialog. It returns true once a path is settled.
		/// </summary>
		public bool ReloadPlantData()
		{
			try
			{
				PlantList pl = null;
				if(MyPlantsLoc != 0)
				{
					return false;
				}
				_plantDataUpdating = true;
				string filename = PlantListEditorFile;
				_plantData = new PlantRepository();
				// With no saved path, it creates an empty "My Plant List.dpl" in the Personal
				// folder and records that path, so the File.Exists check below succeeds.
				if(filename.Length == 0)
				{
					filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"My Plant List.dpl");
					PlantListEditorFile = filename;
					_plantData.SaveFile(new PlantList(),filename);
				}

				if(File.Exists(filename))
				{
					pl = _plantData.OpenFile(filename);
				}
				else
				{
					// When the saved file is gone but its folder path contains "documents" (the
					// check is case-insensitive), the same file name is tried in the current
					// Personal folder. For example, a missing ...\Documents\Beds.dpl is retried as
					// Personal\Beds.dpl.
					string path = Path.GetDirectoryName(filename);
					if (!string.IsNullOrEmpty(path) && path.ToLower().Contains("documents"))
					{
						string newFile = Path.GetFileName(filename);
						string newPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), newFile);
						if (File.Exists(newPath))
						{
							pl = _plantData.OpenFile(newPath);
							PlantListEditorFile = newPath;
						}
					}
				}

				// If still nothing is loaded, OK opens an existing file or saves an empty list
				// under the chosen name; either way that name is recorded as the new path.
				if(pl == null)
				{
                    OpenOrSave form = new OpenOrSave(ListType.Plant);
					System.Windows.Forms.DialogResult result = form.ShowDialog();
					if(result == System.Windows.Forms.DialogResult.OK)
					{
						string newfile = form.Filename;
						if(File.Exists(newfile))
						{
							pl = _plantData.OpenFile(newfile);
						}
						else
						{
							_plantData.SaveFile(new PlantList(),newfile);
						}
						PlantListEditorFile = newfile;
					}
					else
					{
						// If the dialog is cancelled, _plantDataUpdating is cleared before this
						// return.
						_plantDataUpdating = false;
						return false;
					}
				}

				_plantDataUpdating = false;
				return true;
			}
			catch (Exception exc)
			{
				// On failure, _plantData is nulled so plantData reports no repository instead of a
				// half-built one.
				_plantData = null;
				_plantDataUpdating = false;
				ErrorHandler.HandleError(exc);
				return false;
			}
		}

		public bool PlantDataUpdating
		{
			get
			{
				return _plantDataUpdating;
			}
		}

		public PlantRepository plantData
		{
			get
			{
				return _plantData;
			}
		}

		#region Plant List Editor Settings
		/// <summary>
		/// The getter returns "" when the key or value is missing; the setter creates the key when
		/// needed.
		/// </summary>
		public string PlantListEditorFile
		{
			get
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(KEY_PLANTLISTEDITOR);
				if(rk != null)
				{
					return (string)rk.GetValue(VAL_PLANTLISTEDITORFILE, "");
				}
				else
				{
					return "";
				}
			}
			set
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(KEY_PLANTLISTEDITOR, true);
				if(rk != null)
				{
					rk.SetValue(VAL_PLANTLISTEDITORFILE, value);
				}
				else
				{
					rk = Registry.CurrentUser.CreateSubKey(KEY_PLANTLISTEDITOR, RegistryKeyPermissionCheck.ReadWriteSubTree);
					rk.SetValue(VAL_PLANTLISTEDITORFILE, value);
				}
			}
		}
		#endregion

		public void LoadSettings()
		{
			try
			{
				// Settings read without a default report missing values through ErrorHandler and
				// hold -1; CategoryType uses the overload with a default, so a missing value
				// silently becomes 0.
				_LabelStyle			= GetRegIntegerSS(KEY_LABELSTYLE);
				_AutoMinimize		= GetRegIntegerSS(KEY_AUTOMINIMIZE);
				_AutoRound			= GetRegIntegerSS(KEY_AUTOROUND);
				_AutoSetMode		= GetRegIntegerSS(KEY_AUTOSETMODE);
				_ShowDetails		= GetRegIntegerSS(KEY_SHOWDETAILS);
				_CategoryType	    = GetRegIntegerSS(KEY_CATTYPE, 0);
				_LilyUrl			= GetRegValueSS(KEY_LILYURL);
				_LilyUid			= GetRegValueSS(KEY_LILYUID);
				// The stored password goes through UnprotectPassword here, and SaveSettings writes
				// it through ProtectPassword.
				_LilyPwd			= Panels.Utility.UnprotectPassword(GetRegValueSS(KEY_LILYPWD));

				_ActionUUID			= GetRegValueSS(KEY_ACTIONUUID);
				_MyPlantsLoc        = GetRegIntegerSS(KEY_MYPLANTSLOC);
		
				// LocalMachine values are only read here; a missing key or value gives "".
				_SerialNumber		= GetLocalMachineValue(@"SOFTWARE\Obdeno\GarvoLio\4.5\USER",KEY_SERIALNUMBER);
				_DetailUrl			= GetLocalMachineValue(@"SOFTWARE\Garden Graphics\GarvoLio",KEY_DETAILURL);
				_thisVersion		= GetRegValueSS(KEY_THISVERSION);
				_dsVersion			= GetLocalMachineValue(@"SOFTWARE\Garden Graphics\GarvoLio\InternetUpdate",KEY_DSVERSION);
				// A mismatch, including a first run where the stored version reads as "", resets
				// and saves application settings. Storing the installed version afterwards makes
				// this happen once per version change. If both versions read "", nothing is reset.
				if(_thisVersion != _dsVersion)
				{
					Properties.Settings.Default.Reset();
					Properties.Settings.Default.Save();
					SetRegValueSS(KEY_THISVERSION,_dsVersion);
				}

				_resultColumns = new ColumnSettings();
			}
			catch(Exception exc)
			{
				MessageBox.Show(exc.Message.ToString());
			}
		}

		/// <summary>
		/// Writes back every setting that has a setter; ActionUUID, SerialNumber and DetailUrl have
		/// none and are never written. The integer writes open the existing key, so they rely on
		/// the constructor having created it; a failure is passed to ErrorHandler.
		/// </summary>
		public void SaveSettings()
		{
			SetRegIntegerSS(KEY_LABELSTYLE,_LabelStyle);
			SetRegIntegerSS(KEY_AUTOMINIMIZE,_AutoMinimize);
			SetRegIntegerSS(KEY_AUTOROUND,_AutoRound);
			SetRegIntegerSS(KEY_AUTOSETMODE,_AutoSetMode);
			SetRegIntegerSS(KEY_SHOWDETAILS,_ShowDetails);
			SetRegIntegerSS(KEY_MYPLANTSLOC,_MyPlantsLoc);
			SetRegIntegerSS(KEY_CATTYPE, _CategoryType);
			SetRegValueSS(KEY_LILYURL,_LilyUrl);
			SetRegValueSS(KEY_LILYUID,_LilyUid);
			SetRegValueSS(KEY_LILYPWD,Panels.Utility.ProtectPassword(_LilyPwd));

			_resultColumns.Save();

			Properties.Settings.Default.Save();
		}

		#region Legacy Path
		/// <summary>
		/// Appends the executable name and adds a separator only when the path lacks one: "C:\Prog"
		/// and "C:\Prog\" both give "C:\Prog\Iris.exe". A missing value or any exception gives "".
		/// </summary>
		public string LegacyInstallPath
		{
			get
			{
				try
				{
					string path = GetLocalMachineValue(@"SOFTWARE\Garden Graphics\Iris","InstalledPath");
					if(path.Length > 0)
					{
						if(path[path.Length-1] != '\\')
						{
							path += @"\Iris.exe";
						}
						else
						{
							path += @"Iris.exe";
						}
						return path;
					}
					return "";
				}
				catch
				{
					return "";
				}
			}
		}
		#endregion

		/// <summary>
		/// Writes defaults only when the whole key is absent; an existing key is left as it is,
		/// even if some values are missing.
		/// </summary>
		private void InitializeRegistry()
		{
			// Initialize setting in the registry.
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling");
				if(key == null)
				{
					key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling");
					key.SetValue(KEY_LABELSTYLE,0);
					key.SetValue(KEY_AUTOMINIMIZE,1);
					key.SetValue(KEY_AUTOROUND,1);
					key.SetValue(KEY_AUTOSETMODE,1);
					key.SetValue(KEY_SHOWDETAILS,0);
					key.SetValue(KEY_MYPLANTSLOC,0);
					key.SetValue(KEY_CATTYPE, 0);
					key.SetValue(KEY_ACTIONUUID,"A5A2D46A-D024-4F39-AE8A-5D87C49A7532");
					key.SetValue(KEY_LILYURL, "");
					key.SetValue(KEY_LILYUID, "");
					key.SetValue(KEY_LILYPWD, "");
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message.ToString());
			}
		}

		public ColumnSettings ResultColumns
		{
			get {return _resultColumns;}
		}

		public int CategoryType
		{
			get { return _CategoryType; }
			set { _CategoryType = value; }
		}

		public int LabelStyle
		{
			get {return _LabelStyle;}
			set {_LabelStyle = value;}
		}

		public int AutoMinimize
		{
			get {return _AutoMinimize;}
			set {_AutoMinimize = value;}
		}

		public int AutoRound
		{
			get {return _AutoRound;}
			set {_AutoRound = value;}
		}

		public int AutoSetMode
		{
			get {return _AutoSetMode;}
			set {_AutoSetMode = value;}
		}

		public int MyPlantsLoc
		{
			get {return _MyPlantsLoc;}
			set {_MyPlantsLoc = value;}
		}

		public int ShowDetails
		{
			get {return _ShowDetails;}
			set {_ShowDetails = value;}
		}

		public string ActionUUID
		{
			get {return _ActionUUID;}
		}

		public string SerialNumber
		{
			get {return _SerialNumber;}
		}

		public string DetailUrl
		{
			get {return _DetailUrl;}
		}

		public string LilyUrl
		{
			get {return _LilyUrl;}
			set {_LilyUrl = value;}
		}
		
		/// <summary>
		/// Adds a slash only when missing, so "server/app" and "server/app/" both give
		/// "server/app/public/lilydata.svc"; an empty LilyUrl gives "".
		/// </summary>
		public string LilyServiceUrl
		{
			get 
			{
				if(_LilyUrl.Length > 0)
				{
					string url = _LilyUrl;
					if(url[url.Length-1] != '/')
					{
						url += @"/";
					}
					url += LILY_SVC_PATH;
					return url;
				}
				return "";
			}
		}

		public string LilyUid
		{
			get {return _LilyUid;}
			set {_LilyUid = value;}
		}

		public string LilyPwd
		{
			get {return _LilyPwd;}
			set {_LilyPwd = value;}
		}
		/// <summary>
		/// Read from the registry on each access rather than cached, giving "" when missing.
		/// </summary>
		public string LegacyServerName
		{
			get { return GetCurrentUserValue(@"SOFTWARE\GarvoLio\Design", KEY_LEGACYSERVER); }
		}
		public string LegacyDatabaseName
		{
			get { return GetCurrentUserValue(@"SOFTWARE\GarvoLio\Design", KEY_LEGACYDATABASE); }
		}

		/// <summary>
		/// Reads the HTTP open command, lowercases it and removes quotes. If the result doesn't end
		/// in "exe", the arguments after the last ".exe" are cut, so "c:\b\x.exe" -- "%1" becomes
		/// c:\b\x.exe. There is no catch, so failures reach the caller, but the key is still
		/// closed.
		/// </summary>
		public string getDefaultBrowser()
		{
			string browser = string.Empty;
			
			Microsoft.Win32.RegistryKey key = null;

			try 
			{

				key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

				//trim off quotes

				browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");

				if (!browser.EndsWith("exe"))

				{

					//get rid of everything after the ".exe"

					browser = browser.Substring(0, browser.LastIndexOf(".exe")+4);

				}

			}

			finally 
			{

				if (key != null) key.Close();

			}

			return browser;

		}

		#region SoftScape Registry Settings
		/// <summary>
		/// Opens the existing key for writing, unlike SetRegValueSS, which creates the key when it
		/// is missing.
		/// </summary>
		private void SetRegIntegerSS(string Key, int Value)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling",true);
				rk.SetValue(Key,Value);
				rk.Close();
			}
			catch (Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
		}

		/// <summary>
		/// A missing key or value gives "" without any report.
		/// </summary>
		private string GetRegValueSS(string Key)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling");
				string retVal = rk.GetValue(Key).ToString();
				return retVal;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Falls back to Default silently; the overload below returns -1 and reports the error
		/// instead.
		/// </summary>
		private int GetRegIntegerSS(string Key, int Default)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling");
				int r = System.Int32.Parse(rk.GetValue(Key).ToString());
				return r;
			}
			catch(Exception)
			{
				return Default;
			}
		}
		private int GetRegIntegerSS(string Key)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling");
				int r = System.Int32.Parse(rk.GetValue(Key).ToString());
				return r;
			}
			catch(Exception exc)
			{
				ErrorHandler.HandleError(exc);
				return -1;
			}
		}
		#endregion

		#region Get/Set Registry Values
		private void SetRegValueSS(string Key, string Value)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GarvoLio\Design\SoftscapeLabeling", RegistryKeyPermissionCheck.ReadWriteSubTree);
				rk.SetValue(Key,Value);
				rk.Close();
			}
			catch (Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
		}

		private string GetLocalMachineValue(string RegPath, string Key)
		{
			try
			{
				RegistryKey rk = Registry.LocalMachine.OpenSubKey(RegPath);
				string retVal = rk.GetValue(Key).ToString();
				return retVal;
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Creates the path when absent; write failures, such as lacking rights to LocalMachine, go
		/// to ErrorHandler.
		/// </summary>
		private void SetLocalMachineValue(string RegPath, string Key, string Value)
		{
			try
			{
				RegistryKey rk = Registry.LocalMachine.OpenSubKey(RegPath,true);
				if(rk == null)
				{
					rk = Registry.LocalMachine.CreateSubKey(RegPath);
				}
				rk.SetValue(Key,Value);
				rk.Close();
			}
			catch (Exception exc)
			{
				DSErrorHandler.ErrorHandler.HandleError(exc);
			}
		}
		private string GetCurrentUserValue(string RegPath, string Key)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegPath);
				string retVal = rk.GetValue(Key).ToString();
				return retVal;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Like SetLocalMachineValue but under the current user's hive, creating the path when
		/// absent.
		/// </summary>
		private void SetCurrentUserValue(string RegPath, string Key, string Value)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegPath, true);
				if (rk == null)
				{
					rk = Registry.CurrentUser.CreateSubKey(RegPath);
				}
				rk.SetValue(Key, Value);
				rk.Close();
			}
			catch (Exception exc)
			{
				DSErrorHandler.ErrorHandler.HandleError(exc);
			}
		}
		#endregion
	}
}
