/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, long and ExpenseActivity, and adds no
 * members of its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class ExpenseActivityCache : LegacyDatabaseDictionary<LegacyDatabase, long, ExpenseActivity> { }
