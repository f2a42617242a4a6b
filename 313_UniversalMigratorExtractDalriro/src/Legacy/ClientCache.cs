/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed Client values, adding no members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class ClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, Client>
{
}
