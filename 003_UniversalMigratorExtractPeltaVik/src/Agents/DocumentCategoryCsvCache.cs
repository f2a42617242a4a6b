/*
 * Loads document category CSV records through a parser built from optional configuration, and
 * indexes them under a category id combined from two id columns. The agent reads its groups from
 * that index.
 */
namespace UniversalMigrator.Extract.PeltaVik.Agents;

using CsvHelper;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;

internal class DocumentCategoryCsvCache : ParsedCsvValuesCache<DocumentCategoryCsv, DocumentCategoryDynamicCsvCache>
{
	public required Include_Value<DocumentCategoryCsvConfiguration> Config { protected get; init; }

	protected override IAsyncEnumerable<DocumentCategoryCsv> GetValuesAsync()
	{
		// When no configuration is set, Config1 and Parser are both null, and the null parser is
		// still passed on to GetRecordsAsync.
		DocumentCategoryCsvConfiguration? Config1 = Config.TryGetValue();
		IDynamicCsvParser<DocumentCategoryCsv>? Parser = Config1?.GetParser();
		return DocumentCategoryCsvCache.GetRecordsAsync(Parser, Cache.Values);
	}
}

internal class DocumentCategoryCsvCache_ByDocumentCategoryId : AsyncLookup<string,DocumentCategoryCsv,DocumentCategoryCsv>.FromQuery<DocumentCategoryCsvCache>
{
	protected override string GetId(DocumentCategoryCsv Input)
	{
		return AgentHelpers.GetDocumentCategoryId(Input.DocumentCategory1_Id, Input.DocumentCategory2_Id);
	}
}
