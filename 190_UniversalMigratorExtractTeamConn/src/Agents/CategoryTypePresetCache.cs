/*
 * Declares a long-keyed legacy database cache of CategoryTypePreset records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class CategoryTypePresetCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CategoryTypePreset>;
