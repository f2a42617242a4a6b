/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and Person, adding no members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PersonCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, Person>
{
}
