/*
 * Converts each custom field preset record from Cache into a CustomFieldPresetPacket, linking it
 * to its field definition through the record's DataField link. GetItemsAsync supplies the records
 * and ConvertItemAsync handles each one, yielding nothing while
 * Include_CustomObjectCustomFieldPreset is disabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.FenviRex;
namespace UniversalMigrator.Extract.FenviRex.Agents;
internal class MatterCustomObjectFieldPresetAgent : Agent<MatterCustomFieldPresetJson, Include_Any>
{
    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }
    public required MatterCustomFieldPresetApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldPresetJson Input, QueryExtractorInputContext InputContext)
    {
        // A null Id becomes an empty string.
        string packetId = Input.Id ?? string.Empty;
        if (!Include_CustomObjectCustomFieldPreset.IsEnabled())
        {
            yield break;
        }
        // The preset's Value becomes the packet subject and ListOrder is copied directly as the
        // display order. A null Links or DataField leaves the definition Id as an empty string.
        Frame<CustomFieldPresetPacket> packet = new Frame<CustomFieldPresetPacket>
        {
            Original =
            {
                Id = packetId,
                DisplayOrder = Input.ListOrder,
                ReferenceCode = Input.Name ?? string.Empty,
                Subject = Input.Value ?? string.Empty,
                CustomFieldDefinition = { Id = Input.Links?.DataField ?? string.Empty },
                Created = { At = Input.CreatedTimestamp },
                Updated = { At = Input.ModifiedTimestamp }
            },
            Source = { Content = Serialize(Input) }
        }.Create();
        yield return packet;
    }

    /// <summary>
    /// Returns the Cache query directly as the record stream without using Token.
    /// </summary>
    protected override IAsyncEnumerable<MatterCustomFieldPresetJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
