/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed ContactCategory values, adding no
 * members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class ContactCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactCategory>
{
}
