/*
 * Declares a long-keyed legacy database cache of AddressPhoneType records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class AddressPhoneTypeCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, AddressPhoneType>;
