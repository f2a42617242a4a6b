/*
 * Declares a string-keyed dictionary of legacy lookup codes, the source that both category lookups
 * index.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents;

internal class LookUpCodeCache : LegacyDatabaseDictionary<LegacyDatabase, string, LookUpCode>;
