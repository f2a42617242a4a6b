/*
 * Connects picklist custom field definition 4 to extraction. The dynamic cache reads raw CSV rows
 * from the slot-4 picklist source. The parsed cache turns the values in its Cache into picklist
 * records using the options' Mapper. The dictionary cache keys those records by picklist code, and
 * the agent passes slot number 4 to the shared base.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record CustomFieldDefinitionPicklist4AgentOptions : CustomFieldDefinitionPicklistBaseAgentOptions
{
    public CustomFieldDefinitionPicklist4AgentOptions() { }

    /// <summary>
    /// Lets callers build these options from the engine settings alone, without an object
    /// initializer for the required members.
    /// </summary>
    [SetsRequiredMembers]
    public CustomFieldDefinitionPicklist4AgentOptions(MigrationEngineOptions Options)
        : base(Options)
    {
        base.Enabled = Options.Include_CustomDefinition4;
        // Stays null when no slot-4 picklist config is set, because of the null-conditional call.
        Mapper = Options.Include_CustomDefinition_PicklistConfig4?.GetParser();
        Name = Options.Include_CustomDefinition4_Name;
    }
}

internal class CustomFieldDefinitionPicklist4CsvCache : ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv, CustomFieldDefinitionPicklist4DynamicCsvCache>
{
    public required CustomFieldDefinitionPicklist4AgentOptions Context { protected get; init; }

    protected override IAsyncEnumerable<CustomFieldDefinitionPicklistCsv> GetValuesAsync()
        => GetRecordsAsync(Context.Mapper, this.Cache.Values);
}

internal class CustomFieldDefinitionPicklist4CsvDictionaryCache : CustomFieldDefinitionPicklistCsvDictionaryCache
{
    public CustomFieldDefinitionPicklist4CsvDictionaryCache(CustomFieldDefinitionPicklist4CsvCache Cache)
        : base(Cache) { }
}

internal class CustomFieldDefinitionPicklist4DynamicCsvCache : DynamicCsvValuesCache
{
    public required CustomFieldDefinitionPicklist4AgentOptions Context { protected get; init; }
    public required Include_CustomDefinition4_PicklistSource Source { protected get; init; }

    protected override IAsyncEnumerable<CsvHelper.DynamicCsv> GetValuesAsync()
        => GetRecordsAsync(Source.TryGetValue());
}

internal class CustomFieldDefinitionPicklist4Agent
    : CustomFieldDefinitionPicklistBaseAgent<CustomFieldDefinitionPicklist4AgentOptions, CustomFieldDefinitionPicklist4CsvCache>
{
    /// <summary>
    /// Passes slot number 4 to the base, pairing it with the slot-4 settings read in the options
    /// constructor.
    /// </summary>
    public CustomFieldDefinitionPicklist4Agent()
        : base(4) { }
}
