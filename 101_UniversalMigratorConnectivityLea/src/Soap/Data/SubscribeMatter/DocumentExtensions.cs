/*
 * Helpers on Document: spotting matter notes and listing candidate file extensions for a download.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

public static class DocumentExtensions
{
	public static Boolean IsMatterNote(this Document This) =>
		(This.DocumentTypeId == "40") &&
		(This.Type.AsText().Equals("Note"));

	/// <summary>
	/// The case-insensitive set keeps the first of duplicates and always holds "", so "docx" and
	/// "DOCX" give ["docx", ""], longest first.
	/// </summary>
	public static String[] GetDownloadExtensions(this Document Document, DocumentVersion Version)
	{
		IEnumerable<String> Extensions = new HashSet<String>(StringComparer.InvariantCultureIgnoreCase)
		{
			"",
			Version.Type.Coalesce([]),
			Document.Type.Coalesce([])
		};
		return Extensions.OrderByDescending(x => x.Length).ToArray();
	}
}
