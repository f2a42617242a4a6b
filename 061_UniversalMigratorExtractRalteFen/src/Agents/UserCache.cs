/*
 * Declares a string-keyed dictionary of legacy users, the source that the by-user-name lookup
 * indexes.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, string, User>;
