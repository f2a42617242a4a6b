using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents
{
	/// <summary>
	/// The conversion half of the document walk: a folder below a root becomes a document folder, a
	/// file a document file, each in the matter (or virtual matter) that its root belongs to; a
	/// version becomes a document file version of its file, downloaded into the document cache.
	/// </summary>
	internal partial class DocumentFileAgent4
	{
		protected async IAsyncEnumerable<object> ConvertItemsAsync(DocumentFileAgentContext4 Input, QueryExtractorInputContext InputContext)
		{
			var Parent = PolymorphicIds.From(Input.DocumentParentId, Input.DocumentParentType);

			if (Input.Document.IsFolder == true)
			{
				// A root (the library, a personal library or a matter) is the parent itself, not a
				// folder in it; only folders below a root have a path.
				if (Include_DocumentFolder.IsEnabled() && Input.Path.Length > 0)
				{
					yield return new Frame<DocumentFolderPacket>
					{
						Original =
						{
							Id = GetDocumentFileId(Input),
							Parent = Parent,
							Folder = { RelativePath = FolderNames.JoinFolderName(Input.PathNames) },
							Created = { At = Input.Document.CreatedDate },
							Updated = { At = Input.Document.ModifiedDate },
						},
						Source = { Content = Serialize(Input.Document) },
					}.Create();
				}
			}
			else if (Input.Document.IsFolder == false && Include_DocumentFile.IsEnabled())
			{
				var (Name, Extension) = FileName(Input.Document);

				yield return new Frame<DocumentFilePacket>
				{
					Original =
					{
						Id = GetDocumentFileId(Input),
						Parent = Parent,
						Folder = { RelativePath = FolderNames.JoinFolderName(Input.PathNames) },
						File = { Name = Name, Extension = Extension },
						Created = { At = Input.Document.CreatedDate },
						Updated = { At = Input.Document.ModifiedDate },
					},
					Source = { Content = Serialize(Input.Document) },
				}.Create();
			}
		}

		protected async IAsyncEnumerable<object> ConvertItemsAsync(DocumentVersionAgentContext4 Input, QueryExtractorInputContext InputContext)
		{
			// The latest version and the earlier ones are each taken only where the version option
			// includes them.
			if (Include_DocumentFile.IsEnabled() && Include_DocumentFileVersion.Includes_Version(Input.Version_IsLatest)
				&& Input.Version.DocumentVersionId is { } VersionId && VersionId.IsNotBlank())
			{
				var FileId = GetDocumentFileId(Input);
				var Id = Frame.AggregateId(FileId, VersionId);
				var (Name, Extension) = FileName(Input.Document);
				var Created = Input.Version.CreatedDate == default ? (DateTimeOffset?)null : Input.Version.CreatedDate;
				var Updated = Input.Version.ModifiedDate == default ? Created : Input.Version.ModifiedDate;

				var Content = new DocumentFileComparer
				{
					FullPath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(Id), (Extension.Length > 0 ? $"{Name}.{Extension}" : Name).SafeFileName()]),
					Size = Input.Version.ItemSize > 0 ? Input.Version.ItemSize : null,
					Updated_At = Updated,
				};
				var Error = await Content.AcquireAsync(() => Input.ApiClient.Documents.DownloadVersionAsync(Input.DirectParentId, Input.DirectParentType, Input.Document.Id, VersionId, InputContext.Token)).DefaultAwait();
				foreach (var Item in Frame.FromExceptions(Error, Id, MigrationDbContextTables.DocumentFileVersionPacket))
				{
					yield return Item;
				}

				yield return new Frame<DocumentFileVersionPacket>
				{
					Original =
					{
						Id = Id,
						ReferenceCode = $"{Input.Version.VersionNumber}",
						DocumentFile = { Id = FileId },
						File = { Name = Name, Extension = Extension },
						Content = { FromPath = Content.FullPath },
						Created = { At = Created },
						Updated = { At = Updated },
					},
					Source = { Content = Serialize(Input.Version) },
				}.Create().WithStatus(Error);
			}
		}

		/// <summary>
		/// The document's name split from its extension; a name without one takes the service's
		/// file extension, and a nameless document its id.
		/// </summary>
		private static (string Name, string Extension) FileName(ContentJson Document)
			=> FileNames.DeduplicateExtension(new[] { Document.Name?.Trim(), Document.Id }.WhereIsNotBlank().Coalesce(), Document.FileExtension);
	}
}
