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
/// Downloads each document's content into the cache folder, then emits a document file packet when
/// enabled.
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
		UniversalMigrator.Storage.PacketStatus Status = ((IPacketStatus)Input).ToStoragePacketStatus();
		string Id = Input.Id ?? string.Empty;
		string FileName = ((IHasDefaultName)Input).Name ?? string.Empty;

		ErrorInfo? Error;
		{
			ApiClient ApiClient = InputContext.Export.FileGenerator.ApiClient;
			// The download happens before the include check, so content is cached even when no
			// packet is produced.
			TemporaryFile File = await ExtractionHost.UseRetryAsync(() => ApiClient.DocumentContent.DownloadAsync(Input));
			// Cached files are named by document ID alone; an empty ID or empty cache path
			// collapses into one shared name.
			string CachePath = Path.Combine(Include_DocumentContent.CachePath ?? string.Empty, Id);
			FileInfo CachedFile = new FileInfo(CachePath);

			// only copy the file when we actually need it, no need to hit IO
			if (!CachedFile.Exists || (File.AsFileInfo().Length != CachedFile.Length) ||
				($"{InputContext.Export.Format.ToLower()}" ==
				DefaultFormatNames.ApiClient))
			{
				File.CopyTo(CachePath);
			}

			// Any download error is captured but not attached to the packet.
			Error = File.Error;
		}

		if (Include_DocumentFile.IsEnabled())
		{
			string MatterId = $"{Input.Links?.Action}";

			Frame<DocumentFilePacket> Output2 = new Frame<DocumentFilePacket>()
			{
				Original =
				{
					Id = Id,
					File =
					{
						Name = FileName,
					},
					RelatedTo =
					{
						Type = CYNOVIA.FenviRex.JsonBase.MatterType,
						Id = MatterId,
					},
					Status = Status,
					CreatedById = $"{Input.CreatedById}",
				},
				Source =
				{
					Content = Agent<MatterDocumentFileJson, Include_Any>.Serialize(Input),
				},
			}.CreateIfValid();

			// CreateIfValid can return null, which is skipped rather than yielded.
			if (Output2 is not null)
			{
				yield return Output2;
			}
		}
	}

	protected override IAsyncEnumerable<MatterDocumentFileJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
}
