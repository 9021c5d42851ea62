using System;
using System.Diagnostics;
using System.Net;
using System.Xml;

namespace Unclassified
{
	/// <summary>
	/// Reads the update document, &lt;update&gt;&lt;version&gt;1.2.3&lt;/version&gt;&lt;website&gt;URL&lt;/website&gt;&lt;/update&gt;,
	/// and tells whether its version is newer than the running program.
	/// </summary>
	public class UpdateCheck
	{
		private readonly Version latest;
		private readonly string website;

		/// <summary>
		/// Downloads and reads the update document; any failure throws.
		/// </summary>
		public UpdateCheck(string url)
		{
			XmlDocument doc = new XmlDocument();
			using (WebClient client = new WebClient())
			{
				doc.LoadXml(client.DownloadString(url));
			}
			latest = new Version(doc.SelectSingleNode("/update/version").InnerText.Trim());
			website = doc.SelectSingleNode("/update/website").InnerText.Trim();
		}

		public string LatestVersion
		{
			get { return latest.ToString(); }
		}

		public bool NewerAvailable
		{
			get { return IsNewer(typeof(UpdateCheck).Assembly.GetName().Version.ToString()); }
		}

		/// <summary>
		/// Whether LatestVersion is newer than version; "" counts as older than any.
		/// </summary>
		public bool IsNewer(string version)
		{
			return version == "" || latest > new Version(version);
		}

		/// <summary>
		/// Opens the website when a newer version is there; never throws.
		/// </summary>
		public void SafeOpenWebsiteIfNewer()
		{
			try
			{
				if (NewerAvailable)
					Process.Start(website);
			}
			catch
			{
			}
		}
	}
}
