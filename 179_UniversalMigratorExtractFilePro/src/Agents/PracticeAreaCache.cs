/*
 * Distinct named subtype of LegacyDatabaseDictionary over LegacyDatabase, string and PracticeArea.
 */
using UniversalMigrator.Extract.FilePro.Legacy;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, string, PracticeArea>
{
}
