/*
 * Supplies the raw user CSV rows: GetValuesAsync reads records from the file path that
 * FullPath.JoinPath builds and returns them unparsed as DynamicCsv values.
 */
using System.Collections.Generic;

using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    internal class UserDynamicCsvCache : DynamicCsvValuesCache
    {
        public required Include_UserCsv_FullPath FullPath { protected get; init; }

        protected override IAsyncEnumerable<CsvHelper.DynamicCsv> GetValuesAsync()
            => GetRecordsAsync(
                FullPath.JoinPath());
    }
}
