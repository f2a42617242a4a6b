/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, string and ExpenseActivityTemplate, and
 * adds no members of its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class ExpenseActivityTemplateCache : LegacyDatabaseDictionary<LegacyDatabase, string, ExpenseActivityTemplate> { }
