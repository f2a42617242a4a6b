/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed RelationshipTypes_2 values, adding no
 * members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class RelationshipTypes_2Cache : LegacyDatabaseDictionary<LegacyDatabase, long, RelationshipTypes_2>
{
}
