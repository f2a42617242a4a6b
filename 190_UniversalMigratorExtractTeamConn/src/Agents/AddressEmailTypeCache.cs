/*
 * Declares a long-keyed legacy database cache of AddressEmailType records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class AddressEmailTypeCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, AddressEmailType>;
