/*
 * Flattens the Tabs of every cached contact configuration into one stream, with EmptyIfNull
 * guarding a null Tabs list; it reads only the cache.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ContactConfigJsonTabApiQuery : ApiQuery<ContactConfigJsonTab>
{
    public required ContactConfigApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<ContactConfigJsonTab> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
        => Cache.Values.SelectMany(x => x.Tabs.EmptyIfNull()).ToAsyncEnumerable();
}
