/*
 * A LegacyDatabaseDictionary of ClientMatter records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ClientMatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, ClientMatter>
{
}
