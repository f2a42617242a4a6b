/*
 * Caches the document category rows parsed from the dynamic CSV cache's raw records, using the
 * Mapper from the agent options as the parser.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory1CsvCache
	: ParsedCsvValuesCache<DocumentCategory1Csv, DocumentCategory1DynamicCsvCache>
{
	public required DocumentCategory1AgentOptions Context { protected get; init; }

	protected override IAsyncEnumerable<DocumentCategory1Csv> GetValuesAsync() =>
		GetRecordsAsync(Context.Mapper, Cache.Values);
}
