/*
 * Distinct named subtype of LegacyDatabaseDictionary over LegacyDatabase, long and DocumentFolder.
 */
using UniversalMigrator.Extract.FilePro.Legacy;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class DocumentFolderCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFolder>
{
}
