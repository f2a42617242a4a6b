using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Legacy;

/// <summary>
/// A LegacyDatabaseDictionary over LegacyDatabase, holding Relationship values under string keys.
/// </summary>
internal class RelationshipCache : LegacyDatabaseDictionary<LegacyDatabase, string, Relationship>;
