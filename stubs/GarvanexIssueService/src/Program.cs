// Stand-in for the GARVANEX issue web service that GarvaDor submits issues to (SOAP 1.1,
// operation SubmitIssueNET at webservice/submitissue.asmx). It listens on 127.0.0.1 at the
// port in its config, stores each submitted issue in its data file and answers its number.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace GarvanexIssueService
{
	internal static class Program
	{
		private const string Ns = "http://tempuri.org/Support/SubmitIssue";
		private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

		// GarvanexIssueService.exe [dataFile]; the data file defaults to data/issues.xml beside the exe.
		private static void Main(string[] args)
		{
			string prefix = "http://127.0.0.1:" + ConfigurationManager.AppSettings["Port"] + "/";
			string dataFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "issues.xml");
			IssueStore store = new IssueStore(dataFile);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("GARVANEX stand-in listening on " + prefix);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Handle(context, store);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex.Message);
				}
				context.Response.Close();
			}
		}

		private static void Handle(HttpListenerContext context, IssueStore store)
		{
			HttpListenerRequest request = context.Request;
			if (request.HttpMethod == "GET")
			{
				Answer(context.Response, 200, "text/plain", store.Count.ToString());
				return;
			}
			string action = (request.Headers["SOAPAction"] ?? "").Trim('"');
			if (request.HttpMethod == "POST" && action == Ns + "/SubmitIssueNET"
				&& request.Url.AbsolutePath.EndsWith("/webservice/submitissue.asmx", StringComparison.OrdinalIgnoreCase))
			{
				XmlDocument body = new XmlDocument();
				body.XmlResolver = null;
				body.Load(request.InputStream);
				XmlNamespaceManager names = new XmlNamespaceManager(body.NameTable);
				names.AddNamespace("s", Ns);
				XmlElement issue = (XmlElement)body.SelectSingleNode("//s:SubmitIssueNET", names);
				if (issue != null)
				{
					long id = store.Add(issue);
					Console.WriteLine("issue " + id + " stored");
					Answer(context.Response, 200, "text/xml; charset=utf-8",
						"<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><SubmitIssueNETResponse xmlns=\"" + Ns
						+ "\"><SubmitIssueNETResult>" + id + "</SubmitIssueNETResult></SubmitIssueNETResponse></soap:Body></soap:Envelope>");
					return;
				}
			}
			Answer(context.Response, 500, "text/xml; charset=utf-8",
				"<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode>"
				+ "<faultstring>unknown operation</faultstring></soap:Fault></soap:Body></soap:Envelope>");
		}

		private static void Answer(HttpListenerResponse response, int status, string contentType, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
		}
	}
}
