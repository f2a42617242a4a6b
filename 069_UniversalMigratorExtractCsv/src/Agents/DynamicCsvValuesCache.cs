/*
 * Base class for caches of dynamic CSV rows that are streamed from a file with CsvHelper.
 */
using CsvHelper;

namespace UniversalMigrator.Extract.Csv.Agents;

public abstract class DynamicCsvValuesCache : System.Threading.Tasks.AsyncArray<DynamicCsv>
{
  protected static async System.Collections.Generic.IAsyncEnumerable<DynamicCsv> GetRecordsAsync(string FullPath)
  {
    // A blank path gives an empty sequence. Otherwise rows use the invariant culture,
    // OnMalformedRecord is set to Ignore, and both readers stay open until enumeration ends.
    if(FullPath.IsNotBlank())
    {
      using StreamReader reader = File.OpenText(FullPath);
      using CsvReader csvReader = CsvReader.Create(reader, new CsvReaderOptions { FormatProvider = System.Globalization.CultureInfo.InvariantCulture, OnMalformedRecord = CsvHelper.Configuration.CsvConfigurationHelpers.OnMalformedRecord.Ignore });
      foreach ( DynamicCsv csv in csvReader.GetDynamicRecords( true, true ) )
      {
        yield return csv;
      }
    }

    yield break;
  }
}
