/*
 * Runs the client against a live service and checks three things: a direct submission with a
 * screenshot returns a positive issue number, a cached submission returns 0, and a flush moves
 * exactly one cached issue while raising one progress event. Each step is printed. The exit code
 * is 0 only when every check holds, and 1 when any check fails or an argument is missing.
 */
using System;
using System.IO;

namespace GarvaDor.Example
{
	/// <summary>
	/// Short example of the GarvaDor client: submits one issue directly, one through the local
	/// cache, and flushes the cache with progress output.
	/// Usage: GarvaDorExample.exe &lt;service base URL&gt; &lt;absolute cache folder&gt;
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: GarvaDorExample.exe <service base URL> <absolute cache folder>");
				return 1;
			}
			string url = args[0];
			string cache = args[1];
			// CreateDirectory also creates any missing parent folders and leaves an existing
			// folder untouched.
			Directory.CreateDirectory(cache);

			GARVANEXIssuesClient client = new GARVANEXIssuesClient(url);
			int events = 0;
			bool progressOk = true;
			// The handler counts events and ANDs a flag, so any single event whose Current, Total
			// or Success differs from 1, 1 and true fails the run even if the counts match.
			client.FlushProgress += (sender, e) =>
			{
				Console.WriteLine("progress {0}/{1} {2}", e.Current, e.Total, e.Success);
				events++;
				progressOk &= e.Current == 1 && e.Total == 1 && e.Success;
			};

			IssueData direct = NewIssue("direct");
			string screenshot = client.GetScreenShot(cache);
			Console.WriteLine("screenshot: " + screenshot);
			direct.Screenshot = screenshot;
			int id = client.SubmitItem(cache, direct, false, false);
			// GetScreenShot can give back an empty string, so the delete runs only when a path
			// came back, and only after SubmitItem has returned.
			if (screenshot.Length > 0)
				File.Delete(screenshot);
			Console.WriteLine("submitted directly, issue number " + id);

			// With the third argument true, the checks below expect a result of 0 and exactly one
			// cache entry before the flush.
			int cached = client.SubmitItem(cache, NewIssue("cached"), true, false);
			Console.WriteLine("submitted to the cache, result " + cached);
			int before = client.CacheCount(cache);
			Console.WriteLine("cached issues: " + before);
			int flushed = client.FlushErrorCache(cache);
			Console.WriteLine("flush result " + flushed);
			int after = client.CacheCount(cache);
			Console.WriteLine("cached issues: " + after);

			bool ok = id > 0 && cached == 0 && before == 1 && after == 0 && flushed == 1 && events == 1 && progressOk;
			Console.WriteLine(ok ? "OK" : "FAILED");
			return ok ? 0 : 1;
		}

		private static IssueData NewIssue(string description)
		{
			IssueData issue = new IssueData();
			issue.ApplicationName = "GarvaDorExample";
			issue.UserName = Environment.UserName;
			issue.IssueType = "Error";
			issue.Priority = "Normal";
			issue.DateOccurred = DateTime.Now.ToString();
			issue.ErrorCode = "1";
			issue.ErrorSource = "GarvaDorExample";
			issue.ErrorDescription = description;
			issue.Version = "1.0";
			return issue;
		}
	}
}
