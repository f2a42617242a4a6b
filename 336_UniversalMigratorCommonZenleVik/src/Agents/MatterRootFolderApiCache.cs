/*
 * Finds the root document folder of each cached matter, with requests limited by the web request
 * concurrency setting, and caches the folders by long key.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class MatterRootFolderApiCache :
    AsyncDictionary<long, DocumentFolderJson, DocumentFolderJson>.FromQuery<MatterRootFolderApiQuery>;

public class MatterRootFolderApiQuery : ApiQuery<long, DocumentFolderJson>
{
    public required MatterApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        // Matters without a root folder give null and are dropped, so there can be fewer folders
        // than matters.
        return Cache.SafeValues.ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient.MatterFolder(x.Id).SelectMatterRootAsync(), () => AgentConcurrency.WebRequests)
            .WhereIsNotNull();
    }
}
