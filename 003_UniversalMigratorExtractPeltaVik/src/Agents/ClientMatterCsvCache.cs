/*
 * Loads the client/matter CSV rows as a cache and exposes three lookups over them, keyed by matter
 * id, matter type and client id. Each lookup queries ClientMatterCsvCache, so all three share the
 * same parsed rows.
 */
using System.Collections.Generic;
using CsvHelper;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

/// <inheritdoc cref="global::UniversalMigrator.Extract.Csv.Agents.ParsedCsvValuesCache{UniversalMigrator.Extract.PeltaVik.Agents.ClientMatterCsv, UniversalMigrator.Extract.PeltaVik.Agents.ClientMatterDynamicCsvCache}"/>
internal class ClientMatterCsvCache : ParsedCsvValuesCache<ClientMatterCsv, ClientMatterDynamicCsvCache>
{
    public required Include_Value<ClientMatterCsvConfiguration> Config { protected get; init; }

    /// <summary>
    /// When no configuration value is present, the null-conditional passes a null parser to
    /// GetRecordsAsync along with the dynamic cache's values.
    /// </summary>
    protected override IAsyncEnumerable<ClientMatterCsv> GetValuesAsync() => GetRecordsAsync(Config.TryGetValue()?.GetParser(), Cache.Values);
}

internal class ClientMatterCsvCache_ByMatterId : AsyncLookup<string, ClientMatterCsv, ClientMatterCsv>.FromQuery<ClientMatterCsvCache>
{
    protected override string GetId(ClientMatterCsv Input) => Input.Matter_Id;
}

internal class ClientMatterCsvCache_ByMatterType : AsyncLookup<string, ClientMatterCsv, ClientMatterCsv>.FromQuery<ClientMatterCsvCache>
{
    protected override string GetId(ClientMatterCsv Input) => Input.Matter_Type;
}

internal class ClientMatterCsvCache_ByClientId : AsyncLookup<string, ClientMatterCsv, ClientMatterCsv>.FromQuery<ClientMatterCsvCache>
{
    protected override string GetId(ClientMatterCsv Input) => Input.Client_Id;
}
