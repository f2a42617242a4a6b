/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and PicklistItem, adding no members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PicklistItemCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, PicklistItem>
{
}
