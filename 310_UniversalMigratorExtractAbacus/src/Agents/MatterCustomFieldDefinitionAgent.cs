/*
 * Marks matter table columns as custom fields: any column whose name is absent from
 * Matter.StandardColumns yields a definition parented to the matter packet type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

class MatterCustomFieldDefinitionAgent : CustomFieldDefinitionAgent<MatterTableConfigurationCache, Include_MatterCustomFieldDefinition>
{
    protected override string GetParentType() => MigrationDbContextTables.MatterPacket;

    protected override bool IsColumnCustom(ColumnConfiguration Input)
        => !Matter.StandardColumns.Contains(Input.ColumnName);
}
