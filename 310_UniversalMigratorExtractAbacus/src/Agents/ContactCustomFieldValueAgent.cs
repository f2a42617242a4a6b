/*
 * Supplies the contact-specific parts of custom-field value extraction: the contact include
 * switch, the contact packet as both parent field type and parent table name, and the contact
 * cache as the source of extendable objects.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

class ContactCustomFieldValueAgent : CustomFieldValueAgent
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required ContactCache Cache { protected get; init; }

    protected override bool Include_CustomFieldValue()
        => Include_ContactCustomFieldValue.IsEnabled();

    protected override string GetParentFieldType()
        => MigrationDbContextTables.ContactPacket;

    protected override string GetParentTableName()
        => MigrationDbContextTables.ContactPacket;

    protected override IAsyncEnumerable<ExtendableAbacusObject> GetItemsAsync(CancellationToken Token)
        => Cache;
}
