/*
 * Feeds the client-matter CSV rows into the shared values cache, reading them from the file at the
 * injected full path.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Agents;
internal class ClientMatterDynamicCsvCache
	: DynamicCsvValuesCache
{
	public required Include_ClientMatterCsv_FullPath FullPath
		{ protected get; init; }

	protected override IAsyncEnumerable<DynamicCsv> GetValuesAsync()
		=> GetRecordsAsync(this.FullPath.JoinPath());
}
