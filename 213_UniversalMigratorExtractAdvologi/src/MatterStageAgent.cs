/*
 * Turns each entry from the matter stage picklist cache into a matter stage packet when the stage
 * switch is enabled; the base Agent drives the loop through GetItemsAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Extract.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class MatterStageAgent : Agent<PicklistItemJson, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }
    public required MatterStagePicklistCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        PicklistItemJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        // The picklist Value, not its Label, becomes the packet Id; the Label is kept only as the
        // Subject, and both go to Assert.ShouldNeverHappen when null.
        string id = Input.Value ?? Assert.ShouldNeverHappen<string>();

        if (Include_MatterStage.IsEnabled())
        {
            // Unlike matters, no view URL is set; the source holds only the serialized entry.
            yield return new Frame<MatterStagePacket>()
            {
                Original =
                {
                    Status = GetPacketStatus(Input),
                    Id = id,
                    Subject = Input.Label ?? Assert.ShouldNeverHappen<string>(),
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            }.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<PicklistItemJson> GetItemsAsync(CancellationToken Token) => Cache;
}
