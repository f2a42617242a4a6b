using System.Dynamic;
using System.Text.Json;
using a;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Represents the next stage in a pipeline of a matter/case in a command.
/// </summary>
public record MatterStageCommand : Command
{
    /// <summary>
    /// Gets the name of the stage in a matter/case pipeline.
    /// </summary>
    public Optional<string> Name { get; init; } = new();

    /// <inheritdoc />
    protected override ExpandoObject GetNextContent() => base.GetNextContent()
        .McAdd(Name, ay.agz());
}
