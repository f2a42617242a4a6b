/*
 * Marks contact table columns as custom fields: each column configuration whose name is not in
 * Contact.StandardColumns becomes a definition parented to the contact packet type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

class ContactCustomFieldDefinitionAgent : CustomFieldDefinitionAgent<ContactTableConfigurationCache, Include_ContactCustomFieldDefinition>
{
    protected override string GetParentType() => MigrationDbContextTables.ContactPacket;

    protected override bool IsColumnCustom(ColumnConfiguration Input)
        => !Contact.StandardColumns.Contains(Input.ColumnName);
}
