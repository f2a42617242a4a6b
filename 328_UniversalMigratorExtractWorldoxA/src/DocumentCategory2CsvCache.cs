/*
 * Parses the raw dynamic rows held in DocumentCategory2DynamicCsvCache into typed rows with the
 * options' Mapper, which must not be null when values are loaded.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory2CsvCache :
    ParsedCsvValuesCache<DocumentCategory2Csv, DocumentCategory2DynamicCsvCache>
{
    public required DocumentCategory2AgentOptions Context { protected get; init; }

    protected override IAsyncEnumerable<DocumentCategory2Csv> GetValuesAsync()
        => GetRecordsAsync(Context.Mapper!, Cache.Values);
}
