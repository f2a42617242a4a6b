using System.IO.Enumeration;
using UniversalMigrator._Standard.Extract.Folder;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Provides members for the <see cref="PathExtractor"/> type.
/// </summary>
public static class PathExtractors
{
	/// <summary>
	/// The default "root" folder extractor.
	/// </summary>
	public static PathExtractor RootFolder { get; } = new()
	{
		Traverse_Files = true,
		Traverse_Folders = true
	};

	/// <summary>
	/// The default folder extractor.
	/// </summary>
	public static PathExtractor DefaultFolder { get; } = new()
	{
		Traverse_Files = true,
		Traverse_Folders = true,
		Actions = ExtractorActions.Create([
			ExtractorActions.AppendPath(StringFieldName.Path_Name),
			ExtractorActions.SetField(StringFieldName.Folder_Id, StringValueSources.Full_Hash),
			..ExtractorActions.CreateDocumentFolder()])
	};

	/// <summary>
	/// The default file extractor.
	/// </summary>
	public static PathExtractor DefaultFile { get; } = new()
	{
		Actions = ExtractorActions.Create([
			ExtractorActions.SetField(StringFieldName.Document_Id, StringValueSources.Full_Hash),
			..ExtractorActions.CreateDocumentFile()])
	};
}
