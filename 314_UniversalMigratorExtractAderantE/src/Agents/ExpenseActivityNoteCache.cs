/*
 * Names a dictionary of ExpenseActivityNote values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ExpenseActivityNoteCache : LegacyDatabaseDictionary<LegacyDatabase, long, ExpenseActivityNote>;
