/*
 * Caches the raw dynamic CSV records read from the configured document category source; the parsed
 * cache maps these records with the agent's parser.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory1DynamicCsvCache
	: DynamicCsvValuesCache
{
	public required DocumentCategory1AgentOptions Context { protected get; init; }

	public required Include_DocumentCategory1_Source Source { protected get; init; }

	protected override IAsyncEnumerable<CsvHelper.DynamicCsv> GetValuesAsync() =>
		GetRecordsAsync(Source.TryGetValue());
}
