namespace UniversalMigrator.Extract.Affinity.Agents;

/// <summary>
/// Legacy users cached by numeric id for lookups.
/// </summary>
internal class UserCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.User>;
