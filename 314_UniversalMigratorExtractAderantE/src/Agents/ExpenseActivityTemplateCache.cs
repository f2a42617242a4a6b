/*
 * Names a dictionary of ExpenseActivityTemplate values under string keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ExpenseActivityTemplateCache : LegacyDatabaseDictionary<LegacyDatabase, string, ExpenseActivityTemplate>;
