namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// The users, by id.
/// </summary>
internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
{
}
