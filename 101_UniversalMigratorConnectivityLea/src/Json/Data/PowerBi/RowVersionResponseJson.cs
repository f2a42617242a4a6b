/*
 * Holds a JSON response carrying the last row version and an optional list of matter rows, plus an
 * extension that turns that list into a flat array.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.DebuggerDisplayBuilder;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;

/// <json>
/// {
///   "LastRowVersion": 1,
///   "MatterList": [
///     // see MatterReportJson
///   ]
/// }
/// </json>
public record RowVersionResponseJson : JsonRecord
{
    public long? LastRowVersion { get; init; }
    public ImmutableArray<MatterReportJson>? MatterList { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.AddCount(MatterList)
        .Postfix.AddExpression(LastRowVersion);
}

/// <summary>
/// The extension puts MatterList in an object array, where a present list boxes as its inner
/// ImmutableArray and an absent one as null. OfType then keeps it only when TJson is
/// MatterReportJson. For example, three matters with TJson = MatterReportJson yield those three,
/// while a null response, a null list or any other TJson yields an empty array.
/// </summary>
public static class RowVersionResponseJsonExtensions
{
    /// <summary>Flatten nested arrays such as <see cref="RowVersionResponseJson.MatterList"/></summary>
    public static ImmutableArray<TJson> ToImmutableArray<TJson>(this RowVersionResponseJson This) => new object?[] { This?.MatterList }.OfType<ImmutableArray<TJson>>().SelectMany(x => x, (x,y) => y).ToImmutableArray();
}
