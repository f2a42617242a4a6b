/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, long and ExpenseActivityDescription, and
 * adds no members of its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class ExpenseActivityDescriptionCache : LegacyDatabaseDictionary<LegacyDatabase, long, ExpenseActivityDescription> { }
