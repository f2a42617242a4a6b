namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// The contacts, the persons and employers, by id.
/// </summary>
internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>
{
}
