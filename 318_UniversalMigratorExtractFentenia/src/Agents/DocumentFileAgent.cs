/*
 * Holds the include settings and caches the document file agent uses, plus two helpers that build
 * a file's content path. The firm-id overload finds the firm's indexing path and passes it to the
 * string overload, which joins it with the folder and file names.
 */
namespace UniversalMigrator.Extract.Fentenia.Agents;

#pragma warning disable CA1812

internal partial class DocumentFileAgent : Agent<Legacy.Document, Include_Any>
{
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	public required DocumentFolderCache Folders { protected get; init; }
	public required MatterDocumentCache_ByDocumentFileId MatterDocuments { protected get; init; }
	public required DocumentGroupAssignmentCache_ByDocumentFileId DocumentGroupAssignments { protected get; init; }
	public required FirmCache Firms { protected get; init; }

	protected static string GetContentPath(string Content_Folder, string Content_File, long? FirmId, FirmCache Firms)
	{
		// When no firm is found, firm?.IndexingPath is null and is passed on as such.
		var firm = Firms.ById.TryGetValue(FirmId);
		var output_value = GetContentPath(Content_Folder, Content_File, firm?.IndexingPath);

		return output_value;
	}

	protected static string GetContentPath(string Content_Folder, string Content_File, string IndexingPath)
	{
		// Starts from the template path, which is returned unless all three parts are present.
		var output_value = TemplateFilePath.Instance;

		if (IndexingPath.IsNotBlank() && Content_Folder.IsNotBlank() && Content_File.IsNotBlank())
		{
			// Joins in order indexing path, folder, file; an empty Content_File instead leaves the
			// template path in place.
			output_value = new string[] {
				IndexingPath,
				Content_Folder,
				Content_File,
			}.JoinPath();
		}

		return output_value;
	}
}
