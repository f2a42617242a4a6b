/*
 * Records that System.Text.Json fills from a server's object JSON, with JsonPropertyName renaming
 * server field names onto members such as Id, ClassId and Version. An ObjectJson holds nullable
 * arrays of FileJson and PropertyValueJson, and each property value wraps a TypedValueJson. The
 * extension methods flatten an object's properties into a dictionary keyed by property definition
 * id. Each record adds its own details to the debugger display produced by its base builder.
 */
#nullable enable
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.MFiles;

public record ObjectJson : JsonRecord<string>
{
    /// <summary>
    /// The object's identity is its GUID string, not a numeric id.
    /// </summary>
    [JsonPropertyName("ObjectGuid")]
    public override string Id { get; init; } = default!;
    public string Title { get; init; } = default!;
    [JsonPropertyName("Class")]
    public long ClassId { get; init; } = default!;
    [JsonPropertyName("ObjVer")]
    public ObjectJsonVersion Version { get; init; } = default!;
    public string DisplayId { get; init; } = default!;
    public DateTimeOffset? CheckedOutAtUtc { get; init; } = default!;
    public DateTimeOffset? LastModifiedUtc { get; init; } = default!;
    public DateTimeOffset? CreatedUtc { get; init; } = default!;
    public DateTimeOffset? AccessedByMeUtc { get; init; } = default!;
    public bool SingleFile { get; init; } = default!;
    public bool Deleted { get; init; } = default!;
    public long CheckedOutTo { get; init; } = default!;
    /// <summary>
    /// Nullable, so a missing array stays distinct from an empty one.
    /// </summary>
    public ImmutableArray<FileJson>? Files { get; init; } = default!;
    public ImmutableArray<PropertyValueJson>? Properties { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
}

public static class ObjectJsonExtensions
{
    /// <summary>
    /// Lets callers pass a null object; the null-conditional hands a null Properties array to the
    /// overload below.
    /// </summary>
    public static ImmutableDictionary<long, object?> GetPropertyValues(this ObjectJson? This) =>
        (This?.Properties).GetPropertyValues();
    /// <summary>
    /// Pairs each property with its GetValue result and drops those whose value is null. An id
    /// appearing twice can make ToImmutableDictionary throw.
    /// </summary>
    public static ImmutableDictionary<long, object?> GetPropertyValues(this ImmutableArray<PropertyValueJson>? This) =>
        This.EmptyIfNull().Select(x => new { x, Value = x.GetValue() })
            .Where(x => x.Value != null)
            .Select(x => (x.x.Id, Value: x.Value))
            .ToImmutableDictionary(x => x.Id, x => x.Value);
}

public record FileJson : JsonRecord<long>
{
    public string Name { get; init; } = default!;
    public string Extension { get; init; } = default!;
    public long Size { get; init; } = default!;
    public DateTimeOffset? CreatedUtc { get; init; } = default!;
    public DateTimeOffset? ChangeTimeUtc { get; init; } = default!;
    public string FileGuid { get; init; } = default!;
    public long Version { get; init; } = default!;
    [JsonPropertyName("FileVersionType")]
    public FileJsonVersionType VersionType { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(string.Concat(Name, "", Extension)).Postfix.AddExpression(Version, "");
}

public record PropertyValueJson : JsonRecord<long>
{
    /// <summary>
    /// The property definition id becomes the key in GetPropertyValues.
    /// </summary>
    [JsonPropertyName("PropertyDef")]
    public override long Id { get; init; } = default!;
    public TypedValueJson TypedValue { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).TryInherit(TypedValue);
}

public record TypedValueJson : JsonRecord
{
    public string DisplayValue { get; init; } = default!;
    public string SortingKey { get; init; } = default!;
    public string SerializedValue { get; init; } = default!;
    /// <summary>
    /// Raw JSON element, kept unparsed and nullable.
    /// </summary>
    public JsonElement? Value { get; init; } = default!;
    public bool HasValue { get; init; } = default!;
    public DataType DataType { get; init; } = default!;
    /// <summary>
    /// Lookups holds a list of lookups, while Lookup holds a single one.
    /// </summary>
    public ImmutableArray<LookupJson>? Lookups { get; init; } = default!;
    public LookupJson Lookup { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(DataType);
}
