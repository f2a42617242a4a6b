using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	/// <summary>
	/// Groups rows that link a note to another record by NoteId, so all links of one note are
	/// found in one lookup.
	/// </summary>
	internal abstract class NoteRelatedCache_ByParentId<TItem> : LegacyDatabaseLookup<LegacyDatabase,long, TItem>
		where TItem : NoteRelated
	{
		protected override long GetId(TItem Input)
		{
			return Input.NoteId;
		}
	}
}
