/*
 * Generic client for one resource whose items deserialize to TJson, with each subclass supplying
 * the path fragment. PageAsync builds a query and passes it to ListAsync, which turns it into a
 * URL and fetches the list. EnumerateAsync streams every item by feeding PageAsync to a page
 * walker with 1000-item pages.
 */
using System.Collections.Immutable;
using System.Runtime;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Harvest;

public abstract class JsonEndpoint<TJson>: Endpoint
 where TJson: class
{
 protected abstract string GetFragment();
 /// <summary>
 /// Lists use the same fragment unless a subclass overrides this for a different collection path.
 /// </summary>
 protected virtual string ListFragment() => GetFragment();

 public Task<TJson> GetAsync(string Id, CancellationToken token = default)
 {
  var Url = ApiUri(GetFragment() + Constants.TaskEntriesPath + Id);
  return GetJsonAsync<TJson>(Url, token);
 }
 public Task<ImmutableArray<TJson>> PageAsync(long Page, long PageSize, CancellationToken token = default)
 {
  // Pages are zero-based here but sent one-based, so Page 0 with PageSize 1000 requests page 1
  // with 1000 per page.
  var Query = new List<KeyValuePair<string, string>>() { KeyValuePair.Create(Constants.PageKey, $"{Page + 1}"), KeyValuePair.Create(Constants.PerPageKey, $"{PageSize}") };
  return ListAsync(Query, token);
 }

 public virtual async Task<ImmutableArray<TJson>> ListAsync(IEnumerable<KeyValuePair<string, string>> Query, CancellationToken token = default)
 {
  var Url = ApiUri(ListFragment());
  // The first pair is joined with Separator and later pairs with Parameter. Keys and values are
  // percent-escaped, and an empty query leaves the bare list URL.
  foreach (var (Index, (Key, Value)) in Query.WithIndexes())
   Url += (Index == 0 ? Constants.Separator : Constants.Parameter) + Uri.EscapeDataString(Key) + Constants.Assign + Uri.EscapeDataString(Value);
  return await ListAsync(Url, token).DefaultAwait();
 }
 protected virtual async Task<ImmutableArray<TJson>> ListAsync(string Url, CancellationToken token = default)
  => await GetResponseListAsync<TJson>(Url, token).DefaultAwait();
 public async IAsyncEnumerable<TJson> EnumerateAsync(CancellationToken token = default)
 {
  // Request.Page is passed to PageAsync unchanged, so the one-based shift happens only there.
  var Items = new ConcurrentPageWalker<long, TJson>()
  {
   PageSize = 1000,
   GetPageAsync = async Request => new() { Values = await PageAsync(Request.Page, Request.PageSize, Request.Token).DefaultAwait() }
  }.AsItems(token).DefaultAwait();

  await foreach (var x in Items)
   yield return x;
 }
}
