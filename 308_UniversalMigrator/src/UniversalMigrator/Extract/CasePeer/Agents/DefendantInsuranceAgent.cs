/*
 * Streams defendant insurance records from the DefendantInsuranceApiQuery. For each record that
 * has an Id, it emits one custom-object-instance frame when that include option is enabled.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CasePeer.Agents;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class DefendantInsuranceAgent : Agent<DefendantInsuranceJson, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required DefendantInsuranceApiQuery Cache { protected get; init; }

    /// <summary>
    /// Both the Id check and the flag must pass. The frame's Original Id comes from
    /// GetDefendantInsuranceId, and Source holds the serialized record plus its view URL.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DefendantInsuranceJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        if (Input.Id is not null && FlagOptions.IsEnabled(Include_CustomObjectInstance))
            yield return new Frame<CustomObjectInstancePacket>
            {
                Original = { Id = GetDefendantInsuranceId(Input.Id) },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            }.WithMeta(Input).Create();
    }

    protected override IAsyncEnumerable<DefendantInsuranceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
