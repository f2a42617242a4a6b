/*
 * Declares a long-keyed legacy database cache of CategoryPreset records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class CategoryPresetCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CategoryPreset>;
