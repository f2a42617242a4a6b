/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed ContactIndustry values, adding no
 * members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class ContactIndustryCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactIndustry>
{
}
