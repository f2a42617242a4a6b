/*
 * Declares a string-keyed dictionary of Entity records for a LegacyDatabase.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

class EntityCache : LegacyDatabaseDictionary<LegacyDatabase, string, Entity>;
