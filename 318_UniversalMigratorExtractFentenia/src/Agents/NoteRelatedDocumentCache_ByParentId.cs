/*
 * Lookup of note-to-document link rows, grouped by NoteId through the shared base.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class NoteRelatedDocumentCache_ByParentId : NoteRelatedCache_ByParentId<NoteRelatedDocument>
	{
	}
}
