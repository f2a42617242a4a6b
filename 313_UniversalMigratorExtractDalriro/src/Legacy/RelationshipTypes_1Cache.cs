/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed RelationshipTypes_1 values, adding no
 * members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class RelationshipTypes_1Cache : LegacyDatabaseDictionary<LegacyDatabase, long, RelationshipTypes_1>
{
}
