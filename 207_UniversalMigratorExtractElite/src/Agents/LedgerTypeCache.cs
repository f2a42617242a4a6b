/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, string and LedgerType, and adds no members
 * of its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class LedgerTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, LedgerType> { }
