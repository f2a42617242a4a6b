/*
 * Declares a legacy-database dictionary of custom field definitions keyed by a long id, adding no
 * members.
 */
using UniversalMigrator.Extract.LaserFiche;
using UniversalMigrator.Extract.LaserFiche.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal class CustomFieldDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldDefinition>
	{
	}
}
