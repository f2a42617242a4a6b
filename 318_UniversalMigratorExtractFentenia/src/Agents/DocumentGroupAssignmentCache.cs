/*
 * Legacy database cache of document group assignment rows; the base class loads them.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class DocumentGroupAssignmentCache : LegacyDatabaseDictionary<LegacyDatabase,long, DocumentGroupAssignment>
	{
	}
}
