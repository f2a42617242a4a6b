/*
 * Declares a long-keyed legacy database cache of AddressPostalType records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class AddressPostalTypeCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, AddressPostalType>;
