/*
 * Holds person notes under a (PersonId, NoteId) tuple key, and offers a second lookup that
 * regroups those same cached notes by NoteId alone.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PersonNoteCache : LegacyDatabaseDictionary<LegacyDatabase, (Guid PersonId, Guid NoteId), PersonNote>
{
}

internal class PersonNoteCache_ByNote : AsyncLookup<Guid, PersonNote>
{
	public required PersonNoteCache Cache { protected get; init; }

	protected override IAsyncEnumerable<PersonNote> GetValuesAsync()
	{
		// The whole tuple-keyed cache is the source the lookup indexes.
		return Cache;
	}

	protected override Guid GetId(PersonNote Input)
	{
		return Input.NoteId;
	}
}
