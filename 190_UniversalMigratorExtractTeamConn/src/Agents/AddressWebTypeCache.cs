/*
 * Declares a long-keyed legacy database cache of AddressWebType records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class AddressWebTypeCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, AddressWebType>;
