/*
 * Emits one custom field definition packet for each custom field taken from the injected cache,
 * but only when the matter custom field definition flag is enabled. Each definition gets a mapped
 * kind and status. Its parent type is the matter packet table. The raw field is serialized as
 * source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.LeapDesktop.AgentHelpers;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using CustomField = FirmUserList.CustomField;

internal class CustomFieldDefinitionAgent : Agent<CustomField, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required CustomFieldDefinitionCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomField Input, QueryExtractorInputContext InputContext)
    {
        // A null Id throws before the flag is consulted, so fields without an Id fail even when
        // definitions are switched off.
        var Id = Input.Id ?? throw new NullReferenceException();

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition))
        {
            var CustomFieldType = GetCustomFieldType(Input.Type);
            // Only the parent's type is set here, not a parent Id, so each definition is attached
            // at the matter packet table level.
            var ParentType = MigrationDbContextTables.MatterPacket;
            var Packet = new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Status = AgentHelpers.GetPacketStatus(Input),
                    Id = Id,
                    Kind = CustomFieldType,
                    ReferenceCode = Input.JSName.Coalesce(),
                    Subject = Input.Name.Coalesce(),
                    Parent =
                    {
                        Type = ParentType
                    }
                },
                Source = { Content = Serialize(Input) }
            }.Create();
            yield return Packet;
        }
    }

    protected override IAsyncEnumerable<CustomField> GetItemsAsync(CancellationToken Token) => Cache;
}
