/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed IndustrySector values, adding no
 * members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class IndustrySectorCache : LegacyDatabaseDictionary<LegacyDatabase, long, IndustrySector>
{
}
