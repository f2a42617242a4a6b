/*
 * Loads the raw, untyped CSV rows for second-level categories from the injected source;
 * DocumentCategory2CsvCache then parses these rows into typed records.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory2DynamicCsvCache :
    DynamicCsvValuesCache
{
    public required DocumentCategory2AgentOptions Context { protected get; init; }
    public required Include_DocumentCategory2_Source Source { protected get; init; }

    protected override IAsyncEnumerable<CsvHelper.DynamicCsv> GetValuesAsync()
        => GetRecordsAsync(Source.TryGetValue());
}
