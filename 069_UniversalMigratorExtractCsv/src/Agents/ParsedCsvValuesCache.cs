/*
 * Base class for caches that turn dynamic CSV rows into typed records through a parser, plus a
 * variant that also holds a cache.
 */
using CsvHelper;

namespace UniversalMigrator.Extract.Csv.Agents;

public abstract class ParsedCsvValuesCache<TCsv> : System.Threading.Tasks.AsyncArray<TCsv>
{
  /// <summary>
  /// A null parser yields nothing. Otherwise each input row is parsed lazily, giving one result per
  /// row.
  /// </summary>
  protected static async System.Collections.Generic.IAsyncEnumerable<TCsv> GetRecordsAsync(IDynamicCsvParser<TCsv> Parser, System.Collections.Generic.IEnumerable<DynamicCsv> Input)
  {
    if (Parser is not null)
    {
      foreach (DynamicCsv row in Input)
      {
        yield return Parser.Parse(row);
      }
    }
    else
    {
      yield break;
    }
  }
}

public abstract class ParsedCsvValuesCache<TCsv, TCache> : ParsedCsvValuesCache<TCsv>
{
  public required TCache Cache { protected get; init;}

}
