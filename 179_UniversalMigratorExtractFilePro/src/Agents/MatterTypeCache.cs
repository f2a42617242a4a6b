/*
 * Distinct named subtype of LegacyDatabaseDictionary over LegacyDatabase, string and MatterType.
 */
using UniversalMigrator.Extract.FilePro.Legacy;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class MatterTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterType>
{
}
