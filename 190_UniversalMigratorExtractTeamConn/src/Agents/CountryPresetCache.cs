/*
 * Declares a long-keyed legacy database cache of CountryPreset records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class CountryPresetCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CountryPreset>;
