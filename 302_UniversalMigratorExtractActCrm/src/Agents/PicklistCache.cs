/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and Picklist, adding no members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PicklistCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, Picklist>
{
}
