/*
 * Holds a form's attribute values, and its debugger display adds Name.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record FormJsonAttributes : JsonAttributes
{
    public string Name { get; init; }
    public JsonType Type { get; init; }
    /// <summary>
    /// The struct ImmutableArray is wrapped as nullable, so the rows can be absent.
    /// </summary>
    public ImmutableArray<FormRowJson>? Rows { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(Name);
}
