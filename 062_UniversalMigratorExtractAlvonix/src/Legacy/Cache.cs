namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// The rows of one legacy record kind by their id, read once from the legacy database.
/// </summary>
internal class Cache<T> : LegacyDatabaseDictionary<LegacyDatabase, long, T>
{
}
