/*
 * Emits one matter stage frame per cached stage record, using the stage id and status as the
 * subject and keeping the serialized record as the source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class MatterStageAgent : Agent<MatterStageListJson, Include_MatterStage>
{
    public required MatterStageListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStageListJson Input,
        QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield return new Frame<MatterStagePacket>
        {
            Original =
            {
                Id = $"{Input.Id}", Subject = Input.Status ?? MigrationDbContextTables.MatterStagePacket,
            },
            Source = { Content = Input.Serialize() }
        }.Create();
    }

    protected override IAsyncEnumerable<MatterStageListJson> GetItemsAsync(CancellationToken Token) => Cache;
}
