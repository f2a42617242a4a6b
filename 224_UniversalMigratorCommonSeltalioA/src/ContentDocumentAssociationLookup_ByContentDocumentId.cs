/*
 * Fetches the content document links for one content document Id through the default API client
 * and keeps each fetched list in a concurrent dictionary keyed by Id, so later calls for that Id
 * are served from memory.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Common.Seltalio.Agents;

public partial class ContentDocumentAssociationLookup_ByContentDocumentId : AsyncInitializer
{
	[field: MaybeNull]
	private ConcurrentDictionary<string, ImmutableArray<ContentDocumentLinkJson>> Cache => field ??= [];

	public required ApiClientInfoResults ApiClients { protected get; init; }

	public async Task<ImmutableArray<ContentDocumentLinkJson>> GetByContentDocumentIdAsync(string Id, CancellationToken Token = default)
	{
		var ret = ImmutableArray<ContentDocumentLinkJson>.Empty;
		if (Id.IsNotBlank() &&
			!Cache.TryGetValue(Id, out ret))
		{
			var client = ApiClients.DefaultClient;
			if (client is not null)
			{
				var result = await client.ContentDocumentLink.FilterByContentDocumentIdAsync([Id], Token)
				   .ToListAsync(Token)
				   .DefaultAwait();

				ret = ImmutableCollectionsMarshal.AsImmutableArray(result.ToArray());
				Cache[Id] = ret;
			}
		}

		// A cache miss leaves ret default, so a missing client returns Empty and caches nothing,
		// letting a later call retry the fetch.
		return ret.IsDefault ? ImmutableArray<ContentDocumentLinkJson>.Empty : ret;
	}
}
