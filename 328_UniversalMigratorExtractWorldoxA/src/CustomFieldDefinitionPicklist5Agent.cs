/*
 * Connects picklist custom field definition 5 to extraction. The dynamic cache reads raw CSV rows
 * from the slot-5 picklist source. The parsed cache turns the values in its Cache into picklist
 * records using the options' Mapper. The dictionary cache keys those records by picklist code, and
 * the agent passes slot number 5 to the shared base.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record CustomFieldDefinitionPicklist5AgentOptions : CustomFieldDefinitionPicklistBaseAgentOptions
{
    public CustomFieldDefinitionPicklist5AgentOptions() { }

    /// <summary>
    /// Lets callers build these options from the engine settings alone, without an object
    /// initializer for the required members.
    /// </summary>
    [SetsRequiredMembers]
    public CustomFieldDefinitionPicklist5AgentOptions(MigrationEngineOptions Options)
        : base(Options)
    {
        base.Enabled = Options.Include_CustomDefinition5;
        // Stays null when no slot-5 picklist config is set, because of the null-conditional call.
        Mapper = Options.Include_CustomDefinition_PicklistConfig5?.GetParser();
        Name = Options.Include_CustomDefinition5_Name;
    }
}

internal class CustomFieldDefinitionPicklist5CsvCache : ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv, CustomFieldDefinitionPicklist5DynamicCsvCache>
{
    public required CustomFieldDefinitionPicklist5AgentOptions Context { protected get; init; }

    protected override IAsyncEnumerable<CustomFieldDefinitionPicklistCsv> GetValuesAsync()
        => GetRecordsAsync(Context.Mapper, this.Cache.Values);
}

internal class CustomFieldDefinitionPicklist5CsvDictionaryCache : CustomFieldDefinitionPicklistCsvDictionaryCache
{
    public CustomFieldDefinitionPicklist5CsvDictionaryCache(CustomFieldDefinitionPicklist5CsvCache Cache)
        : base(Cache) { }
}

internal class CustomFieldDefinitionPicklist5DynamicCsvCache : DynamicCsvValuesCache
{
    public required CustomFieldDefinitionPicklist5AgentOptions Context { protected get; init; }
    public required Include_CustomDefinition5_PicklistSource Source { protected get; init; }

    protected override IAsyncEnumerable<CsvHelper.DynamicCsv> GetValuesAsync()
        => GetRecordsAsync(Source.TryGetValue());
}

internal class CustomFieldDefinitionPicklist5Agent
    : CustomFieldDefinitionPicklistBaseAgent<CustomFieldDefinitionPicklist5AgentOptions, CustomFieldDefinitionPicklist5CsvCache>
{
    /// <summary>
    /// Passes slot number 5 to the base, pairing it with the slot-5 settings read in the options
    /// constructor.
    /// </summary>
    public CustomFieldDefinitionPicklist5Agent()
        : base(5) { }
}
