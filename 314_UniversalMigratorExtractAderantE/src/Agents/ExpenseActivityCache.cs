/*
 * Names a dictionary of ExpenseActivity values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ExpenseActivityCache : LegacyDatabaseDictionary<LegacyDatabase, long, ExpenseActivity>;
