/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed Entity values, adding no members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class EntityCache : LegacyDatabaseDictionary<LegacyDatabase, long, Entity>
{
}
