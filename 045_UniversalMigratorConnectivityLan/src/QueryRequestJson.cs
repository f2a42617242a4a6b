/*
 * Builds request bodies for query calls: a record holding a compression flag and an ordered list
 * of name/value parameters, plus extensions that create one from key/value pairs and turn it into
 * its compressed form. The Create overloads wrap each pair as a parameter with compression off.
 * Compress then returns a copy with the flag set and every string value run through
 * QueryCompression.Compress. Values that are not strings pass through unchanged.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

[DebuggerDisplay("{GetDebuggerDisplay()}")]
public record QueryRequestJson:JsonRecord
{
    public bool EnableCompression { get; init; }

    /// <summary>
    /// Nullable. Compress passes it through EmptyIfNull and rebuilds it from ToArray, so a
    /// compressed request always carries an array, empty when there were no parameters.
    /// </summary>
    public ImmutableArray<QueryRequestJsonParameter>? Parameters { get; init; }
}

public static class QueryRequestJsons
{
    /// <summary>
    /// An already compressed request is returned as the same instance, so its strings are never
    /// compressed twice. Otherwise the copy gets a freshly built array that AsImmutableArray wraps
    /// without copying again.
    /// </summary>
    public static QueryRequestJson Compress(this QueryRequestJson This) => This.EnableCompression
                                                                               ? This
                                                                               : This with
                                                                               {
                                                                                   EnableCompression = true,
                                                                                   Parameters = ImmutableCollectionsMarshal.AsImmutableArray(This.Parameters.EmptyIfNull()
                                                                                                    .Select(x => x.Compress())
                                                                                                    .ToArray())
                                                                               };

    public static QueryRequestJsonParameter Compress(this QueryRequestJsonParameter This)
    {
        var Result = This;
        // Only string values are replaced. In a FromQuery request the 0 and the 1 keep their type
        // and value, and only the query text is compressed.
        if (This.ParameterValue is string Text) Result = This with { ParameterValue = QueryCompression.Compress(Text) };
        return Result;
    }

    /// <summary>
    /// Yields exactly three parameters in this order: EncryptHack set to 0, ConnId set to 1, then
    /// the query text under Query. The flag stays false until Compress is called.
    /// </summary>
    public static QueryRequestJson FromQuery(string QueryText) => Create((Euc.EncryptHack, 0),
                                                                         (Euc.ConnId, 1),
                                                                         (Euc.Query, QueryText));

    /// <summary>
    /// Turns the tuples into KeyValuePair values with ToKeyValuePairs and defers to the overload
    /// below, so both build requests the same way.
    /// </summary>
    public static QueryRequestJson Create(params IEnumerable<(string Key, object Value)> Values) =>
        Create(Values.EmptyIfNull().ToKeyValuePairs());

    /// <summary>
    /// Each pair becomes its own parameter in input order. Duplicate keys are not merged, and empty
    /// input gives an empty array.
    /// </summary>
    public static QueryRequestJson Create(params IEnumerable<KeyValuePair<string, object>> Values) => new()
    {
        EnableCompression = false,
        Parameters = ImmutableCollectionsMarshal.AsImmutableArray(Values.EmptyIfNull().Select(kv => new QueryRequestJsonParameter { ParameterName = kv.Key, ParameterValue = kv.Value })
                           .ToArray())
    };
}

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record QueryRequestJsonParameter:JsonRecord
{
    public string ParameterName { get; init; } = default!;

    public object? ParameterValue { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                            .Data
                                                                                            .AddNameValue(ParameterName,
                                                                                                          ParameterValue);
}
