/*
 * JSON shape for a top-level matter type: a name plus an optional list of sub-types. The debugger
 * display appends the name.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record ConfigurationJsonMatterType1 : JsonRecord<long> {

    public string Name { get; init; } = default!;

    /// <summary>
    /// This is nullable, so a payload without "sub_type" leaves it null rather than an empty array.
    /// </summary>
    [JsonPropertyName("sub_type")]
    public ImmutableArray<ConfigurationJsonMatterType2>? Children { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

}
