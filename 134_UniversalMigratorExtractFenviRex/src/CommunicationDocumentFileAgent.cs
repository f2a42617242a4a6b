/*
 * Extracts email attachment records. GetItemsAsync hands back the injected attachment query as the
 * stream of items. ConvertItemAsync first looks for the default API client, then downloads each
 * attachment's document content through it. When no default client of type ApiClient is present,
 * the item converts to an empty sequence.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Storage;
using Framework;
using Framework.Ranges;
using Framework.FenviRex;
using Framework.FenviRex.LineReaders;
using Framework.Streams;

using UniversalMigrator.Extract.FenviRex.Agents;

using CYNOVIA.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.FenviRex.Agents;

using T1 = EmailAttachmentJson; using T2 = Include_Any;

internal class CommunicationDocumentFileAgent : Agent<T1, T2>
{
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

	/// <summary>
	/// Source of the attachment items, returned as is by GetItemsAsync, so it must itself be an
	/// async sequence of EmailAttachmentJson.
	/// </summary>
	public required global::UniversalMigrator.Common.FenviRex.Agents.EmailAttachmentApiQuery Cache { protected get; init; }
	public required global::UniversalMigrator.Common.FenviRex.Agents.EmailAssociationApiCache_ByEmailId MatterLinks { protected get; init; }

	protected override IAsyncEnumerable<object> ConvertItemAsync(T1 Input, QueryExtractorInputContext InputContext)
	{
		// Empty is the fallback kept when ApiClients.DefaultClient is null or not an ApiClient, so
		// the item produces no output instead of throwing.
		var Enumerable = AsyncEnumerable.Empty<object>();

		if (ApiClients.DefaultClient is ApiClient ApiClient)
		{
			Enumerable = ConvertItemAsync(Input, InputContext, ApiClient);
		}

		return Enumerable;
	}

	protected async IAsyncEnumerable<object> ConvertItemAsync(T1 Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// The using declaration disposes the downloaded stream when the iterator finishes or the
		// caller disposes the enumerator early.
		using var ResourceStream = await ApiClient.DocumentContent.DownloadAsync(Input);

		if (ResourceStream is null) yield break;
	}

	protected override IAsyncEnumerable<T1> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
