/*
 * Dictionary of legacy custom option definitions, keyed by Field_Id and Option_id together.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class CustomOptionDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase,
      (string Field_Id
     , string Option_id 
     ),d::CustomOptionDefinition>;
