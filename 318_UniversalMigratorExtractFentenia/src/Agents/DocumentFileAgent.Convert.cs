using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

/// <summary>
/// The conversion half of the document agent, which DocumentFileAgent.cs names by its options and
/// caches: a file row gives its document under the matter it is filed in, with the folder path of
/// its parent folders, its first document group as its category, and its one (latest) version whose
/// content lies under the firm's indexing path.
/// </summary>
internal partial class DocumentFileAgent
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Document Input, QueryExtractorInputContext InputContext)
	{
		// Folders, links and rows of no known kind carry no content: folders only give the path of
		// the files below them.
		if (Input.Kind is not (DocumentKind.File or DocumentKind.DropBoxFile))
			yield break;

		var DocumentFileId = $"{Input.Id}";
		var Link = MatterDocuments.ByIds[Input.Id].FirstOrDefault();
		var FileName = new[] { Input.File_Title, Input.File_Name, Input.Content_File }.WhereIsNotBlank().Coalesce();
		var ContentFileName = new[] { Input.File_Name, Input.Content_File, Input.File_Title }.WhereIsNotBlank().Coalesce();

		if (Include_DocumentFile.IsEnabled())
		{
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = DocumentFileId,
					Parent = PolymorphicIds.From(Link is null ? "" : $"{Link.MatterId}", MigrationDbContextTables.MatterPacket),
					Folder =
					{
						RelativePath = Include_DocumentFolder.IsEnabled() ? GetFolderPath(Link?.ParentDocumentId) : "",
					},
					File =
					{
						Name = Path.GetFileNameWithoutExtension(FileName),
						Extension = Path.GetExtension(ContentFileName).TrimStart('.'),
					},
					DocumentCategory =
					{
						Id = DocumentGroupAssignments.ByIds[Input.Id].Select(x => $"{x.DocumentGroupId}").FirstOrDefault() ?? "",
					},
					Date = Input.Content_Date,
					Created =
					{
						At = Input.Created_At,
						By = PolymorphicIds.FromUser($"{Input.AuthorId}"),
					},
					Updated =
					{
						At = Input.Updated_At,
					},
				},
			}.Create();
		}

		if (Include_DocumentFileVersion_Latest.IsEnabled())
		{
			// A content folder that is an absolute path stands alone; any other lies under the
			// firm's indexing path.
			var ContentPath = !Input.Folder_IsAbsolutePath
				? GetContentPath(Input.Content_Folder, Input.Content_File, Input.FirmId, Firms)
				: Input.Content_Folder.IsNotBlank() && Input.Content_File.IsNotBlank()
					? new[] { Input.Content_Folder, Input.Content_File }.JoinPath()
					: TemplateFilePath.Instance;

			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = DocumentFileId,
					DocumentFile = { Id = DocumentFileId },
					File =
					{
						Name = Path.GetFileNameWithoutExtension(FileName),
						Extension = Path.GetExtension(ContentFileName).TrimStart('.'),
					},
					Content = { FromPath = ContentPath },
					Date = Input.Content_Date,
					Created =
					{
						At = Input.Created_At,
						By = PolymorphicIds.FromUser($"{Input.AuthorId}"),
					},
					Updated =
					{
						At = Input.Updated_At,
					},
				},
			}.Create();
		}
	}

	/// <summary>
	/// The names of the folders above a document, root first: each folder's own parent comes from
	/// its matter link. A folder seen twice ends the walk, so a loop in the links cannot run on.
	/// </summary>
	protected string GetFolderPath(long? ParentId)
	{
		var Names = new LinkedList<string>();
		var Seen = new HashSet<long>();

		while (ParentId is long Id && Seen.Add(Id) && Folders.ById.TryGetValue(Id, out var Folder) && Folder is not null)
		{
			Names.AddFirst(new[] { Folder.File_Title, Folder.File_Name }.WhereIsNotBlank().Coalesce());
			ParentId = MatterDocuments.ByIds[Id].FirstOrDefault()?.ParentDocumentId;
		}

		return FolderNames.JoinFolderName(Names);
	}
}
