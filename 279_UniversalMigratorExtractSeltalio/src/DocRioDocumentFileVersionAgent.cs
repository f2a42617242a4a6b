/*
 * Converts each cached document file version record into migration frames. Each item gets a packet
 * id and status, and its MIME type is mapped to a file extension. When historical versions are
 * included, the cache path, the record's timestamps and a download callback go to
 * DocumentFileComparer. Any exception it returns becomes error frames, yielded before the version
 * packet. The packet also takes its final status from that same exception.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.DocRio;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using MimeTypesMap;
using ApiClient = UniversalMigrator.Connectivity.Seltalio.ApiClient;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class DocRioDocumentFileVersionAgent : Agent<DocumentFileVersionJson, Include_Any>
{
	public required Include_DocumentFileVersion_Historical Include_DocumentFileVersion_Historical { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

	public required DocumentFileVersionApiQuery Cache { protected get; init; }

	/// <summary>
	/// Caps how many items are converted in parallel at the AgentConcurrency.Fragile setting.
	/// </summary>
	protected override Int32? Maximum_Concurrent_Items()
	{ return (AgentConcurrency.Fragile); }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(DocumentFileVersionJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var packetId = GetDocumentFileVersionId(Input);

		var packetStatus = GetPacketStatus(Input);

		// A blank version id overrides the computed status with Deleted, but the packet is still
		// built and yielded below.
		if (Input.seltalio_docs__Version_Id__c.IsBlank())
			packetStatus = PacketStatus.Deleted;

		var fileExtension = MimeTypes.GetExtension(Input.seltalio_docs__File_Type__c);

		// With the historical include disabled, this item yields nothing at all, not even error
		// frames.
		if (Include_DocumentFileVersion_Historical.IsEnabled())
		{
			var cachePath = GetCachePath(Include_DocumentContent, Input);

			Exception? exception = await new DocumentFileComparer
			{
				FullPath = cachePath,
				Created_At = Input.CreatedDate,
				Updated_At = Input.LastModifiedDate,
			}
			.AcquireAsync(async () => (await DownloadAsync(Input).ConfigureAwait(false)))
			.ConfigureAwait(false);

			var errorPackets = Frame.FromExceptions(exception, packetId, MigrationDbContextTables.DocumentFileVersionPacket);

			foreach (var errorPacket in errorPackets)
				yield return (errorPacket);

			var packet = new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Status = packetStatus,
					Id = packetId,
					DisplayOrder = (Int64?)(Int32?)(Input.seltalio_docs__Version_Number__c * 100),
					ReferenceCode = $"{Input.seltalio_docs__Version_Number__c}",
					Content =
					{
						FromPath = cachePath,
					},
					File =
					{
						Extension = fileExtension,
					},
					DocumentFile =
					{
						Id = Input.seltalio_docs__File_Info__c ?? null,
					},
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}
			.WithMeta(Input)
			.Create()
			.WithStatus(exception);

			yield return (packet);
		}
	}

	/// <summary>
	/// Items come straight from the cached query, and the cancellation token is not used here.
	/// </summary>
	protected override IAsyncEnumerable<DocumentFileVersionJson> GetItemsAsync(CancellationToken Token) => Cache;
}
