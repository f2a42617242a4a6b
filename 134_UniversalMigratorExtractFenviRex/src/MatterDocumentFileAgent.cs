namespace UniversalMigrator.Extract.FenviRex.Agents
{
    using CYNOVIA.FenviRex;
    using Microsoft.Binder;
    using Serialization.Binder;
    using System.Collections.Generic;
    using System.IO;
    using System.Search;
    using System.Threading;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Common.FenviRex.Agents;
    using UniversalMigrator.Storage;

/// <summary>
/// Emits each matter document as a file packet and, when enabled, its latest version, whose content
/// is downloaded into the cache folder.
/// </summary>
internal class MatterDocumentFileAgent : Agent<MatterDocumentFileJson, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile
	{ protected get; init; }

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
	{ protected get; init; }

	public required Include_DocumentContent_CachePath Include_DocumentContent
	{ protected get; init; }

	public required MatterDocumentFileApiQuery Cache { protected get; init; }

	public required MatterDocumentFolderApiCache Folders { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterDocumentFileJson Input, QueryExtractorInputContext InputContext)
	{
		// The file and its latest version share one id, which is how the version finds its file.
		string Id = $"{Input.Id}";

		if (Include_DocumentFile.IsEnabled())
		{
			yield return new Frame<DocumentFilePacket>()
			{
				Original =
				{
					Id = Id,
					Status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active,
					Folder = { RelativePath = GetFolderPath(Folders, Input.Links?.Folder) },
					File = { Name = Input.Name ?? string.Empty, Extension = $"{Input.Extension}".TrimStart('.') },
					Parent = PolymorphicIds.From($"{Input.Links?.Action}", MigrationDbContextTables.MatterPacket),
					Created = { At = Input.CreatedTimestamp, By = PolymorphicIds.FromUser($"{Input.Links?.CreatedBy}") },
					Updated = { At = Input.ModifiedTimestamp },
				},
				Source =
				{
					Content = Serialize(Input),
				},
			}.Create();
		}

		if (Include_DocumentFileVersion_Latest.IsEnabled())
		{
			string ContentPath = string.Empty;
			Exception? Error = null;

			// Cached files are named by document id under folders made from that id, so equal
			// file names of different documents never meet; an unchanged cached file is kept.
			if (Include_DocumentContent.IsEnabled() && ApiClients.DefaultClient is ApiClient ApiClient)
			{
				string CachePath = Include_DocumentContent.JoinPath([.. DocumentContentPacket.FolderizeId(Input.Id), Input.FileName.Coalesce(Id)]);
				Error = await new DocumentFileComparer { FullPath = CachePath, Size = Input.FileSize, Updated_At = Input.ModifiedTimestamp }
					.AcquireAsync(() => ApiClient.DocumentContent.DownloadAsync(Input, InputContext.Token))
					.DefaultAwait();
				foreach (var ErrorFrame in Frame.FromExceptions(Error, Id, MigrationDbContextTables.DocumentFileVersionPacket))
					yield return ErrorFrame;
				if (Error is null)
					ContentPath = CachePath;
			}

			yield return new Frame<DocumentFileVersionPacket>()
			{
				Original =
				{
					Id = Id,
					DocumentFile = { Id = Id },
					Content = { FromPath = ContentPath },
					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp },
					Meta = { ContentSize = Input.FileSize },
				},
			}.Create().WithStatus(Error);
		}
	}

	protected override IAsyncEnumerable<MatterDocumentFileJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
}
