/*
 * A LegacyDatabaseDictionary of ContactCategory_Role records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactCategory_RoleCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactCategory_Role>
{
}
