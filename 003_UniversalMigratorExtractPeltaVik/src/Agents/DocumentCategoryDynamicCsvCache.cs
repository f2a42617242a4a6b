/*
 * Feeds the document-category CSV rows into the values cache by reading records from the path that
 * FullPath joins.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    class DocumentCategoryDynamicCsvCache : DynamicCsvValuesCache
    {
        public required Include_DocumentCategoryCsv_FullPath FullPath { protected get; init; }

        protected override IAsyncEnumerable<DynamicCsv> GetValuesAsync() =>
            GetRecordsAsync(FullPath.JoinPath());
    }
}
