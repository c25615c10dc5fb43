// Stand-in for the GARVANEX issue web service: the issues it received, kept in one XML file
// (<issues firstId="..."> with one <issue id="N"> per submission) and saved after each one.
using System.IO;
using System.Xml;

namespace GarvanexIssueService
{
	internal class IssueStore
	{
		private readonly string path;
		private readonly XmlDocument doc = new XmlDocument();

		public IssueStore(string path)
		{
			this.path = path;
			if (File.Exists(path))
				doc.Load(path);
			else
				doc.LoadXml("<issues firstId=\"1001\" />");
		}

		public int Count
		{
			get { return doc.DocumentElement.SelectNodes("issue").Count; }
		}

		// Stores the request's child elements by local name and returns the new issue's number:
		// one more than the highest stored, or firstId for the first issue.
		public long Add(XmlElement request)
		{
			long id = long.Parse(doc.DocumentElement.GetAttribute("firstId"));
			foreach (XmlElement stored in doc.DocumentElement.SelectNodes("issue"))
				id = System.Math.Max(id, long.Parse(stored.GetAttribute("id")) + 1);
			XmlElement issue = doc.CreateElement("issue");
			issue.SetAttribute("id", id.ToString());
			foreach (XmlNode field in request.ChildNodes)
			{
				if (field.NodeType != XmlNodeType.Element)
					continue;
				XmlElement copy = doc.CreateElement(field.LocalName);
				if (field.InnerText.Length > 0)
					copy.InnerText = field.InnerText;
				issue.AppendChild(copy);
			}
			doc.DocumentElement.AppendChild(issue);
			doc.Save(path);
			return id;
		}
	}
}
