/*
 * MatterCsvCache parses matter rows with the options' Mapper from the values of its dynamic cache.
 * Two lookups key those parsed rows: one by the contact and matter id pair, one by contact id
 * alone.
 */
using System.Collections.Immutable;
using CsvHelper;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MatterCsvCache : ParsedCsvValuesCache<MatterCsv, MatterDynamicCsvCache>
{
    public required MatterAgentOptions Context { protected get; init; }

    protected override IAsyncEnumerable<MatterCsv> GetValuesAsync()
    {
        return GetRecordsAsync(Context.Mapper, Cache.Values);
    }
}

/// <summary>
/// Uses the same pair that MatterAgent groups on.
/// </summary>
internal class MatterCsvCache_ByClientIdByMatterId : AsyncLookup<(string Contact_Id, string Matter_Id), MatterCsv, MatterCsv>.FromQuery<MatterCsvCache>
{
    protected override (string Contact_Id, string Matter_Id) GetId(MatterCsv Input)
    {
        return (Input.Contact_Id, Input.Matter_Id);
    }
}

internal class MatterCsvCache_ByContactId : AsyncLookup<string, MatterCsv, MatterCsv>.FromQuery<MatterCsvCache>
{
    protected override string GetId(MatterCsv Input)
    {
        return Input.Contact_Id;
    }
}
