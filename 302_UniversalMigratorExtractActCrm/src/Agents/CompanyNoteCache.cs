/*
 * Holds company notes under a (CompanyId, NoteId) tuple key, and offers a second lookup that
 * regroups those same cached notes by NoteId alone.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class CompanyNoteCache : LegacyDatabaseDictionary<LegacyDatabase, (Guid CompanyId, Guid NoteId), CompanyNote>
{
}

internal class CompanyNoteCache_ByNote : AsyncLookup<Guid, CompanyNote>
{
	public required CompanyNoteCache Cache { protected get; init; }

	protected override IAsyncEnumerable<CompanyNote> GetValuesAsync()
	{
		// The whole tuple-keyed cache is the source the lookup indexes.
		return Cache;
	}

	protected override Guid GetId(CompanyNote Input)
	{
		return Input.NoteId;
	}
}
