/*
 * Lists all tags through the API client's tag endpoint, passing a default first argument, and
 * caches them in a long-keyed dictionary.
 */
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class TagApiQuery : ApiQuery<TagJson>
{
    protected override IAsyncEnumerable<TagJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
        => ApiClient.Tag.ListAsync(default, Token);
}

public class TagApiCache : AsyncDictionary<long, TagJson, TagJson>.FromQuery<TagApiQuery>
{
}
