/*
 * A LegacyDatabaseDictionary of Vendor records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class VendorCache : LegacyDatabaseDictionary<LegacyDatabase, long, Vendor>
{
}
