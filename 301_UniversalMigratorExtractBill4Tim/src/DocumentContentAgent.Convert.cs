/*
 * Turns one document item into frames for its folder, its file and the file's latest version, each
 * gated by its own include switch. A folder and a file take their parent from the folder root's id
 * and type, and their path from the names along the root path. For a file, the name and extension
 * are split once and shared by the file and version frames. When the content is cached and the
 * download fails, failure frames come before the version frame, and that version has an empty
 * content path.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

/// <summary>
/// The conversion half of <see cref="DocumentContentAgent"/>: a folder becomes a folder of the
/// client or matter that owns it, a file a file there with its latest version, whose content is
/// kept in the content cache when a cache path is given.
/// </summary>
internal partial class DocumentContentAgent
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentContentAgentItem Input, QueryExtractorInputContext InputContext)
	{
		var Item = Input.Item;
		var Parent = PolymorphicIds.From(Input.FolderRootId, Input.FolderRootType);
		// The folders from the owner down; a folder's own path ends with itself.
		var RelativePath = FolderNames.JoinFolderName(Input.FolderRootPath.Select(x => x.Name));

		// A folder whose switch is off also fails the file test below, so it yields nothing.
		if (Item.Type == DocumentContentJsonType.Folder && Include_DocumentFolder.IsEnabled())
		{
			yield return new Frame<DocumentFolderPacket>
			{
				Original =
				{
					Id = Item.Id,
					Folder = { RelativePath = RelativePath },
					Parent = Parent,
					Created = { At = Item.CreatedDate },
				},
				Source = { Content = Serialize(Item) },
			}.CreateIfValid();
		}
		else if (Item.Type == DocumentContentJsonType.File)
		{
			// For "report.final.pdf" the parts are "report.final" and "pdf", after the leading dot
			// is trimmed. A null name gives two empty parts.
			var (Name, Extension) = FileNames.DeduplicateExtension(Path.GetFileNameWithoutExtension(Item.Name.EmptyIfNull()), Path.GetExtension(Item.Name.EmptyIfNull()).TrimStart('.'));

			if (Include_DocumentFile.IsEnabled())
			{
				yield return new Frame<DocumentFilePacket>
				{
					Original =
					{
						Id = Item.Id,
						File = { Name = Name, Extension = Extension },
						Folder = { RelativePath = RelativePath },
						Parent = Parent,
						Created = { At = Item.CreatedDate, By = PolymorphicIds.FromUser(Item.CreatedBy is { } By ? $"{By}" : null) },
					},
					Source = { Content = Serialize(Item) },
				}.CreateIfValid();
			}

			if (Include_DocumentFileVersion_Latest.IsEnabled())
			{
				// Stays empty when caching is off, there is no default client, or the download
				// fails; the version frame is still yielded.
				var Content_Path = string.Empty;
				if (Include_DocumentContent_CachePath.IsEnabled() && ApiClients.DefaultClient is { } ApiClient)
				{
					// The cache path is the foldered id segments, then the id and extension joined
					// by a dot, with a blank extension dropped first.
					var FullPath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(Item.Id), new[] { Item.Id, Extension }.WhereIsNotBlank().JoinDot(1)]);
					// The download is passed as a delegate, not started here. A null result means
					// the content is at FullPath.
					var Error = await new DocumentFileComparer { FullPath = FullPath, Updated_At = Item.CreatedDate }.AcquireAsync(() => ApiClient.DocumentFiles.DownloadAsync(Item.Id, InputContext.Token)).DefaultAwait();
					if (Error is null)
						Content_Path = FullPath;
					else
						foreach (var Failure in Frame.FromExceptions(Error, Item.Id, MigrationDbContextTables.DocumentFileVersionPacket))
							yield return Failure;
				}

				yield return new Frame<DocumentFileVersionPacket>
				{
					Original =
					{
						Id = Item.Id,
						DisplayOrder = DocumentFileVersionPackets.FirstDisplayOrder,
						DocumentFile = { Id = Item.Id },
						File = { Name = Name, Extension = Extension },
						Content = { FromPath = Content_Path },
						Created = { At = Item.CreatedDate },
					},
				}.CreateIfValid();
			}
		}
	}
}
