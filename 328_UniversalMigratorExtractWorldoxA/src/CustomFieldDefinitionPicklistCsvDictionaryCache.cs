/*
 * Exposes parsed picklist rows from a shared CSV cache as an async dictionary keyed by each row's
 * picklist code.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal abstract class CustomFieldDefinitionPicklistCsvDictionaryCache
    : AsyncDictionary<string, CustomFieldDefinitionPicklistCsv>
{
    protected ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv> Cache { get; }

    public CustomFieldDefinitionPicklistCsvDictionaryCache(ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv> Cache)
    {
        this.Cache = Cache;
    }

    /// <summary>
    /// The picklist code is the key, so two rows with the same code get the same id.
    /// </summary>
    protected override string? GetId(CustomFieldDefinitionPicklistCsv Input)
        => Input.CustomFieldDefinitionPicklist_Code;
    protected override IAsyncEnumerable<CustomFieldDefinitionPicklistCsv> GetValuesAsync()
        => Cache.Values.ToAsyncEnumerable();
}
