/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, long and Ledger, and adds no members of its
 * own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class LedgerCache : LegacyDatabaseDictionary<LegacyDatabase, long, Ledger> { }
