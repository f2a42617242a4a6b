/*
 * Converts each record from the record query into a single document file packet. The packet reuses
 * the record id, is titled with the record name or "(NO TITLE)", and carries the serialized record
 * and its view URL. The number of records converted at the same time is capped at the web request
 * concurrency setting.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

class RecordAgent : Agent<RecordJson, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	public required RecordApiQuery Cache { protected get; init; }

	public required RecordType1ApiCache RecordType1ApiCache { protected get; init; }

	public required RecordType2ApiCache RecordType2ApiCache { protected get; init; }

	/// <summary>
	/// Caps how many records ConvertItemAsync handles at the same time at the web request limit.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
	{
		return AgentConcurrency.WebRequests;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(RecordJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		string packetId = AgentHelpers.GetRecordId(Input.Id)!;
		string packetType = MigrationDbContextTables.DocumentFilePacket;

		// The store's document is the document file packet; the record's name is its title.
		var document = new Frame<DocumentFilePacket>
		{
			Original =
			{
				Id = packetId,
				File = { Name = Input.RecordName ?? "(NO TITLE)" },
			},
			Source =
			{
				Content = Serialize(Input),
				View_Url = this.GetViewUrl(Input),
			},
		}.WithMeta(Input).Create();

		// An empty document ends the conversion, so no packet is yielded for that record.
		if (document.IsEmpty)
			yield break;

		yield return document;
	}

	protected override IAsyncEnumerable<RecordJson> GetItemsAsync(CancellationToken Token)
	{
		// Records come straight from the query without any filtering.
		return Cache;
	}
}
