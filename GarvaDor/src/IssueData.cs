using System;

namespace GarvaDor
{
	/// <summary>
	/// One issue report. GARVANEXIssuesClient.SubmitItem fills in the system fields and the
	/// screenshot, then sends it or keeps it in the error cache. Every field starts as "".
	/// </summary>
	public class IssueData
	{
		public string ApplicationName = "";
		public string UserName = "";
		public string IssueType = "";
		public string Priority = "";
		public string DateOccurred = "";
		public string ErrorCode = "";
		public string ErrorSource = "";
		public string ErrorDescription = "";
		public string Comments = "";
		public string Company = "";
		public string ContactName = "";
		public string Email = "";
		public string Phone = "";
		public string Processor = "";
		public string OS = "";
		public string ServicePack = "";
		public string RAM = "";
		public string FreeRAM = "";
		public string ProcessRAM = "";
		public string HDFreeSpace = "";
		public string MDACVersion = "";
		public string BrowserVersion = "";
		public string Screenshot = "";
		public string Version = "";
		public string SerialNumber = "";
		public string MachineName = "";
		public string NetworkID = "";
		public string ShortDateFormat = "";
	}

	public delegate void FlushProgressEventHandler(object sender, FlushProgressEventArgs e);
}
