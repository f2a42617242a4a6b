/*
 * Declares a long-keyed legacy database cache of AddressEmail records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class AddressEmailCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, AddressEmail>;
