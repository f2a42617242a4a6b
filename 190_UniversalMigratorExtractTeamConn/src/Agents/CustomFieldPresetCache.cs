/*
 * Declares a long-keyed legacy database cache of CustomFieldPreset records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class CustomFieldPresetCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldPreset>;
