/*
 * A LegacyDatabaseDictionary of ContactCategory_Type records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactCategory_TypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactCategory_Type>
{
}
