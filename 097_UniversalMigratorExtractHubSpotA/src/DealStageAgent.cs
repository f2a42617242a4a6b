/*
 * Turns each stage of each cached deal pipeline into a matter-stage packet. The base agent pulls
 * pipelines from GetItemsAsync and passes each one to ConvertItemAsync, which may yield several
 * packets per pipeline.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class DealStageAgent : Agent<PipelineJson, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }
    public required Common.HubSpot.Caching.DealPipelineDataCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object?> 
        ConvertItemAsync(PipelineJson Group, QueryExtractorInputContext InputContext)
    {
        // If Stages is null, it is treated as empty, so that pipeline yields nothing.
        foreach (StageJson Stage in Group.Stages.EmptyIfNull())
        {
            string NewId = GetDealStageId(Stage.Id);

            if (Include_MatterStage.IsEnabled())
            {
                // The subject is built from both the pipeline label and the stage label, not from
                // the stage label alone.
                string NewSubject = Frame.AggregateId(Group.Label, Stage.Label);

                // Archived stages still produce a packet, marked with Archived status. The raw
                // stage JSON is serialized into the source content.
                Frame<MatterStagePacket> Data = new()
                {
                    Original =
                    {
                        Status = Stage.Archived ? PacketStatus.Archived : PacketStatus.Active,
                        Id = NewId,
                        DisplayOrder = Stage.DisplayOrder,
                        Subject = NewSubject,
                        Created = { At = Stage.CreatedAt },
                        Updated = { At = Stage.UpdatedAt }
                    },
                    Source = { Content = Serialize(Stage) }
                };

                yield return Data.CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<PipelineJson> GetItemsAsync(CancellationToken Token)
    {
        // The pipeline cache is returned as the item stream itself.
        return Cache;
    }
}
