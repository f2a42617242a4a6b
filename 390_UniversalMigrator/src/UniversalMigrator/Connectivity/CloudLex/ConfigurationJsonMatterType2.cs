/*
 * JSON shape for a matter sub-type nested under ConfigurationJsonMatterType1.Children, holding a
 * name that the debugger display appends.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record ConfigurationJsonMatterType2 : JsonRecord<long> {

    public string Name { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

}
