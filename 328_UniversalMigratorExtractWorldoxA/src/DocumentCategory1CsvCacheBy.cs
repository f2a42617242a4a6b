/*
 * Base lookup of document category rows keyed by a string and fed from every row in the parsed
 * cache, with subclasses choosing the key.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory1CsvCacheBy
	: AsyncLookup<string, DocumentCategory1Csv>
{
	public required DocumentCategory1CsvCache Cache { protected get; init; }

	protected override IAsyncEnumerable<DocumentCategory1Csv> GetValuesAsync() => Cache.Values.ToAsyncEnumerable();
}
