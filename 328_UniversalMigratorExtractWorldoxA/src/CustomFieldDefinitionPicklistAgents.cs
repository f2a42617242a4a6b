/*
 * Declares the dictionary caches and agents for picklist custom field definitions 1 to 3, in the
 * same shape used for slots 4 to 7. Each dictionary cache takes its own slot's parsed CSV cache
 * and keys the records by picklist code. Each agent pairs its slot's options and CSV cache types
 * with the slot number it passes to the shared base.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class CustomFieldDefinitionPicklist1CsvDictionaryCache : CustomFieldDefinitionPicklistCsvDictionaryCache
{
    public CustomFieldDefinitionPicklist1CsvDictionaryCache(CustomFieldDefinitionPicklist1CsvCache Cache)
        : base(Cache) { }
}

internal class CustomFieldDefinitionPicklist2CsvDictionaryCache : CustomFieldDefinitionPicklistCsvDictionaryCache
{
    public CustomFieldDefinitionPicklist2CsvDictionaryCache(CustomFieldDefinitionPicklist2CsvCache Cache)
        : base(Cache) { }
}

internal class CustomFieldDefinitionPicklist3CsvDictionaryCache : CustomFieldDefinitionPicklistCsvDictionaryCache
{
    public CustomFieldDefinitionPicklist3CsvDictionaryCache(CustomFieldDefinitionPicklist3CsvCache Cache)
        : base(Cache) { }
}

internal class CustomFieldDefinitionPicklist1Agent
    : CustomFieldDefinitionPicklistBaseAgent<CustomFieldDefinitionPicklist1AgentOptions, CustomFieldDefinitionPicklist1CsvCache>
{
    /// <summary>
    /// Each base argument is the slot number that matches the options and cache types named in that
    /// agent's base list.
    /// </summary>
    public CustomFieldDefinitionPicklist1Agent()
        : base(1) { }
}

internal class CustomFieldDefinitionPicklist2Agent
    : CustomFieldDefinitionPicklistBaseAgent<CustomFieldDefinitionPicklist2AgentOptions, CustomFieldDefinitionPicklist2CsvCache>
{
    public CustomFieldDefinitionPicklist2Agent()
        : base(2) { }
}

internal class CustomFieldDefinitionPicklist3Agent
    : CustomFieldDefinitionPicklistBaseAgent<CustomFieldDefinitionPicklist3AgentOptions, CustomFieldDefinitionPicklist3CsvCache>
{
    public CustomFieldDefinitionPicklist3Agent()
        : base(3) { }
}
