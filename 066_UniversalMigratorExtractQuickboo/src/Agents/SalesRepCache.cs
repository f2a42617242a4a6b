/*
 * Declares a string-keyed dictionary of SalesRep records for a LegacyDatabase.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

class SalesRepCache : LegacyDatabaseDictionary<LegacyDatabase, string, SalesRep>;
