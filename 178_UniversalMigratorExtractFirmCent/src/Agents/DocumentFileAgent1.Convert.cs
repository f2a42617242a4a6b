using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// The conversion half of the cached matter walk: a folder row (a path, no document) becomes a
/// document folder of its matter, a file row a document file in the folders of its path with its
/// current version, downloaded into the document cache through the default client.
/// </summary>
internal partial class DocumentFileAgent1
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileAgentContext1 Input, QueryExtractorInputContext InputContext)
	{
		if (Input.Matter?.Id is not { } MatterId || MatterId.IsBlank())
		{
			yield break;
		}

		var Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket);
		var Names = Input.Path.Select(x => new[] { x.Name?.Trim(), x.Id }.WhereIsNotBlank().Coalesce()).ToList();

		if (Input.Document is null)
		{
			// A folder row: the folder is the last step of its path.
			if (Include_DocumentFolder.IsEnabled() && Input.Path.LastOrDefault() is { Id: { } FolderId } Folder)
			{
				yield return new Frame<DocumentFolderPacket>
				{
					Original =
					{
						Id = FolderId,
						Parent = Parent,
						Folder = { RelativePath = FolderNames.JoinFolderName(Names) },
						Created = { At = Folder.CreatedDate },
						Updated = { At = Folder.ModifiedDate },
					},
					Source = { Content = Serialize(Folder) },
				}.Create();
			}
			yield break;
		}

		if (!Include_DocumentFile.IsEnabled() || Input.Document.Id is not { } DocumentId || DocumentId.IsBlank())
		{
			yield break;
		}

		var Document = Input.Document;
		var (Name, Extension) = FileNames.DeduplicateExtension(new[] { Document.Name?.Trim(), DocumentId }.WhereIsNotBlank().Coalesce(), Document.FileExtension);

		yield return new Frame<DocumentFilePacket>
		{
			Original =
			{
				Id = DocumentId,
				Parent = Parent,
				Folder = { RelativePath = FolderNames.JoinFolderName(Names) },
				File = { Name = Name, Extension = Extension },
				Created = { At = Document.CreatedDate },
				Updated = { At = Document.ModifiedDate },
			},
			Source = { Content = Serialize(Document) },
		}.Create();

		// The listing knows only the document's current version.
		if (Include_DocumentFileVersion.Includes_Current())
		{
			var VersionId = Frame.AggregateId(DocumentId, $"{Document.DocumentVersion}");
			var Content = new DocumentFileComparer
			{
				FullPath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(VersionId), (Extension.Length > 0 ? $"{Name}.{Extension}" : Name).SafeFileName()]),
				Size = Document.PersistedItemSize ?? Document.OriginalItemSize,
				Updated_At = Document.ModifiedDate,
			};
			// The document is read from the matter that holds it, or from the folder its listing
			// names as its parent.
			var ContainerType = Document.ParentFolderType ?? ContentFolderType.Matter;
			var ContainerId = ContainerType == ContentFolderType.Matter ? MatterId : Document.ParentFolderId.Coalesce(MatterId);
			var Error = ApiClients.DefaultClient is { } ApiClient
				? await Content.AcquireAsync(() => ApiClient.Documents.DownloadAsync(ContainerId, ContainerType, DocumentId, InputContext.Token)).DefaultAwait()
				: new InvalidOperationException("No client to read the document with.");
			foreach (var Item in Frame.FromExceptions(Error, VersionId, MigrationDbContextTables.DocumentFileVersionPacket))
			{
				yield return Item;
			}

			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = VersionId,
					ReferenceCode = $"{Document.DocumentVersion}",
					DocumentFile = { Id = DocumentId },
					File = { Name = Name, Extension = Extension },
					Content = { FromPath = Content.FullPath },
					Created = { At = Document.CreatedDate },
					Updated = { At = Document.ModifiedDate },
				},
				Source = { Content = Serialize(Document) },
			}.Create().WithStatus(Error);
		}
	}
}
