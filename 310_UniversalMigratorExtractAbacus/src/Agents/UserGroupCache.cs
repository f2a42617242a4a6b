/*
 * Declares the user group cache, a LegacyDatabaseDictionary over LegacyDatabase keyed by string.
 */
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class UserGroupCache : LegacyDatabaseDictionary<LegacyDatabase, string, global::UniversalMigrator.Extract.Abacus.Legacy.UserGroup>;
