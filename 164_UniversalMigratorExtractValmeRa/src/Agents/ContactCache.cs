/*
 * A LegacyDatabaseDictionary of Contact records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>
{
}
