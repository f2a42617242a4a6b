/*
 * Lookup of note-to-matter link rows, grouped by NoteId through the shared base.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class NoteRelatedMatterCache_ByParentId : NoteRelatedCache_ByParentId<NoteRelatedMatter>
	{
	}
}
