/*
 * Contact tag with its creation time and text; the debugger display appends the tag text to the
 * base record's display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record ContactTagJson : JsonRecord<Int64>
{
    public DateTimeOffset? CreatedDate { get; init; }
    public string? TagText { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(TagText);
}
