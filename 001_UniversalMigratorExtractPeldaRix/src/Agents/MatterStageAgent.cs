/*
 * Emits one matter-stage packet for each first-level picklist item whose PicklistType is
 * MatterStage. GetItemsAsync does the filtering over the cache. ConvertItemAsync copies the item's
 * reference code, subject, description and created/updated stamps into the packet. Nothing is
 * yielded while the matter-stage include switch is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class MatterStageAgent : Agent<PicklistItem1, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }
    public required PicklistItem1Cache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        PicklistItem1 Input, 
        QueryExtractorInputContext InputContext
    )
    {
        // The switch is checked before any packet work, so a disabled run allocates no frame.
        if (!Include_MatterStage.IsEnabled())
            yield break;

        // The packet id is the item's numeric id as plain text, with no prefix or aggregation
        // applied.
        string packetId = $"{Input.Id}";

        Frame<MatterStagePacket> packet = new()
        {
            Original =
            {
                Id = packetId,
                ReferenceCode = Input.ReferenceCode,
                Subject = Input.Subject,
                Description = Input.Description,
                Created =
                {
                    At = GetCreatedAt<long>(Input),
                    By = PolymorphicIds.FromUser(GetCreatedBy<long>(Input))
                },
                Updated =
                {
                    At = GetUpdatedAt<long>(Input),
                    By = PolymorphicIds.FromUser(GetUpdatedBy<long>(Input))
                },
            }
        };

        yield return packet.Create();
    }
    /// <summary>
    /// Only MatterStage items pass; other picklist types in the same cache are skipped here.
    /// </summary>
    protected override IAsyncEnumerable<PicklistItem1> GetItemsAsync(CancellationToken Token)
        => Cache
             .SafeValues
             .Where(x => x.PicklistType == PicklistType.MatterStage)
             .ToAsyncEnumerable();
}
