/*
 * Maps each legacy receipt status preset to at most one custom field preset packet on the Matter
 * receipt status custom field definition. It is emitted only when the matter preset include flag
 * is on and the mapped preset id is non-empty.
 */
namespace UniversalMigrator.Extract.InsZoom.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

internal class ReceiptStatusPresetAgent : Agent<ReceiptStatusPreset, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ReceiptStatusPreset Input, QueryExtractorInputContext InputContext)
    {
        string receiptStatusPresetId = GetReceiptStatusPresetId(Input.Id);

        #region IncludeFlags

        if (Include_MatterCustomFieldPreset.IsEnabled() && receiptStatusPresetId.IsNotNullOrEmpty())
        {
            Frame<CustomFieldPresetPacket> matterCustomFieldPresetFrame = new()
            {
                Original =
                {
                    Id = receiptStatusPresetId,
                    Subject = $"{Input.Subject}",
                    CustomFieldDefinition =
                    {
                        Id = GetCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_Receipt_Status),
                    }
                },
            };
            
            // Only a non-null result from CreateIfValid is yielded.
            if (matterCustomFieldPresetFrame.CreateIfValid() is { } packet)
                yield return packet;
        }
        #endregion

    }
}
