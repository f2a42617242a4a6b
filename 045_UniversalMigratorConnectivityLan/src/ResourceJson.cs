/*
 * Describes one resource row read from JSON, keyed by a long id that is serialized under the name
 * ResourceId instead of Id. The active flag is a long rather than a bool. The debugger view shows
 * the full name.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using Euc = UniversalMigrator.Connectivity.LandeDex.Euc;

using static UniversalMigrator.Connectivity.LandeDex.Euc;
namespace UniversalMigrator.Connectivity.LandeDex;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record ResourceJson:JsonRecord<long>
{
    [JsonPropertyName("ResourceId")]
    public override long Id { get; init; }

    public string FullName { get; init; } = default!;

    public long IsActive { get; init; }

    public string Pass { get; init; } = default!;

    public string ResourceEmail { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
}
