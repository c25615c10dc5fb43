/*
 * Runs the GARVANEX issue client against the issue service executable, started as a child process
 * that stores the issues it receives in an XML file owned by this test. Each test instance has its
 * own temporary folder holding the client's cache folder and the service's issues file; Dispose
 * kills the service and deletes the folder. The service is started only inside the tests that need
 * it, so every step before StartService runs with no service listening. Submissions either go
 * straight to the service or into the local cache, and FlushErrorCache later sends the cached
 * issues.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using GarvaDor;
using Xunit;

namespace GarvoLio.Tests.GarvaDor
{
	// Runs GarvaDor's client against the GARVANEX stand-in, started as a child process with a
	// data file of this test's own, on the port from its config.
	public class GarvaDorTests : IDisposable
	{
		/// <summary>
		/// A new GUID per instance keeps cache and issues files apart between tests.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "garvador-" + Guid.NewGuid().ToString("N"));
		private readonly string cache;
		private readonly string issuesFile;
		private readonly string url;
		private Process service;

		public GarvaDorTests()
		{
			cache = Path.Combine(dir, "cache");
			issuesFile = Path.Combine(dir, "issues.xml");
			Directory.CreateDirectory(cache);
			// Reads the Port setting from the service executable's own config file, so the client
			// uses the port the service listens on.
			Configuration config = ConfigurationManager.OpenExeConfiguration(ServiceExe());
			url = "http://127.0.0.1:" + config.AppSettings.Settings["Port"].Value;
		}

		private static string ServiceExe()
		{
			// TrimEnd makes Name the last folder rather than an empty string. For an output folder
			// tests/GarvoLio.Tests/bin/Debug/net472, the loop climbs up to the folder holding
			// GarvoLio.sln and returns
			// stubs/GarvanexIssueService/bin/Debug/net472/GarvanexIssueService.exe.
			DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
			DirectoryInfo root = output;
			while (!File.Exists(Path.Combine(root.FullName, "GarvoLio.sln")))
				root = root.Parent;
			return Path.Combine(root.FullName, "stubs", "GarvanexIssueService", "bin", output.Parent.Name, output.Name, "GarvanexIssueService.exe");
		}

		private void StartService()
		{
			// The issues file path is quoted so that folders containing spaces stay one argument.
			service = Process.Start(new ProcessStartInfo(ServiceExe(), "\"" + issuesFile + "\"") { UseShellExecute = false });
			// Polls up to 100 times at 100 ms, about 10 seconds; a request that completes without
			// a WebException ends the wait.
			for (int i = 0; i < 100; i++)
			{
				try
				{
					WebRequest.Create(url).GetResponse().Close();
					return;
				}
				catch (WebException)
				{
					Thread.Sleep(100);
				}
			}
			throw new TimeoutException("GARVANEX stand-in did not start");
		}

		private void StopService()
		{
			// The null check lets Dispose call this after a test has already stopped the service
			// or never started it.
			if (service == null)
				return;
			service.Kill();
			service.WaitForExit();
			service = null;
		}

		public void Dispose()
		{
			StopService();
			Directory.Delete(dir, true);
		}

		private XmlNodeList Stored()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(issuesFile);
			return doc.SelectNodes("/issues/issue");
		}

		private static IssueData Issue(string description)
		{
			IssueData issue = new IssueData();
			issue.ApplicationName = "GarvoLio.Tests";
			issue.IssueType = "Error";
			// Other tests replace this with a value that cannot be read as a date, to make one
			// issue fail on the service.
			issue.DateOccurred = DateTime.Now.ToString();
			issue.ErrorDescription = description;
			return issue;
		}

		[Fact]
		public void ConnectionAvailable_FollowsTheService()
		{
			GARVANEXIssuesClient client = new GARVANEXIssuesClient(url);
			StartService();
			Assert.True(client.ConnectionAvailable(url));
			StopService();
			Assert.False(client.ConnectionAvailable(url));
		}

		[Fact]
		public void GetScreenShot_WritesAJpegOfThePrimaryScreen()
		{
			string path = new GARVANEXIssuesClient(url).GetScreenShot(cache);
			using (Image image = Image.FromFile(path))
			{
				Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
				Assert.Equal(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size, image.Size);
			}
			File.Delete(path);
		}

		[Fact]
		public void SubmitItem_SendsToTheServiceOrKeepsLocal()
		{
			GARVANEXIssuesClient client = new GARVANEXIssuesClient(url);
			StartService();
			IssueData direct = Issue("direct");
			string screenshot = client.GetScreenShot(cache);
			direct.Screenshot = screenshot;
			// 1001 is the id the service gives the first issue in a new file, and it is also
			// written as the stored id attribute.
			Assert.Equal(1001, client.SubmitItem(cache, direct, false, false));
			File.Delete(screenshot);

			XmlElement stored = (XmlElement)Stored()[0];
			Assert.Equal("1001", stored.GetAttribute("id"));
			// The stored issue is pinned at 28 child elements, so adding or dropping a field the
			// client sends breaks this test.
			Assert.Equal(28, stored.ChildNodes.Count);
			Assert.Equal("direct", stored["ErrorDescription"].InnerText);
			Assert.True(long.Parse(stored["RAM"].InnerText) > 0);
			// The screenshot travels as base64; the JPEG start (FF D8) and end (FF D9) markers
			// show the bytes came through whole.
			byte[] jpeg = Convert.FromBase64String(stored["Screenshot"].InnerText);
			Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { jpeg[0], jpeg[1] });
			Assert.Equal(new byte[] { 0xFF, 0xD9 }, new[] { jpeg[jpeg.Length - 2], jpeg[jpeg.Length - 1] });

			// With the cache flag true, SubmitItem returns 0 and the service never sees the issue:
			// one stored, one cached.
			Assert.Equal(0, client.SubmitItem(cache, Issue("cached"), true, false));
			Assert.Equal(1, Stored().Count);
			Assert.Equal(1, client.CacheCount(cache));
		}

		[Fact]
		public void FlushErrorCache_SendsEachCachedIssueWithProgressAndEmptiesTheCache()
		{
			GARVANEXIssuesClient client = new GARVANEXIssuesClient(url);
			List<string> progress = new List<string>();
			client.FlushProgress += (sender, e) => progress.Add(e.Current + "/" + e.Total + " " + e.Success);
			Assert.Equal(0, client.SubmitItem(cache, Issue("first"), true, false));
			Assert.Equal(0, client.SubmitItem(cache, Issue("second"), true, false));
			Assert.Equal(2, client.CacheCount(cache));

			StartService();
			// FlushErrorCache returns 1 when every cached issue is sent, and -1 when any fails or
			// the service is unreachable.
			Assert.Equal(1, client.FlushErrorCache(cache));
			Assert.Equal(new[] { "1/2 True", "2/2 True" }, progress);
			XmlNodeList stored = Stored();
			Assert.Equal(new[] { "first", "second" }, new[] { stored[0]["ErrorDescription"].InnerText, stored[1]["ErrorDescription"].InnerText });
			Assert.Equal(0, client.CacheCount(cache));
			Assert.False(File.Exists(Path.Combine(cache, "errcache.xml")));
		}

		[Fact]
		public void ServiceDown_SubmitFallsBackToTheCacheAndFlushKeepsIt()
		{
			GARVANEXIssuesClient client = new GARVANEXIssuesClient(url);
			// With no service running, a direct submit still returns 0 because the issue falls
			// back to the cache.
			Assert.Equal(0, client.SubmitItem(cache, Issue("offline"), false, false));
			Assert.Equal(-1, client.FlushErrorCache(cache));
			Assert.Equal(1, client.CacheCount(cache));
		}

		[Fact]
		public void FlushErrorCache_OneFailedIssueKeepsTheWholeCache()
		{
			GARVANEXIssuesClient client = new GARVANEXIssuesClient(url);
			List<bool> progress = new List<bool>();
			client.FlushProgress += (sender, e) => progress.Add(e.Success);
			IssueData broken = Issue("broken");
			broken.DateOccurred = "not a date";
			client.SubmitItem(cache, broken, true, false);
			client.SubmitItem(cache, Issue("good"), true, false);

			StartService();
			// The first issue fails and the second succeeds, yet both stay in the cache, because
			// any failure keeps the whole cache.
			Assert.Equal(-1, client.FlushErrorCache(cache));
			Assert.Equal(new[] { false, true }, progress);
			Assert.Equal(1, Stored().Count);
			Assert.Equal(2, client.CacheCount(cache));
		}
	}
}
