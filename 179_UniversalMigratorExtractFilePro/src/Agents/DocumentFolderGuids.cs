using UniversalMigrator.Extract.FilePro.Legacy;

namespace UniversalMigrator.Extract.FilePro.Agents;

/// <summary>
/// The ids by which document files name their folders.
/// </summary>
internal static class DocumentFolderGuids
{
	/// <summary>
	/// The id of the folder that holds the file, or null where the file lies in no folder (a
	/// folder key of zero or less).
	/// </summary>
	public static string? FromDocumentFile(DocumentFile Input) => Input.FolderId > 0 ? $"{Input.FolderId}" : null;
}
