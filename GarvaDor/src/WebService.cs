/*
 * Gathers diagnostics about the local machine (processor, OS, memory, disk, registry values, date
 * format) and attaches them, with an optional base64 JPEG screenshot, to an issue record. The
 * record is either sent to a SOAP web service or appended to an XML cache file, errcache.xml, in a
 * caller-supplied folder. GetScreenShot writes a temporary JPEG whose path the caller puts in the
 * record's Screenshot field before calling SubmitItem. FlushErrorCache later rebuilds each cached
 * error node through SendNode, sends it with SendItem and raises FlushProgress per node. Failures
 * are written to errlog.txt in the folder held in gCachePath and turned into sentinel results such
 * as "unavailable", null, -1 or 0.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Drawing;
using System.Xml;
using System.Diagnostics;
using System.Management;
using log4net;
using log4net.Config;
using Microsoft.Win32;

namespace GarvaDor
{
	/// <summary>
	/// Holds two pieces of state: the service endpoint fixed by the constructor, and the log folder
	/// that SubmitItem, GetScreenShot, FlushErrorCache and AddItemToErrorCache each overwrite with
	/// their path argument before doing work.
	/// </summary>
	public class GARVANEXIssuesClient
	{		
		/// <summary>
		/// GetServicePack sets the structure's dwOSVersionInfoSize before calling, and the call
		/// depends on that size being set.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32")]
			private static extern short GetVersionEx(ref GarvaDor.OSVERSIONINFO o);

		[System.Runtime.InteropServices.DllImport("kernel32")]
			private static extern void GetSystemInfo(ref SYSTEM_INFO pSI);

		/// <summary>
		/// Fills the MEMORYSTATUS structure that SubmitItem reads for total and available physical
		/// memory.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32")]
			private static extern void GlobalMemoryStatus(ref MEMORYSTATUS buf);

		//cpuinfo dll DeclareFunction for GetProcessor
		[System.Runtime.InteropServices.DllImport("cpuinfo.dll")]
			private static extern int GetProcessor(System.Text.StringBuilder sCpu, 
			System.Text.StringBuilder sVendor, 
			System.Text.StringBuilder sL2Cache);

		//cpuinfo dll DeclareFunction for GetProcessorNormSpeed
		[System.Runtime.InteropServices.DllImport("cpuinfo.dll")]
			private static extern int GetProcessorNormSpeed(System.Text.StringBuilder sSpeed);
	
		//function to capture the short date format
		[System.Runtime.InteropServices.DllImport("kernel32")]
			private static extern int GetSystemDefaultLCID();
		
		//function to capture the short date format
		[System.Runtime.InteropServices.DllImport("kernel32")]
			private static extern int GetLocaleInfoA(int Locale,int LCType,System.Text.StringBuilder LCData, int cchData);

		//functions used to find the process' memory consumption
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
			private static extern int GetCurrentProcessId();
		/// <summary>
		/// Returns the process handle as a plain int, which GetProcessMemory passes straight to
		/// GetProcessMemoryInfo.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
			private static extern int OpenProcess(int dwDesiredAccess,int bInheritHandle,int dwProcessId);
		/// <summary>
		/// The cb argument is the byte size of the counters structure; a nonzero result means the
		/// structure was filled.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("psapi.dll")]
			private static extern int GetProcessMemoryInfo(int hProcess, ref PROCESS_MEMORY_COUNTERS pCounters,int cb);

		//functions used in the screenshot
		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
			private static extern int BitBlt(IntPtr srchDC, int srcX, int srcY, int srcW, int srcH, IntPtr desthDC, int destX, int destY, int op);

		//this constant is used in the Win32 API OpenProcess.  
		//It specifies that the process can be queried for information.
		private const int PROCESS_QUERY_INFORMATION = 0x0400;
		/// <summary>
		/// Combined with PROCESS_QUERY_INFORMATION in GetProcessMemory when opening the current
		/// process.
		/// </summary>
		private const int PROCESS_VM_READ = 0X0010;

		/// <summary>
		/// Used both as the URL probed by ConnectionAvailable and as the endpoint handed to the web
		/// service proxy.
		/// </summary>
		private string gWebServiceLocation;
		/// <summary>
		/// Log folder passed to every LogError call; CacheCount and ConnectionAvailable log to
		/// whatever value an earlier call left here, which is null until one of the setting methods
		/// runs.
		/// </summary>
		private string gCachePath;

		//raise an event on each error so the calling program can have a progress bar to show
		public event FlushProgressEventHandler FlushProgress;
		
		/// <summary>
		/// Event code to raise events.
		/// </summary>
		protected virtual void OnFlushProgress(FlushProgressEventArgs e) 
		{
			// Handlers run only when at least one subscriber is attached; FlushErrorCache calls
			// this once per cached node.
			if (FlushProgress != null)
				FlushProgress(this,e);
		}

		/// <summary>
		/// Copies the primary screen into a new bitmap by blitting between the screen's device
		/// context and the bitmap's; returns null after logging when anything throws, otherwise the
		/// caller owns the bitmap.
		/// </summary>
		private Bitmap CaptureScreen()
		{
			//variables needed for taking a screenshot
			using (Graphics gSrc = Graphics.FromHwnd(IntPtr.Zero))
			{
				// Only the primary screen's bounds are used, and the copy starts at its origin
				// (0,0).
				Rectangle ScreenArea = System.Windows.Forms.Screen.PrimaryScreen.Bounds; 
				// The bitmap takes its resolution from the screen Graphics so the blit copies
				// pixel for pixel.
				Bitmap bmpCatpure = new Bitmap(ScreenArea.Width,ScreenArea.Height, gSrc);
				IntPtr hdcsrc = gSrc.GetHdc();
				try 
				{
					using (Graphics gDest = Graphics.FromImage(bmpCatpure))
					{ 
						IntPtr hdcdest = gDest.GetHdc();
						try
						{
							// The raster operation value is passed through unchanged; the full
							// Width x Height area is copied from source (0,0) to destination
							// (0,0).
							BitBlt(hdcdest, 0, 0, ScreenArea.Width, ScreenArea.Height, hdcsrc, 0, 0, 13369376);
							// Returning inside the try still runs both finally blocks, releasing
							// the bitmap's HDC before the screen's.
							return bmpCatpure;
						}
						catch (Exception ex1)
						{
							LogError(gCachePath, "CaptureScreen() error:[" + ex1.Source + "[" + ex1.Message + "]]");
							return null;
						}
						finally 
						{
							gDest.ReleaseHdc(hdcdest);
						}
					}
				}
				catch (Exception ex2) 
				{
					LogError(gCachePath, "CaptureScreen() error:[" + ex2.Source +"[" + ex2.Message + "]]");
					return null;
				}
				finally 
				{
					// Each HDC must be released before its Graphics object is disposed by the
					// enclosing using block.
					gSrc.ReleaseHdc(hdcsrc);
				}
			}
		}

		/// <summary>
		/// Returns true only when a full response arrives; any exception from GetResponse,
		/// including a WebException for an error HTTP status, gives false without logging, while
		/// only URI or request-creation errors are logged.
		/// </summary>
		public bool ConnectionAvailable(string TestUrl)
		{	
			try
			{	
				System.Uri urlNET = new System.Uri(TestUrl); 
				System.Net.WebRequest req = System.Net.WebRequest.Create(urlNET); 
				System.Net.WebResponse result = null; 
 
				try 
				{ 
					result = req.GetResponse(); 
					// Closing the response releases the connection so repeated probes do not hold
					// sockets open.
					result.Close(); 
					return true; 
				} 
				catch 
				{ 
					return false;
				}
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "ConnectionAvailable() error:[" + ex.Source + "[" + ex.Message + "]]");
				return false;
			}
		}

		public GARVANEXIssuesClient(string WebServiceLocation)
		{
			// The location is stored as given, with no validation; a bad URL surfaces later as a
			// logged error in ConnectionAvailable or a -1 from SendItem.
			gWebServiceLocation = WebServiceLocation;
		}
		
		//user info
		private string GetUserLocaleInfo(int LocaleID, int LocaleType)
		{
			try
			{	
				// A 256-character buffer; its capacity is passed as cchData so the API cannot
				// write past it.
				System.Text.StringBuilder sLocaleData = new System.Text.StringBuilder(256);
				int result;
				result = GetLocaleInfoA(LocaleID,LocaleType,sLocaleData,sLocaleData.Capacity);
				// The API returns the count of characters written, or 0 on failure, which maps to
				// "unavailable".
				if (result > 0)
					return sLocaleData.ToString();
				else
					return "unavailable";
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetUserLocaleInfo() error:[" + ex.Source + "[" + ex.Message + "]]");
				return "unavailable";
			}
		}

		private string GetProcessMemory()
		{
			try
			{	
				//Declaring Variables to be used for Memory Usage
				int iCurrentProcessHandle;
				int lCurrentProcessID;
				PROCESS_MEMORY_COUNTERS Mem;

				//Assigning Variables to be used for Memory Usage
				lCurrentProcessID = GetCurrentProcessId();
				// The second argument 0 makes the handle non-inheritable.
				iCurrentProcessHandle = OpenProcess(PROCESS_QUERY_INFORMATION | PROCESS_VM_READ, 0, lCurrentProcessID);
				Mem = new PROCESS_MEMORY_COUNTERS();
				if (GetProcessMemoryInfo(iCurrentProcessHandle, ref Mem, System.Runtime.InteropServices.Marshal.SizeOf(Mem)) != 0)
				{
					// The working set is in bytes; dividing by 0x0400 (1024) gives kilobytes, e.g.
					// 52,428,800 bytes becomes "51200".
					return (Mem.WorkingSetSize / 0x0400).ToString();
				}
				else
					return "unavailable";
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetProcessMemory() error:[" + ex.Source + "[" + ex.Message + "]]");
				return "unavailable";
			}
		}
		
		private string GetFreeDiskSpace()
		{
			string sDriveLetter;
			ManagementObject oDisk;
			string sResult;

			try
			{	
				//get the Drive Letter of the executing Process
				sDriveLetter = Process.GetCurrentProcess().MainModule.FileName.Substring(0,2);

				//while it returns the value in bytes, we require it in Kb
				oDisk = new System.Management.ManagementObject("win32_logicaldisk.deviceid='" + sDriveLetter + "'");
				// Get() loads the instance's properties from WMI; a drive id that matches no disk
				// throws and ends in the catch.
				oDisk.Get();
				// Double division keeps any fraction, so 1,500 bytes becomes "1.46484375"; parsing
				// and formatting both use the current culture.
				sResult = (double.Parse(oDisk["FreeSpace"].ToString()) / 1024).ToString();
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetFreeDiskSpace() error:[" + ex.Source + "[" + ex.Message + "]]");
				sResult = "unavailable";
			}

			return sResult;
		}

		private string GetShortDateFormat()
		{
			try
			{	
				// Uses the system default locale, not the user's; a non-positive id is treated as
				// unavailable.
				int iCurLocale = GetSystemDefaultLCID();
				if (iCurLocale > 0)
				{
					// The constant 0x1F is passed as the locale info type; GetUserLocaleInfo
					// already turns API failure into "unavailable".
					string sDateFormatID = GetUserLocaleInfo(iCurLocale,0x1F);
					return sDateFormatID;
				}
				else
					return "unavailable";
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetShortDateFormat() error:[" + ex.Source + "[" + ex.Message + "]]");
				return "unavailable";
			}
		}

		private string GetProcessorInfo()
		{
			try
			{	
				System.Text.StringBuilder sCpu;
				System.Text.StringBuilder sVendor;
				System.Text.StringBuilder sCache;
				System.Text.StringBuilder sSpeed;

				sCpu = new System.Text.StringBuilder(256);
				sVendor = new System.Text.StringBuilder(256);
				sCache = new System.Text.StringBuilder(256);
				sSpeed = new System.Text.StringBuilder(256);

				// The cache-size buffer is filled but not included in the result; a missing
				// cpuinfo.dll throws DllNotFoundException, which the catch turns into
				// "unavailable".
				GetProcessor(sCpu, sVendor, sCache);
				GetProcessorNormSpeed(sSpeed);

				// Produces "vendor cpu @ speed" from the buffers filled by the two external calls.
				return sVendor.ToString() + " " + sCpu.ToString() + " @ " + sSpeed.ToString();
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetProcessorInfo() error:[" + ex.Source + "[" + ex.Message + "]]");
				return "unavailable";
			}
		}

		public string GetScreenShot(string ErrorCachePath)
		{
			// Sets the log folder first so errors in CaptureScreen and the JPEG save are written
			// there.
			gCachePath = ErrorCachePath;
			try
			{
				// GetTempFileName creates an empty file and returns its path; the JPEG is then
				// saved over that file.
				string sResult = System.IO.Path.GetTempFileName();
				Bitmap bmpScreen = CaptureScreen();
				// The long literal 75L selects the EncoderParameter overload that takes a long
				// quality value.
				SaveJPGWithCompressionSetting(bmpScreen, sResult, 75L);
				return sResult;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetScreenShot() error:[" + ex.Source + "[" + ex.Message + "]]");
				return "";
			}
		}
				
		private System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			try
			{
				int j;
				System.Drawing.Imaging.ImageCodecInfo[] encoders;
				encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
				// Linear scan of the installed encoders for an exact MIME string match; null when
				// none matches.
				for(j = 0; j < encoders.Length; ++j) 
				{
					if(encoders[j].MimeType == mimeType)
						return encoders[j];
				}
				return null;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "ImageCodecInfo() error:[" + ex.Source + "[" + ex.Message + "]]");
				return null;
			}
		}

		private void SaveJPGWithCompressionSetting(System.Drawing.Image image, string szFileName, long lCompression)
		{
			try
			{
				// A single parameter slot, holding only the quality setting.
				System.Drawing.Imaging.EncoderParameters eps = new System.Drawing.Imaging.EncoderParameters(1);
				eps.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, lCompression);
				System.Drawing.Imaging.ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
				image.Save(szFileName, ici, eps);
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so callers get no signal that the save failed.
				LogError(gCachePath, "SaveJPGWithCompressionSetting() error:[" + ex.Source +"[" + ex.Message + "]]");
			}
		}

		/***This function will return WebServices along with the error, the error log or the cache***/
		//-1 - Error Message could not be submitted and error cache could not be written, all info is lost, ensure that the cache path is valid to prevent this error
		//0 - Error Message could not be submitted and error cache was written to disk
		//>0 - Error Message submitted successfully, NO local cache was created
		public int SubmitItem(string ErrorCachePath, IssueData Error, bool KeepLocal, bool SkipInternetCheck)
		{
			// Fills every diagnostic field on the record, inlines the screenshot, then either
			// sends or caches according to KeepLocal and the connectivity probe.
			try
			{
				// Must be set before any helper below runs, since each logs to this folder.
				gCachePath = ErrorCachePath;
				//get system memory
				GarvaDor.MEMORYSTATUS mem = new GarvaDor.MEMORYSTATUS(); 
				GlobalMemoryStatus(ref mem);
				
				//add system info to the item and the XML doc
				Error.Processor = GetProcessorInfo();
				Error.OS = GetOperatingSystem();
				Error.ServicePack = GetServicePack();
				// Memory values are bytes divided by 1024, e.g. 2,147,483,648 total gives
				// "2097152"; the @"" prefix only forces string concatenation.
				Error.RAM = @"" + (mem.dwTotalPhys / 1024).ToString();
				Error.FreeRAM = @"" + ((mem.dwAvailPhys / 1024)).ToString();
				Error.ProcessRAM = GetProcessMemory();
				Error.HDFreeSpace = GetFreeDiskSpace();
				Error.MDACVersion = GetRegValue("SOFTWARE\\Microsoft\\DataAccess","FullInstallVer");
				Error.BrowserVersion = GetRegValue("SOFTWARE\\Microsoft\\Internet Explorer","Version");
				Error.MachineName = System.Environment.MachineName;
				Error.NetworkID = System.Environment.UserDomainName + @"\" + System.Environment.UserName;
				Error.ShortDateFormat = GetShortDateFormat();

				//add the screenshot to the error
				if (Error.Screenshot.Length > 0)
				{
					System.Drawing.Image imgFile = System.Drawing.Image.FromFile(Error.Screenshot);
					System.IO.MemoryStream imgStream = new System.IO.MemoryStream();
					imgFile.Save(imgStream, System.Drawing.Imaging.ImageFormat.Jpeg);
					string imgData = Convert.ToBase64String(imgStream.ToArray());
					Error.Screenshot = imgData;
				}

				// The probe runs only when neither KeepLocal nor SkipInternetCheck is set:
				// KeepLocal=false and SkipInternetCheck=false with the service unreachable ends up
				// caching, while SkipInternetCheck=true goes straight to sending.
				if (!KeepLocal)
					if (!SkipInternetCheck)
						if (!ConnectionAvailable(gWebServiceLocation))
							KeepLocal = true;

				if (!KeepLocal)
					return SendItem(Error);
				else 
				{
					// A cached record keeps all diagnostics and the base64 screenshot, so
					// FlushErrorCache can resend it without re-collecting anything.
					if (AddItemToErrorCache(ErrorCachePath, Error))
						return 0;
					else 
					{
						return -1;
					}
				}

			}
			catch (Exception ex)
			{
				LogError(gCachePath, "SubmitItem() error:[" + ex.Source + "[" + ex.Message + "]]");
				return -1;
			}
		}

		//return values - 
		//<0 Failure
		//>0 Success
		private int SendItem(IssueData Error)
		{
			try
			{
				//create a web service object
				GarvaDor.cscsupport.SubmitIssue wsSub = new GarvaDor.cscsupport.SubmitIssue(gWebServiceLocation);
				// Arguments are positional and must stay in the proxy's parameter order;
				// DateOccurred is parsed with the current culture, so a string written under
				// another culture can throw and give -1.
				return (int)wsSub.SubmitIssueNET(Error.ApplicationName,Error.UserName,Error.IssueType,
					Error.Priority,DateTime.Parse(Error.DateOccurred),Error.ErrorCode,Error.ErrorSource,
					Error.ErrorDescription,Error.Comments,Error.Company,Error.ContactName,Error.Email,
					Error.Phone,Error.Processor,Error.OS,Error.ServicePack,Error.RAM,Error.FreeRAM,
					Error.ProcessRAM,Error.HDFreeSpace,Error.MDACVersion,Error.BrowserVersion,
					Error.Screenshot,Error.Version,Error.SerialNumber,Error.MachineName,
					Error.NetworkID,Error.ShortDateFormat);
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "SendItem() error:[" + ex.Source + "[" + ex.Message + "]]");
				//return Error Value here
				return -1;
			}
		}

		//return values
		//-1 Connection not available or not all errors could be sent
		//1 Success
		//0 Failure
		public int FlushErrorCache(string CachePath)
		{
			try
			{
				// Set to true once any node fails to send, and stays true for the rest of the
				// loop.
				bool result = false;
				gCachePath = CachePath;
				
				// Without a reachable service the method returns -1 before opening the cache file.
				if (!ConnectionAvailable(gWebServiceLocation))
					return -1;
				//open the XML doc
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				// A null resolver stops the loader from fetching external resources named in the
				// file.
				xmlDoc.XmlResolver = null;
				// A missing cache file throws here and the method returns 0.
				xmlDoc.Load(CachePath + @"\errcache.xml");
				//grab error node set
				System.Xml.XmlNodeList xmlNodes = xmlDoc.SelectNodes("//error");
 				// Every node is tried even after a failure; with 3 nodes where the 2nd fails, the
 				// events are (1,3,true), (2,3,false), (3,3,true), the result is -1 and the file
 				// stays unchanged.
 				for (int i = 0; i < xmlNodes.Count; i++)
				{
					if (SendNode(xmlNodes[i]))
						OnFlushProgress(new FlushProgressEventArgs(i+1,xmlNodes.Count,true));
					else
					{
						OnFlushProgress(new FlushProgressEventArgs(i+1,xmlNodes.Count,false));
						result = true;
					}
				}
				xmlDoc = null;
				if (!result)
				{
					// The file is deleted only when no node failed; a file holding zero error
					// nodes is also deleted and returns 1.
					System.IO.File.Delete(CachePath + @"\errcache.xml");
					return 1;
				} 
				else
					return -1;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "FlushErrorCache() error:[" + ex.Source + "[" + ex.Message + "]]");
				return 0;
			}
		}


		//Send a node from the error cache to the web service
		//returns true for a success event, else false
		private bool SendNode(System.Xml.XmlNode xmlNode)
		{
			try
			{
				// Rebuilds a record from the child elements AddItemToErrorCache writes; any
				// missing child makes SelectSingleNode return null, which throws and returns
				// false.
				IssueData Error = new IssueData();
				Error.ApplicationName = xmlNode.SelectSingleNode("ApplicationName").InnerText;
				// The element is named "Username" while the property is UserName; both writers and
				// this reader must keep that spelling.
				Error.UserName = xmlNode.SelectSingleNode("Username").InnerText;
				Error.IssueType = xmlNode.SelectSingleNode("IssueType").InnerText;
				Error.Priority = xmlNode.SelectSingleNode("Priority").InnerText;
				Error.DateOccurred = xmlNode.SelectSingleNode("DateOccurred").InnerText;
				Error.ErrorCode = xmlNode.SelectSingleNode("ErrorCode").InnerText;
				Error.ErrorSource = xmlNode.SelectSingleNode("ErrorSource").InnerText;
				Error.ErrorDescription = xmlNode.SelectSingleNode("ErrorDescription").InnerText;
				Error.Comments = xmlNode.SelectSingleNode("Comments").InnerText;
				Error.Company = xmlNode.SelectSingleNode("Company").InnerText;
				Error.ContactName = xmlNode.SelectSingleNode("ContactName").InnerText;
				Error.Email = xmlNode.SelectSingleNode("Email").InnerText;
				Error.Phone = xmlNode.SelectSingleNode("Phone").InnerText;
				Error.Processor = xmlNode.SelectSingleNode("Processor").InnerText;
				Error.OS = xmlNode.SelectSingleNode("OS").InnerText;
				Error.ServicePack = xmlNode.SelectSingleNode("ServicePack").InnerText;
				Error.RAM = xmlNode.SelectSingleNode("RAM").InnerText;
				Error.FreeRAM = xmlNode.SelectSingleNode("FreeRAM").InnerText;
				Error.ProcessRAM = xmlNode.SelectSingleNode("ProcessRAM").InnerText;
				Error.HDFreeSpace = xmlNode.SelectSingleNode("HDFreeSpace").InnerText;
				Error.MDACVersion = xmlNode.SelectSingleNode("MDACVersion").InnerText;
				Error.BrowserVersion = xmlNode.SelectSingleNode("BrowserVersion").InnerText;
				Error.Screenshot = xmlNode.SelectSingleNode("Screenshot").InnerText;
				Error.Version = xmlNode.SelectSingleNode("Version").InnerText;
				Error.SerialNumber = xmlNode.SelectSingleNode("SerialNumber").InnerText;
				Error.MachineName = xmlNode.SelectSingleNode("MachineName").InnerText;
				Error.NetworkID = xmlNode.SelectSingleNode("NetworkID").InnerText;
				Error.ShortDateFormat = xmlNode.SelectSingleNode("ShortDateFormat").InnerText;

				// Only a positive service result counts as success; -1 and 0 both mean failure.
				if (SendItem(Error) > 0)
					return true;
				else
					return false;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "SendNode() error:[" + ex.Source + "[" + ex.Message + "]]");
				//return Error Value here
				return false;
			}
		}

		/// <summary>
		/// Creates errcache.xml with a writer when it is absent, or loads, extends and rewrites it
		/// when present; both paths must emit the same element names that SendNode reads.
		/// </summary>
		private bool AddItemToErrorCache(string CachePath, IssueData id)
		{
			try
			{
				gCachePath = CachePath;

				// CreateDirectory also creates any missing parent folders.
				if (!Directory.Exists(CachePath))
					Directory.CreateDirectory(CachePath);

				if (!File.Exists(CachePath + @"\errcache.xml"))
				{
					//create the text writer and write to the specified file
					//*File must not exist for the code to succeed
					System.Xml.XmlTextWriter xmlW = new XmlTextWriter(CachePath + @"\errcache.xml",System.Text.Encoding.UTF8);
					// Root element "errors" holds one "error" element per record; FlushErrorCache
					// and CacheCount select these by name.
					xmlW.WriteStartElement("errors");
					xmlW.WriteStartElement("error");
					xmlW.WriteElementString("ApplicationName",id.ApplicationName);
					xmlW.WriteElementString("Username",id.UserName);
					xmlW.WriteElementString("IssueType",id.IssueType);
					xmlW.WriteElementString("Priority",id.Priority);
					xmlW.WriteElementString("DateOccurred",id.DateOccurred);
					xmlW.WriteElementString("ErrorCode",id.ErrorCode);
					xmlW.WriteElementString("ErrorSource",id.ErrorSource);
					xmlW.WriteElementString("ErrorDescription",id.ErrorDescription);
					xmlW.WriteElementString("Comments",id.Comments);
					xmlW.WriteElementString("Company",id.Company);
					xmlW.WriteElementString("ContactName",id.ContactName);
					xmlW.WriteElementString("Email",id.Email);
					xmlW.WriteElementString("Phone",id.Phone);
					xmlW.WriteElementString("Processor",id.Processor);
					xmlW.WriteElementString("OS",id.OS);
					xmlW.WriteElementString("ServicePack",id.ServicePack);
					xmlW.WriteElementString("RAM",id.RAM);
					xmlW.WriteElementString("FreeRAM",id.FreeRAM);
					xmlW.WriteElementString("ProcessRAM",id.ProcessRAM);
					xmlW.WriteElementString("HDFreeSpace",id.HDFreeSpace);
					xmlW.WriteElementString("MDACVersion",id.MDACVersion);
					xmlW.WriteElementString("BrowserVersion",id.BrowserVersion);
					xmlW.WriteElementString("Screenshot",id.Screenshot);
					xmlW.WriteElementString("Version",id.Version);
					xmlW.WriteElementString("SerialNumber",id.SerialNumber);
					xmlW.WriteElementString("MachineName",id.MachineName);
					xmlW.WriteElementString("NetworkID",id.NetworkID);
					xmlW.WriteElementString("ShortDateFormat",id.ShortDateFormat);
					xmlW.WriteEndElement();
					xmlW.WriteEndElement();
					// Close writes out both end elements and releases the file.
					xmlW.Close();
				}
				else
				{
					System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
					xmlDoc.XmlResolver = null;

					// The whole file is loaded into memory, so each append costs time proportional
					// to the existing cache, screenshots included.
					xmlDoc.Load(CachePath + @"\errcache.xml");

					System.Xml.XmlElement xmlEl = xmlDoc.CreateElement(@"error");
					//add all child nodes here
					xmlEl.AppendChild(AssembleElement(xmlDoc, "ApplicationName", id.ApplicationName));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Username", id.UserName));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "IssueType", id.IssueType));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Priority", id.Priority));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "DateOccurred", id.DateOccurred));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "ErrorCode", id.ErrorCode));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "ErrorSource", id.ErrorSource));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "ErrorDescription", id.ErrorDescription));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Comments", id.Comments));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Company", id.Company));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "ContactName", id.ContactName));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Email", id.Email));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Phone", id.Phone));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Processor", id.Processor));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "OS", id.OS));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "ServicePack", id.ServicePack));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "RAM", id.RAM));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "FreeRAM", id.FreeRAM));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "ProcessRAM", id.ProcessRAM));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "HDFreeSpace", id.HDFreeSpace));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "MDACVersion", id.MDACVersion));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "BrowserVersion", id.BrowserVersion));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Screenshot", id.Screenshot));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "Version", id.Version));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "SerialNumber", id.SerialNumber));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "MachineName", id.MachineName));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "NetworkID", id.NetworkID));
					xmlEl.AppendChild(AssembleElement(xmlDoc, "ShortDateFormat", id.ShortDateFormat));

					//add the child node to the parent node
					System.Xml.XmlNode xmlNode = xmlDoc.SelectSingleNode("//errors");
					xmlNode.AppendChild(xmlEl);  
					// Save rewrites the entire file with the new error element last.
					xmlDoc.Save(CachePath + @"\errcache.xml");
				}
				return true;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "AddItemToErrorCache() error:[" + ex.Source + "[" + ex.Message + "]]");
				return false;
			}
		}
		
		private System.Xml.XmlElement AssembleElement(System.Xml.XmlDocument xmlDoc, string name, string value)
		{
			try
			{
				// Setting InnerText escapes markup characters, so values such as error
				// descriptions cannot break the document.
				System.Xml.XmlElement xmlElItemName = xmlDoc.CreateElement(name);
				xmlElItemName.InnerText = value;
				return xmlElItemName;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "AssembleElement() error:[" + ex.Source + "[" + ex.Message + "]]");
				return null;
			}
		}

		private string GetRegValue(string Key, string Value)
		{
			try
			{
				Microsoft.Win32.RegistryKey rkData;
				// The single-argument OpenSubKey opens the key read-only; a missing key or value
				// gives null, which throws and yields "unavailable".
				rkData = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Key);
				string sResult = rkData.GetValue(Value).ToString();
				return sResult;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetRegValue() error:[" + ex.Source + "[" + ex.Message + "]]");
				return "unavailable";
			}
		}

		private string GetServicePack()
		{
			try
			{
				GarvaDor.OSVERSIONINFO osinfo = new GarvaDor.OSVERSIONINFO();
				// The structure's own size must be stored before GetVersionEx is called.
				osinfo.dwOSVersionInfoSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(GarvaDor.OSVERSIONINFO));
				GetVersionEx(ref osinfo);
				// An empty service pack string is reported as a fixed text rather than left blank.
				if (osinfo.szCSDVersion == "")
					return "No Service Pack Installed";
				else
					return osinfo.szCSDVersion;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetServicePack() error:[" + ex.Source + "[" + ex.Message + "]]");
				return "unavailable";
			}
		}

		private string GetOperatingSystem()
		{
			try
			{	
				OperatingSystem os = System.Environment.OSVersion;
				string sOS = "Unknown";
				
				// Maps platform and version numbers to a label; combinations not listed stay
				// "Unknown".
				switch (os.Platform)
				{ 
					case System.PlatformID.Win32Windows: 
						// Win32Windows is told apart by minor version only: 0, 10 and 90.
						switch (os.Version.Minor)
						{
							case 00:
								sOS = "Windows 95";
								break;
							case 10:
								sOS = "Windows 98";
								break;
							case 90:
								sOS = "Windows ME";
								break;
						}
						break;
					case System.PlatformID.Win32NT:
						// NT versions are told apart by major version; major 5 also checks minor
						// (0, 1, 2), major 6 gets one label for any minor, and major 10 or later
						// stays "Unknown".
						switch (os.Version.Major)
						{
							case 3:
								sOS = "Windws NT 3.51";
								break;
							case 4:
								sOS = "Windows NT 4";
								break;
							case 5:		
								if (os.Version.Minor == 0)
									sOS = "Windows 2000";
								else if (os.Version.Minor == 1)
									sOS = "Windows XP";
								else if (os.Version.Minor == 2)
									sOS = "Windows Server 2003";
								break;
							case 6: 
								sOS = "Longhorn";
								break;
						}
						break;
				}
				return sOS;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "GetOperatingSystem() error:[" + ex.Source + "[" + ex.Message + "]]");
				return "unavailable";
			}
		}

		private void LogError(string CachePath, string Message)
		{
			// Opens errlog.txt for appending, creating it when absent; there is no handler here,
			// so any exception propagates out of the caller's catch block.
			System.IO.StreamWriter sw = new StreamWriter(CachePath + @"\errlog.txt",true);
			// Each line is "short date long time --> message".
			sw.WriteLine(System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString() + " --> " + Message);
			sw.Close();
		}

		//Return the number of errors IN the cache
		public int CacheCount(string CachePath)
		{
			// Counts "error" elements anywhere in the file; returns 0 when there is no file or any
			// failure occurs.
			try
			{
				System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
				xmldoc.XmlResolver = null;
				if (File.Exists(CachePath + @"\errcache.xml"))
				{
					xmldoc.Load(CachePath + @"\errcache.xml");				
					return xmldoc.SelectNodes("//error").Count;
				}
				else
					return 0;
			}
			catch (Exception ex)
			{
				LogError(gCachePath, "CacheCount() error:[" + ex.Source + "[" + ex.Message + "]]");
				return 0;
			}
		}
	}

	/// <summary>
	/// Supply information that is needed when using an event defined as FlushProgressEvent.
	/// </summary>
	public class FlushProgressEventArgs:System.EventArgs 
	{
		/// <summary>
		/// One-based position of the node just processed in FlushErrorCache.
		/// </summary>
		int m_Current;
		/// <summary>
		/// Number of error nodes found in the cache file for this flush.
		/// </summary>
		int m_Total;
		/// <summary>
		/// Whether that node's send returned a positive result.
		/// </summary>
		bool m_Success;

		public FlushProgressEventArgs(int Current, int Total, bool Success) 
		{
			m_Current = Current;
			m_Total = Total;
			m_Success = Success;
		}

		public int Current {get {return m_Current;}}
		public int Total {get {return m_Total;}}
		public bool Success {get{return m_Success;}}
	}
}
