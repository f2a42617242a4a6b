/*
 * Dictionary of legacy standard option definitions, keyed by Code_Type, Seq_Order and Active, all
 * three held as strings.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class StandardOptionDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase,
      (string Code_Type
     ,string Seq_Order
     ,string Active
     ),d::StandardOptionDefinition>;
