using UniversalMigrator.Extract.SolvaLio.Legacy;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

/// <summary>
/// The contacts, by id.
/// </summary>
internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, Contact>
{
}

/// <summary>
/// The users, by id.
/// </summary>
internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, string, User>
{
}
