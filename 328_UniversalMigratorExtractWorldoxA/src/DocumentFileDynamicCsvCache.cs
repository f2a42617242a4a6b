/*
 * Reads untyped CSV rows from the document file source that Source.TryGetValue returns.
 * DocumentFileCsvCache then maps these rows into typed records.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class DocumentFileDynamicCsvCache : DynamicCsvValuesCache
    {
        public required DocumentFileAgentOptions Context { protected get; init; }
        public required Include_DocumentFile_Source Source { protected get; init; }

        protected override IAsyncEnumerable<CsvHelper.DynamicCsv> GetValuesAsync() =>
            GetRecordsAsync(Source.TryGetValue());
    }
}
