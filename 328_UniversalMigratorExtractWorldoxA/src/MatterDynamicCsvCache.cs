/*
 * Feeds the dynamic values cache with raw matter CSV rows, reading records from whatever
 * Source.TryGetValue returns when the cache asks for values.
 */
using CsvHelper;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MatterDynamicCsvCache : DynamicCsvValuesCache
{
    public required MatterAgentOptions Context { protected get; init; }

    public required Include_Matter_Source Source { protected get; init; }

    protected override IAsyncEnumerable<DynamicCsv> GetValuesAsync()
    {
        return GetRecordsAsync(Source.TryGetValue());
    }
}
