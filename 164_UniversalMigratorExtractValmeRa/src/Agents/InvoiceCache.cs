/*
 * A LegacyDatabaseDictionary of Invoice records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class InvoiceCache : LegacyDatabaseDictionary<LegacyDatabase, long, Invoice>
{
}
