/*
 * JSON shape for a venue: a name and the numeric id of its jurisdiction. Only the name is added to
 * the debugger display.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record ConfigurationJsonVenue : JsonRecord<long> {

    public string Name               { get; init; } = default!;
    public long   Jurisdiction_Id    { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

}
