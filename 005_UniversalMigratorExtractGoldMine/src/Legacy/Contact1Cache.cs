/*
 * Declares typed caches over the legacy database, each keyed by string, and two views that split
 * the picklist option cache by option type. Both views read Cache.SafeValues and keep only the
 * Value options or only the Header options. They index those options by Column without regard to
 * case, so Cache must be set when they are created.
 */
using static UniversalMigrator.Extract.GoldMine.Storage.FilterFactory;

namespace UniversalMigrator.Extract.GoldMine.Legacy;

internal class Contact1Cache : LegacyDatabaseDictionary<LegacyDatabase, string, Contact1>;

internal class ContactCustomFieldDefinitionCache :
    LegacyDatabaseDictionary<LegacyDatabase, string, CustomFieldDefinition>;

internal class CustomFieldViewCache : LegacyDatabaseDictionary<LegacyDatabase, string, CustomFieldView>;

internal class PicklistOptionCache : LegacyDatabaseDictionary<LegacyDatabase, string, PicklistOption>;

internal class PicklistOptionValueCache : AsyncLookup<string, PicklistOption>
{
    public required PicklistOptionCache Cache { protected get; init; }

    protected override string GetId(PicklistOption Input) => Input.Column;

    /// <summary>
    /// Ignoring case means that a Column of STATUS and one of Status share a key.
    /// </summary>
    protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

    protected override IAsyncEnumerable<PicklistOption> GetValuesAsync() => Cache.SafeValues
        .Where(x => x.Type == PicklistOptionType.Value)
        .ToAsyncEnumerable();
}

internal class PicklistOptionHeaderCache : AsyncDictionary<string, PicklistOption>
{
    public required PicklistOptionCache Cache { protected get; init; }

    protected override string GetId(PicklistOption Input) => Input.Column;

    protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

    protected override IAsyncEnumerable<PicklistOption> GetValuesAsync() => Cache.SafeValues
        .Where(x => x.Type == PicklistOptionType.Header)
        .ToAsyncEnumerable();
}
