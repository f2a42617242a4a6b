/*
 * Connects picklist custom field definition 6 to extraction. The dynamic cache reads raw CSV rows
 * from the slot-6 picklist source. The parsed cache turns the values in its Cache into picklist
 * records using the options' Mapper. The dictionary cache keys those records by picklist code, and
 * the agent passes slot number 6 to the shared base.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record CustomFieldDefinitionPicklist6AgentOptions : CustomFieldDefinitionPicklistBaseAgentOptions
{
    public CustomFieldDefinitionPicklist6AgentOptions() { }

    /// <summary>
    /// Lets callers build these options from the engine settings alone, without an object
    /// initializer for the required members.
    /// </summary>
    [SetsRequiredMembers]
    public CustomFieldDefinitionPicklist6AgentOptions(MigrationEngineOptions Options)
        : base(Options)
    {
        base.Enabled = Options.Include_CustomDefinition6;
        // Stays null when no slot-6 picklist config is set, because of the null-conditional call.
        Mapper = Options.Include_CustomDefinition_PicklistConfig6?.GetParser();
        Name = Options.Include_CustomDefinition6_Name;
    }
}

internal class CustomFieldDefinitionPicklist6CsvCache : ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv, CustomFieldDefinitionPicklist6DynamicCsvCache>
{
    public required CustomFieldDefinitionPicklist6AgentOptions Context { protected get; init; }

    protected override IAsyncEnumerable<CustomFieldDefinitionPicklistCsv> GetValuesAsync()
        => GetRecordsAsync(Context.Mapper, this.Cache.Values);
}

internal class CustomFieldDefinitionPicklist6CsvDictionaryCache : CustomFieldDefinitionPicklistCsvDictionaryCache
{
    public CustomFieldDefinitionPicklist6CsvDictionaryCache(CustomFieldDefinitionPicklist6CsvCache Cache)
        : base(Cache) { }
}

internal class CustomFieldDefinitionPicklist6DynamicCsvCache : DynamicCsvValuesCache
{
    public required CustomFieldDefinitionPicklist6AgentOptions Context { protected get; init; }
    public required Include_CustomDefinition6_PicklistSource Source { protected get; init; }

    protected override IAsyncEnumerable<CsvHelper.DynamicCsv> GetValuesAsync()
        => GetRecordsAsync(Source.TryGetValue());
}

internal class CustomFieldDefinitionPicklist6Agent
    : CustomFieldDefinitionPicklistBaseAgent<CustomFieldDefinitionPicklist6AgentOptions, CustomFieldDefinitionPicklist6CsvCache>
{
    /// <summary>
    /// Passes slot number 6 to the base, pairing it with the slot-6 settings read in the options
    /// constructor.
    /// </summary>
    public CustomFieldDefinitionPicklist6Agent()
        : base(6) { }
}
