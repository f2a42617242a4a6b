/*
 * Caches MatterClient rows and, after the base load, indexes them both by contact id and by matter
 * id. Both lookups stay empty until InitializeAsync has run.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal class MatterClientCache : LegacyDatabaseArray<LegacyDatabase, MatterClient>
{
	protected override async Task InitializeAsync()
	{
		// The base load must finish first because both lookups are built from Values.
		await base.InitializeAsync().ConfigureAwait(false);

		this.ByContactId = this.Values.ToLookup(x => x.ContactId);

		this.ByMatterId = this.Values.ToLookup(x => x.MatterId);
	}

	public ILookup<long, MatterClient> ByContactId { get; private set; } = ILookups<long, MatterClient>.Empty;

	public ILookup<long, MatterClient> ByMatterId { get; private set; } = ILookups<long, MatterClient>.Empty;
}
