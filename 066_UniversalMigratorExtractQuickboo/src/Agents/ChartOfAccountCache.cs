/*
 * Declares a string-keyed dictionary of ChartOfAccount records for a LegacyDatabase.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

class ChartOfAccountCache : LegacyDatabaseDictionary<LegacyDatabase, string, ChartOfAccount>;
