/*
 * Emits one matter stage frame for each picklist option in the injected MatterStageCache, which
 * GetItemsAsync returns in place of a query. Each option's sort value becomes the stage's display
 * order.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Selrelin.Agents;

/// <summary>
/// Extracts <see cref="MatterStageCache"/> options into <see cref="MatterStagePacket"/> frames.
/// </summary>
internal class MatterStageAgent : Agent<PicklistOption, Include_MatterStage>
{
    public required MatterStageCache Cache { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistOption Input, QueryExtractorInputContext InputContext)
    {
        // Options with a null id get one from Frame.RandomId(), so every stage packet has an id.
        string id = Input.Id ?? Frame.RandomId();

        yield return new Frame<MatterStagePacket>
        {
            Original =
            {
                Id = id,
                DisplayOrder = Input.Sort,
                Subject = Input.Subject,
            },
        }.Create();
    }

    /// <inheritdoc/>
    protected override IAsyncEnumerable<PicklistOption> GetItemsAsync(CancellationToken Token) => Cache;
}
