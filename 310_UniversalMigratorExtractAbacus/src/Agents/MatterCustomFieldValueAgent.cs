/*
 * Supplies the matter-specific parts of custom-field value extraction: the matter include switch,
 * the matter packet as both parent field type and parent table name, and the matter cache as the
 * item source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

class MatterCustomFieldValueAgent : CustomFieldValueAgent
{
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required MatterCache Cache { protected get; init; }

    protected override bool Include_CustomFieldValue() => Include_MatterCustomFieldValue.IsEnabled();

    protected override string GetParentFieldType() => MigrationDbContextTables.MatterPacket;

    protected override string GetParentTableName() => MigrationDbContextTables.MatterPacket;

    protected override IAsyncEnumerable<ExtendableAbacusObject> GetItemsAsync(CancellationToken Token) => Cache;
}
