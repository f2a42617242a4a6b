/*
 * Legacy-database dictionary of MatterCustomFieldPreset records keyed by long ids.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal class MatterCustomFieldPresetCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, MatterCustomFieldPreset>
{
}
