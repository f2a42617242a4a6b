/*
 * A LegacyDatabaseDictionary of ContactCategoryMajorClient records with long keys, adding no
 * members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactCategoryMajorClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactCategoryMajorClient>
{
}
