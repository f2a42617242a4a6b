/*
 * Rows linking custom field groups to their participating custom field definitions, loaded from
 * the legacy database and keyed by long.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

internal class CustomFieldGroupParticipatingCustomFieldDefinitionCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldGroupParticipatingCustomFieldDefinition>
{ }
