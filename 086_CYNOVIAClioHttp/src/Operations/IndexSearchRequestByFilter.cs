/*
 * Runs a two-step search: a bulk search by filter collects id references, and the ids left after
 * removing an ignore set go to an id search whose pages are streamed back. Both steps come in as
 * factory delegates, so this class only orders them and filters the ids between them.
 */
using System.Collections.Immutable;
using System.Data;
using System.Runtime.CompilerServices;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class IndexSearchRequestByFilter<TKey, TJson>(
        object Filter,
        ImmutableHashSet<TKey>? IdsToIgnore,
        Func<object, BulkSearchRequestByFilter<TKey, IdReferenceJson<TKey>>> BulkSearchByFilter,
        Func<IEnumerable<TKey>, IdSearchRequest<TKey, TJson>> IdSearchRequest)
    : IEnumeratePagesAsync<TJson>
    where TJson : class
{
    protected object Filter { get; private set; } = Filter;

    /// <summary>
    /// A null ignore set becomes empty, so the Contains check during id collection needs no null
    /// test.
    /// </summary>
    public ImmutableHashSet<TKey> IdsToIgnore { get; private set; } = IdsToIgnore ?? [];

    protected Func<object, BulkSearchRequestByFilter<TKey, IdReferenceJson<TKey>>> BulkSearchByFilter { get; private set; } = BulkSearchByFilter;

    protected Func<IEnumerable<TKey>, IdSearchRequest<TKey, TJson>> IdSearchRequest { get; private set; } = IdSearchRequest;

    public async IAsyncEnumerable<PageListResponseJson<TJson>> EnumeratePagesAsync(
            bool ThrowOnException = true,
            [EnumeratorCancellation] CancellationToken Token = default)
    {
        var PageOperation = BulkSearchByFilter(Filter);
        var BulkResponse = await PageOperation.AsJsonAsync(Token).DefaultAwait();

        // A null bulk response or a null inner Data list contributes no ids instead of throwing.
        var Ids = (BulkResponse?.Data).EmptyIfNull()
            .SelectMany(x => (x?.Data).EmptyIfNull(), (x, y) => (x, y))
            .Where(x => !IdsToIgnore.Contains(x.y.Id))
            .Select(x => x.y.Id)
            .ToLinkedList();

        var SearchByIdsOperation = IdSearchRequest(Ids);

        // The caller's exception setting and token pass through, and pages are yielded unchanged.
        await foreach (var Page in SearchByIdsOperation.EnumeratePagesAsync(ThrowOnException, Token).DefaultAwait())
            yield return Page;
    }
}
