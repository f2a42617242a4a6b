/*
 * Extracts matter types from the Pelvato cache as practice areas. Each one becomes a single
 * practice area packet with its serialized source and view URL when the practice area include
 * setting is enabled, and nothing otherwise. A null id, name or description is replaced with a
 * generated UUID, so those packet fields are never null.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class PracticeAreaAgent : Agent<MatterTypeJson, Include_Any>
{
    required public Include_PracticeArea Include_PracticeArea { protected get; init; }

    required public MatterTypeApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterTypeJson Input, QueryExtractorInputContext InputContext)
    {
        // The id is taken before the include check, and a missing MatterTypeId gets a fresh UUID.
        string Id = Input.MatterTypeId ?? StringExtensions.GetUuid();
        if (Include_PracticeArea.IsEnabled())
        {
            Frame<PracticeAreaPacket> Output = new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Name ?? StringExtensions.GetUuid(),
                    Description = Input.Description ?? StringExtensions.GetUuid(),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = this.GetViewUrl(Input),
                },
            }.Create();
            yield return Output;
        }
    }

    protected override IAsyncEnumerable<MatterTypeJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself is the enumerable of matter types, and no filtering happens here.
        return Cache;
    }
}
