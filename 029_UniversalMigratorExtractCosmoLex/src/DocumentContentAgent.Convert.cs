using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

/// <summary>
/// The conversion half of the document tree's walk (the query half is in DocumentContentAgent.cs).
/// </summary>
internal partial class DocumentContentAgent
{
	/// <summary>
	/// Only the entries of a matter are converted: a folder becomes a document folder of its
	/// matter, a file a document file in its folder with its latest version, whose content is
	/// downloaded into the cache path. The tree's containers (the root and each matter's own
	/// container) are walked but make nothing, and their names are no part of a folder path. A
	/// deleted entry is kept as deleted; a failed download is kept as an error and as the version's
	/// status.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentContentContext Input, QueryExtractorInputContext InputContext)
	{
		var Entry = Input.Content;

		if (Entry.IsContainer || Entry.MatterId.IsBlank() || ApiClients?.DefaultClient is not ApiClient ApiClient)
		{
			yield break;
		}

		var Id = Entry.Id;
		var Parent = PolymorphicIds.From(Entry.MatterId, MigrationDbContextTables.MatterPacket);
		var Status = Entry.Deleted ? PacketStatus.Deleted : PacketStatus.Active;
		var Modified = Entry.Modified.WithTimeZone();
		var FolderPath = Input.RelativePath
			.Where(x => !x.IsContainer)
			.Select(x => x.Name)
			.ToImmutableList();

		if (Entry.IsFolder)
		{
			if (Include_DocumentFolder.IsEnabled())
			{
				var Folder = new Frame<DocumentFolderPacket>();

				Folder.Original.Id = Id;
				Folder.Original.Status = Status;
				Folder.Original.Parent = Parent;
				Folder.Original.Folder.RelativePath = FolderNames.JoinFolderName(FolderPath.Add(Entry.Name));
				Folder.Original.Updated.At = Modified;
				Folder.Source.Content = Serialize(Entry);

				yield return Folder.Create();
			}

			yield break;
		}

		var (Name, Extension) = FileNames.DeduplicateExtension(Entry.Name.Coalesce(Id));

		if (Include_DocumentFile.IsEnabled())
		{
			var Document = new Frame<DocumentFilePacket>();

			Document.Original.Id = Id;
			Document.Original.Status = Status;
			Document.Original.Parent = Parent;
			Document.Original.Folder.RelativePath = FolderNames.JoinFolderName(FolderPath);
			Document.Original.File.Name = Name;
			Document.Original.File.Extension = Extension;
			Document.Original.Updated.At = Modified;
			Document.Source.Content = Serialize(Entry);

			yield return Document.Create();
		}

		if (Include_DocumentFileVersion.Includes_Current() && Include_DocumentContent.IsEnabled())
		{
			// The content path is split into folders derived from the entry's id, as the invoice
			// documents' is.
			var FullPath = Include_DocumentContent.JoinPath(
				[
				DB.DocumentContentPacket.Id(),
				.. DocumentContentPacket.FolderizeId(Id),
				Entry.Name.Coalesce(Id),
				]);
			var Comparer = new DocumentFileComparer { FullPath = FullPath, Size = Entry.Bytes, Updated_At = Modified };
			var Exception = await Comparer.AcquireAsync(() => ApiClient.FileSystemEntries.DownloadAsync(Entry)).DefaultAwait();

			foreach (var Error in Frame.FromExceptions(Exception, Id, MigrationDbContextTables.DocumentFileVersionPacket))
			{
				yield return Error;
			}

			var Version = new Frame<DocumentFileVersionPacket>();

			Version.Original.Id = Id;
			Version.Original.DocumentFile.Id = Id;
			Version.Original.File.Name = Name;
			Version.Original.File.Extension = Extension;
			Version.Original.Content.FromPath = FullPath;
			Version.Original.Description = Entry.Revision;
			Version.Original.Updated.At = Modified;

			yield return Version.Create().WithStatus(Exception);
		}
	}
}
