/*
 * Declares the user cache: a LegacyDatabaseDictionary over LegacyDatabase, keyed by string.
 */
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, string, global::UniversalMigrator.Extract.Abacus.Legacy.User>;
