/*
 * Base class for keyed caches whose values come from another cache's Values, returned as an async
 * sequence.
 */
namespace UniversalMigrator.Extract.Csv.Agents;

public abstract class ParsedCsvDictionaryCache<TKey, TCsv, TCache> : System.Threading.Tasks.AsyncDictionary<TKey, TCsv>
  where TCache : System.Threading.Tasks.IValues<TCsv>
{
  public required TCache Cache { protected get; init;}

  protected override IAsyncEnumerable<TCsv> GetValuesAsync()
  {
    return Cache.Values.ToAsyncEnumerable();
  }
}
