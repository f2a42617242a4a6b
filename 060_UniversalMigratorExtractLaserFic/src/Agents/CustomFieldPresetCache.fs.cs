/*
 * Holds custom field presets keyed by their owning definition id paired with their own id, adding
 * no members.
 */
using UniversalMigrator.Extract.LaserFiche;
using UniversalMigrator.Extract.LaserFiche.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal class CustomFieldPresetCache : LegacyDatabaseDictionary<LegacyDatabase, (long CustomFieldDefinitionId, long Id), CustomFieldPreset>
	{
	}
}
