/*
 * Supplies typed document file records by passing the rows held in the dynamic CSV cache through
 * the mapper taken from the agent options.
 */
using CsvHelper;
using System.Collections.Generic;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class DocumentFileCsvCache : ParsedCsvValuesCache<DocumentFileCsv, DocumentFileDynamicCsvCache>
    {
        public required DocumentFileAgentOptions Context { protected get; init; }

        protected override IAsyncEnumerable<DocumentFileCsv> GetValuesAsync() =>
            GetRecordsAsync(Context.Mapper, Cache.Values);
    }
}
