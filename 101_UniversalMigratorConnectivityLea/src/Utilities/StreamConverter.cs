/*
 * Decodes the base64 text of the first "content" element anywhere in an XML document into a new
 * temporary file; a missing element gives an empty file.
 */
using System;
using System.IO;
using System.Xml;

namespace UniversalMigrator.Connectivity.LeapDesktop.Utilities
{
	public static class StreamConverter
	{
		public static TemporaryFile FromFile(String FullPath) => FromXml(File.ReadAllText(FullPath));
		public static TemporaryFile FromXml(String Xml)
		{
			XmlDocument x = new XmlDocument();
			x.LoadXml(Xml);

			TemporaryFile File = TemporaryFile.Create();
			var content = Convert.FromBase64String(x.SelectSingleNode("//content")?.InnerText ?? "");
			System.IO.File.WriteAllBytes(File.FullPath, content);

			return File;
		}
	}
}
