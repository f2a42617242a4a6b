/*
 * Declares a long-keyed legacy database cache of AddressFaxType records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class AddressFaxTypeCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, AddressFaxType>;
