/*
 * Feeds cost records from the CostApiQuery into the agent pipeline. Each record becomes at most
 * one custom-object-instance frame, which carries the serialized record and its view URL.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CasePeer.Agents;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class CostAgent : Agent<CostJson, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required CostApiQuery Cache { protected get; init; }

    /// <summary>
    /// Yields nothing when the record has no Id or when the custom-object-instance include flag is
    /// off, so such records are skipped instead of failing.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CostJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        if (Input.Id is not null && FlagOptions.IsEnabled(Include_CustomObjectInstance))
            yield return new Frame<CustomObjectInstancePacket>
            {
                Original = { Id = GetCostId(Input.Id) },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            }.WithMeta(Input).Create();
    }

    protected override IAsyncEnumerable<CostJson> GetItemsAsync(CancellationToken Token) => Cache;
}
