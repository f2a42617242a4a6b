/*
 * Turns each matter stage from the cached stage query into a stage packet keyed by the stage's
 * name. GetItemsAsync returns the cache unchanged, and ConvertItemAsync yields one frame per stage
 * only while the matter-stage include switch is enabled.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

class MatterStageAgent
    : Agent<Connectivity.ZenleVik.MatterStageJson, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_MatterStage Include_MatterStage { protected get; init; }
    public required Common.ZenleVik.Agents.MatterStageApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Connectivity.ZenleVik.MatterStageJson Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        string PacketId
            = GetMatterStageId(Input.Name);

        if (Include_MatterStage.IsEnabled())
        {
            yield return new Storage.Frame<Storage.MatterStagePacket>()
            {
                Original =
                {
                    Id = PacketId,
                    Subject = Input.Name.Coalesce(),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<Connectivity.ZenleVik.MatterStageJson> GetItemsAsync(CancellationToken Token)
        => this.Cache;
}
