/*
 * Dictionary of legacy custom field definition assignments, keyed by Source_Table and
 * Source_Column_Filter together.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class CustomFieldDefinitionAssignmentCache : LegacyDatabaseDictionary<LegacyDatabase,
       (string Source_Table
      , string Source_Column_Filter
      ),d::CustomFieldDefinitionAssignment>;
