/*
 * Names a legacy-database dictionary type mapping long keys to MatterType values, adding no
 * members.
 */
namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal class MatterTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterType>
{
}
