/*
 * Turns the raw dynamic rows of the user CSV export into parsed UserCsv records.
 */
using CsvHelper;
using System.Collections.Generic;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class UserCsvCache : ParsedCsvValuesCache<UserCsv,
    UserDynamicCsvCache>
{
    public required UserAgentOptions Context { protected get; init; }

    /// <summary>
    /// Maps the values held in Cache through the mapper from the agent options.
    /// </summary>
    protected override IAsyncEnumerable<UserCsv> GetValuesAsync() =>
        GetRecordsAsync(Context.Mapper, Cache.Values);
}
