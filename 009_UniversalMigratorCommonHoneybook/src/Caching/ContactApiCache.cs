/*
 * Declares a cache of contacts keyed by string and filled from a contact query. It also declares a
 * note query that lists the notes of each contact already held in that cache and merges those
 * per-contact streams into one.
 */
using Microsoft.Playwright;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

public class ContactApiQuery : ApiQuery<ContactJson>;

public class ContactApiCache : AsyncDictionary<string, ContactJson, ContactJson>.FromQuery<ContactApiQuery>;

public class ContactNoteApiQuery : ApiQuery<ContactNoteJson>
{
	public required ContactApiCache Cache { protected get; init; }

	/// <summary>
	/// Notes are fetched only for contacts in SafeValues, one list call per contact, with
	/// parallelism set by AgentConcurrency.Fragile.
	/// </summary>
	protected override IAsyncEnumerable<ContactNoteJson> GetValuesAsync(ApiClient ApiClient, UserJson User,
		CancellationToken Token)
		=> Cache.SafeValues
			.Select(x => ApiClient.ListContactNote(x.Id).ListAsync())
			.MergeAsync(() => AgentConcurrency.Fragile);
}
