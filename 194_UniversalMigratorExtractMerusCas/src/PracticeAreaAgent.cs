/*
 * Emits one practice area frame per cached practice area record, using its id and name as the
 * subject and keeping the serialized record as the source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class PracticeAreaAgent : Agent<PracticeAreaListJson, Include_PracticeArea>
{
    public required PracticeAreaListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaListJson Input,
        QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield return new Frame<PracticeAreaPacket>
        {
            Original =
            {
                Id = $"{Input.Id}", Subject = Input.Name ?? MigrationDbContextTables.PracticeAreaPacket
            },
            Source = { Content = Input.Serialize() }
        }.Create();
    }

    protected override IAsyncEnumerable<PracticeAreaListJson> GetItemsAsync(CancellationToken Token) => Cache;
}
