/*
 * Lookup of note-to-contact link rows, grouped by NoteId through the shared base.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class NoteRelatedContactCache_ByParentId : NoteRelatedCache_ByParentId<NoteRelatedContact>
	{
	}
}
