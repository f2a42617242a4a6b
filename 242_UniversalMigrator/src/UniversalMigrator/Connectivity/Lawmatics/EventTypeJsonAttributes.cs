/*
 * Holds an event type's attribute values.
 */
using System.Dynamic;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record EventTypeJsonAttributes : JsonAttributes
{
    public string Name { get; init; }
    public long Duration { get; init; }

    /// <summary>
    /// Adds Name to the data the base debugger display builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(Name);
}
