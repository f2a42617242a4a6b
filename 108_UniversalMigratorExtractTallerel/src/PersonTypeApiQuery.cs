/*
 * Gathers person types from every cached contact configuration and keeps the first one seen for
 * each Id, so a type listed by several configurations appears only once.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class PersonTypeApiQuery : ApiQuery<ContactConfigJsonPersonType>
{
    public required ContactConfigApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<ContactConfigJsonPersonType> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
        => Cache.Values.SelectMany(x => x.PersonTypes.EmptyIfNull()).DistinctBy(x => x.Id).ToAsyncEnumerable();
}
