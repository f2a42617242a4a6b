/*
 * Converts each cached matter stage into at most one stage packet frame, which is yielded only
 * when the include switch is enabled. The items come straight from the injected stage cache, which
 * this agent enumerates directly as its source.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class MatterStageAgent :
    Agent<MatterStageJson, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }
    public required MatterStageApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterStageJson Input,
        QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        var id = $"{Input.Id}";

        if (Include_MatterStage.IsEnabled(false))
        {
            Frame<MatterStagePacket> frame = new()
            {
                Original =
                {
                    Id = id,
                    DisplayOrder = Input.Order ?? 0,
                    Subject = Input.Name ?? throw new NullReferenceException()
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            };

            yield return frame
                .WithMeta(Input)
                .Create();
        }

        yield break;
    }

    protected override IAsyncEnumerable<MatterStageJson> GetItemsAsync(
        CancellationToken Token)
    {
        // The cache itself is returned as the item stream, and Token is not passed on here.
        return Cache;
    }
}
