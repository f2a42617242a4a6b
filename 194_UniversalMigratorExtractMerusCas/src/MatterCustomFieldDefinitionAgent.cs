/*
 * Turns each custom field definition from its query into one custom field definition packet tied
 * to the matter table. The source type name is mapped to a field kind, and the active and deleted
 * flags are mapped to a status. The serialized source JSON is kept alongside the packet.
 */
namespace UniversalMigrator.Extract.MerusCase.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;


internal class MatterCustomFieldDefinitionAgent : Agent<MatterCustomFieldDefinitionJson, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Common.MerusCase.Caching.MatterCustomFieldDefinitionApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterCustomFieldDefinitionJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        var matterCustomFieldDefinitionId = GetMatterCustomFieldDefinitionId(Input.Id);
        // Definitions get a parent type but no parent id, because the packet names only the matter
        // table they apply to.
        var parentType = MigrationDbContextTables.MatterPacket;

        if (Include_MatterCustomFieldDefinition.IsEnabled())
        {
            // Each type name is compared by calling Equals on the constant, so a null or
            // unrecognized Type_Name falls through to Unknown; for example, the Currency name maps
            // to Money.
            var kind =
                CustomFieldDefinitionJsonTypes.Bool.Equals(Input.Type_Name) ? CustomFieldDefinitionPacketKind.CheckBox :
                CustomFieldDefinitionJsonTypes.Currency.Equals(Input.Type_Name) ? CustomFieldDefinitionPacketKind.Money :
                CustomFieldDefinitionJsonTypes.Date.Equals(Input.Type_Name) ? CustomFieldDefinitionPacketKind.DateTime :
                CustomFieldDefinitionJsonTypes.Number.Equals(Input.Type_Name) ? CustomFieldDefinitionPacketKind.Number :
                CustomFieldDefinitionJsonTypes.Text.Equals(Input.Type_Name) ? CustomFieldDefinitionPacketKind.TextLine :
                CustomFieldDefinitionPacketKind.Unknown;
            // Stays at the enum default when the definition is active and not deleted.
            var status = default(PacketStatus);

            // A null Is_Active counts as inactive, the same as false.
            if (Input.Is_Active != true)
            {
                status = PacketStatus.Inactive;
            }

            // Checked after the active flag so that Deleted wins when both apply; for example, an
            // inactive deleted definition ends up Deleted.
            if (Input.Deleted == true)
            {
                status = PacketStatus.Deleted;
            }

            // The source Description becomes the Subject, and Internal_Identifier becomes the
            // Description; missing strings become empty.
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Status = status,
                    Id = matterCustomFieldDefinitionId,
                    Kind = kind,
                    DisplayOrder = Input.Display_Order,
                    ReferenceCode = Input.Merge_Code ?? string.Empty,
                    Subject = Input.Description ?? string.Empty,
                    Description = Input.Internal_Identifier ?? string.Empty,
                    Parent =
                    {
                        Type = parentType
                    },
                    Created =
                    {
                        At = Input.Created.Parse().AsDateTimeOffset().TryGetValue()
                    },
                    Updated =
                    {
                        At = Input.Modified.Parse().AsDateTimeOffset().TryGetValue()
                    }
                },
                Source =
                {
                    Content = Input.Serialize()
                }
            }.Create();
        }
    }

    /// <summary>
    /// Items stream straight from the query, with no filtering or deduplication here.
    /// </summary>
    protected override IAsyncEnumerable<MatterCustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token) => Cache;
}
