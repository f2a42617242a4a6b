/*
 * Reads the raw dynamic rows of the user CSV export from the configured user source.
 */
using CsvHelper;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class UserDynamicCsvCache : DynamicCsvValuesCache
{
    public required UserAgentOptions Context { protected get; init; }

    public required Include_User_Source Source { protected get; init; }

    /// <summary>
    /// The result of Source.TryGetValue is the input that GetRecordsAsync reads rows from.
    /// </summary>
    protected override IAsyncEnumerable<DynamicCsv> GetValuesAsync() =>
        GetRecordsAsync(Source.TryGetValue());
}
