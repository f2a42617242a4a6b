/*
 * Connects picklist custom field definition 7 to extraction. The dynamic cache reads raw CSV rows
 * from the slot-7 picklist source. The parsed cache turns the values in its Cache into picklist
 * records using the options' Mapper. The dictionary cache keys those records by picklist code, and
 * the agent passes slot number 7 to the shared base.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record CustomFieldDefinitionPicklist7AgentOptions : CustomFieldDefinitionPicklistBaseAgentOptions
{
    public CustomFieldDefinitionPicklist7AgentOptions() { }

    /// <summary>
    /// Lets callers build these options from the engine settings alone, without an object
    /// initializer for the required members.
    /// </summary>
    [SetsRequiredMembers]
    public CustomFieldDefinitionPicklist7AgentOptions(MigrationEngineOptions Options)
        : base(Options)
    {
        base.Enabled = Options.Include_CustomDefinition7;
        // Stays null when no slot-7 picklist config is set, because of the null-conditional call.
        Mapper = Options.Include_CustomDefinition_PicklistConfig7?.GetParser();
        Name = Options.Include_CustomDefinition7_Name;
    }
}

internal class CustomFieldDefinitionPicklist7CsvCache : ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv, CustomFieldDefinitionPicklist7DynamicCsvCache>
{
    public required CustomFieldDefinitionPicklist7AgentOptions Context { protected get; init; }

    protected override IAsyncEnumerable<CustomFieldDefinitionPicklistCsv> GetValuesAsync()
        => GetRecordsAsync(Context.Mapper, this.Cache.Values);
}

internal class CustomFieldDefinitionPicklist7CsvDictionaryCache : CustomFieldDefinitionPicklistCsvDictionaryCache
{
    public CustomFieldDefinitionPicklist7CsvDictionaryCache(CustomFieldDefinitionPicklist7CsvCache Cache)
        : base(Cache) { }
}

internal class CustomFieldDefinitionPicklist7DynamicCsvCache : DynamicCsvValuesCache
{
    public required CustomFieldDefinitionPicklist7AgentOptions Context { protected get; init; }
    public required Include_CustomDefinition7_PicklistSource Source { protected get; init; }

    protected override IAsyncEnumerable<CsvHelper.DynamicCsv> GetValuesAsync()
        => GetRecordsAsync(Source.TryGetValue());
}

internal class CustomFieldDefinitionPicklist7Agent
    : CustomFieldDefinitionPicklistBaseAgent<CustomFieldDefinitionPicklist7AgentOptions, CustomFieldDefinitionPicklist7CsvCache>
{
    /// <summary>
    /// Passes slot number 7 to the base, pairing it with the slot-7 settings read in the options
    /// constructor.
    /// </summary>
    public CustomFieldDefinitionPicklist7Agent()
        : base(7) { }
}
