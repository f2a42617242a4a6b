/*
 * Named cache of Contact entries; UserAgent looks contacts up through its ById map.
 */
using UniversalMigrator.Extract.FilePro.Legacy;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, Contact>
{
}
