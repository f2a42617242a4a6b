/*
 * Maps QuickBooks Online JSON onto records: validation faults and their errors, shared entity
 * fields and timestamps, plain and polymorphic references, and paged query responses. Several
 * records chain onto the base debugger display builder to show an id, type or data part.
 * ExpandoObjectExtensions works the other way, writing Optional values into an ExpandoObject at
 * dotted paths. IPolyRefs turns a reference's type, whether a string or a Type, into a node name
 * through DataResponseSchema.TypeToNode.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// https://developer.intuit.com/app/developer/qbo/docs/develop/exploretheapi/validation-framework
/// </summary>
public record ErrorJson : JsonRecord
{
    /// <summary>
    /// See https://developer.intuit.com/app/developer/qbo/docs/develop/troubleshooting/error-codes
    /// </summary>
    [JsonPropertyName("code")]
    public string? Code { get; init; }

    [JsonPropertyName("message")]
    public string? Message { get; init; }

    [JsonPropertyName("detail")]
    public string? Detail { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Code fills the id slot and Message the data slot, and Detail is left out of the display.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Code).Data.Add(Message);
    }
}

public static class ExpandoObjectExtensions
{
    /// <summary>
    /// A reference is written with its id under the inner name value; the overload below only swaps
    /// the order of the path and value arguments.
    /// </summary>
    public static ExpandoObject AddRef<T>(this ExpandoObject This, Optional<T> Value, string PropertyPath) => This.AddValueProperty(Value, PropertyPath, "value");

    public static ExpandoObject AddRef<T>(this ExpandoObject This, string PropertyPath, Optional<T> Value) => This.AddRef(Value, PropertyPath);

    /// <summary>
    /// The email, phone and web-address helpers differ only in the inner property name appended to
    /// the path.
    /// </summary>
    public static ExpandoObject AddEmail<T>(this ExpandoObject This, Optional<T> Value, string PropertyPath) => This.AddValueProperty(Value, PropertyPath, "Address");

    public static ExpandoObject AddPhone<T>(this ExpandoObject This, Optional<T> Value, string PropertyPath) => This.AddValueProperty(Value, PropertyPath, "FreeFormNumber");

    public static ExpandoObject AddUri<T>(this ExpandoObject This, Optional<T> Value, string PropertyPath) => This.AddValueProperty(Value, PropertyPath, "WebSiteAddress");

    /// <summary>
    /// When the value is non-null the path gains the inner property, so a reference becomes
    /// "Path.value" and a phone "Path.FreeFormNumber"; a present null is written at the bare path
    /// instead. An absent Optional adds nothing.
    /// </summary>
    private static ExpandoObject AddValueProperty<T>(this ExpandoObject This, Optional<T> Value, string PropertyPath, string PropertyPath2)
    {
        if (Value.IsPresent)
        {
            var Value2 = Value.Value;
            var Name = PropertyPath;
            if (Value.Value is not null)
            {
                Name = $"{Name}.{PropertyPath2}";
            }
            This.AddProperty(Value2, Name);
        }
        return This;
    }

    /// <summary>
    /// Unlike AddValueProperty, the path is used exactly as given with no inner name. A value
    /// implementing ICustomContent&lt;ExpandoObject&gt; is replaced by its GetContent result, any
    /// other value including null is written unchanged, and an absent Optional adds nothing.
    /// </summary>
    public static ExpandoObject AddCommand<T>(this ExpandoObject This, Optional<T> Value, string PropertyPath)
    {
        if (Value.IsPresent)
        {
            object? Value2 = Value.Value;
            var Name = PropertyPath;
            if (Value.Value is ICustomContent<ExpandoObject> CC)
            {
                Value2 = CC.GetContent();
            }
            This.AddProperty(Value2, Name);
        }
        return This;
    }
}

public record FaultJson : JsonRecord
{
    [JsonPropertyName("type")]
    public string? Type { get; init; }

    [JsonPropertyName("error")]
    public ImmutableArray<ErrorJson>? Errors { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the first error's message is displayed, and a null or empty Errors array leaves the
        // data part null.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Errors?.FirstOrDefault()?.Message);
    }
}

public record JsonBase : JsonRecord<string>
{
    /// <summary>
    /// For query responses, this denotes that a part of the entity is returned. Has nothing to do with sparse-updates or BaseSparseJson.
    /// </summary>
    [JsonPropertyName("sparse")]
    public bool Sparse { get; init; }

    [JsonPropertyName("domain")]
    public string? Domain { get; init; }

    [JsonPropertyName("SyncToken")]
    public string? SyncToken { get; init; }

    [JsonPropertyName("Metadata")]
    public MetaJson? Meta { get; init; }
}

public record MetaJson : JsonRecord
{
    [JsonPropertyName("CreateTime")]
    public DateTimeOffset? Created_At { get; init; }

    [JsonPropertyName("LastUpdatedTime")]
    public DateTimeOffset? Updated_At { get; init; }
}

public static class IPolyRefExtensions
{
    /// <summary>
    /// The null-conditional access lets a null reference through, and GetTypeName maps that null to
    /// a null name.
    /// </summary>
    public static string? GetReferenceName(this IPolyRef This)
    {
        return IPolyRefs.GetTypeName(This?.Type);
    }

    public static Type? GetReferenceType(this IPolyRef This)
    {
        // Yields null when Type holds a string name rather than a Type, or when the reference
        // itself is null.
        return This?.Type as Type;
    }
}

public static class IPolyRefs
{
    public static string? GetTypeName(object? Input)
    {
        // A string is already a name and passes through, a Type is looked up in
        // DataResponseSchema.TypeToNode, and any other object or null gives null.
        return Input switch
        {
            string String => String,
            Type Type => DataResponseSchema.TypeToNode.TryGetValue(Type),
            _ => null
        };
    }
}

public record PolyRefJson : JsonRecord, IPolyRef
{
    // Note that even if this is a string, it gets converted later by a converter.
    [JsonPropertyName("type")]
    [JsonConverter(typeof(StringToJsonTypeConverter))]
    public object? Type { get; init; }
    
    /// <summary>
    /// As in RefJson, the JSON value field carries the referenced id.
    /// </summary>
    [JsonPropertyName("value")]
    public string? Id { get;  init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Id.Add(Id);
    }
}

public record RefJson : JsonRecord
{
    [JsonPropertyName("name")]
    public string? Name { get; init; }

    [JsonPropertyName("value")]
    public string? Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name);
    }
}

/// <summary>
/// Adds no members; TJson is not used in the body and only tells reference types apart by the model
/// they point to.
/// </summary>
public record RefJson<TJson> : RefJson;

public record QueryResponseItemJson : ListResponseJson
{
    /// <summary>
    /// The paging fields are nullable, so a response without them leaves them null.
    /// </summary>
    [JsonPropertyName("startPosition")]
    public long? StartPosition { get; init; }

    [JsonPropertyName("maxResults")]
    public long? MaxResults { get; init; }
}

public record QueryResponseJson : ResponseJson
{
    [JsonPropertyName("QueryResponse")]
    public QueryResponseItemJson? QueryResponse { get; init; }

    public override IEnumerable<object> GetValues()
    {
        // The values come from the nested QueryResponse item, passed through AsEnumerable, not
        // from the outer response record.
        return QueryResponse.AsEnumerable();
    }
}
