/*
 * Dictionary over the legacy database holding activity expense descriptions, keyed by LookupCode,
 * ValueKey and Client_Key together.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ActivityExpenseDescriptionCache : LegacyDatabaseDictionary<LegacyDatabase,
 (string LookupCode, long? ValueKey, long? Client_Key),d::ActivityExpenseDescription>;
