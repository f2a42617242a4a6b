using System.Collections.Immutable;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles;

/// <summary>
/// Base of the packet creators: reads an object's property values by the property definition ids
/// that the creator's named property caches found. It loads after those caches (see
/// AsyncInitializer), so an agent that holds a creator waits for them.
/// </summary>
internal abstract class BaseCreator : AsyncInitializer
{
    public required ParentIdResolver ParentIdResolver { protected get; init; }

    /// <summary>
    /// Null when the vault has no such property or the object holds no value for it.
    /// </summary>
    protected static object? GetValue(long? PropertyId, ImmutableDictionary<long, object?> Properties)
        => PropertyId is long Id && Properties is not null && Properties.TryGetValue(Id, out object? Value) ? Value : null;

    /// <summary>
    /// The value as text; a lookup gives its display text, a missing value an empty string.
    /// </summary>
    protected string GetStringValue(long? PropertyId, ImmutableDictionary<long, object?> Properties) => GetValue(PropertyId, Properties) switch
    {
        LookupJson Lookup => Lookup.DisplayValue ?? string.Empty,
        var Value => CustomFieldValuePacket.StringValue(Value),
    };

    protected DateTimeOffset? GetDateValue(long? PropertyId, ImmutableDictionary<long, object?> Properties)
        => GetValue(PropertyId, Properties) as DateTimeOffset?;

    /// <summary>
    /// The id of the record that a lookup points at; of a multi-select lookup the first one.
    /// </summary>
    protected string GetLookupValue(long? PropertyId, ImmutableDictionary<long, object?> Properties) => GetValue(PropertyId, Properties) switch
    {
        LookupJson Lookup => GetLookupValue(Lookup),
        IEnumerable<LookupJson> Lookups when Lookups.FirstOrDefault() is LookupJson Lookup => GetLookupValue(Lookup),
        _ => string.Empty,
    };

    /// <summary>
    /// The id under which the record that the lookup points at is extracted; empty for kinds that
    /// have no record of their own.
    /// </summary>
    protected string GetLookupValue(LookupJson Lookup) => ParentIdResolver.GetId(Lookup).Id;
}
