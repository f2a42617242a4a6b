/*
 * Caches vendor contacts from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class VendorContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, VendorContact>;
